/*
 * Internal image names for note and object menu items, with the same strings as
 * DiagramActionSmallImages.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	internal struct DiagramMenuItemImages
	{
		public const string CREATE_NOTE = "tb_note16";
		public const string CREATE_OBJECT = "tb_object16";
	}
}

/*
 * Label keys for creating a note or an object, visible only inside this assembly.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	internal struct DiagramDialogLabels
	{
		public const string CREATE_NOTE = "label_create_note";
		public const string CREATE_OBJECT = "label_create_object";

	}
}

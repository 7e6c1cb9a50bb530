/*
 * Internal priorities for the note entry (10) and the note link entry (15).
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	internal struct DiagramNoteToolbarPriorities
	{
		public const int CREATE_NOTE = 10;
		public const int CREATE_NOTE_LINK = 15;
	}
}

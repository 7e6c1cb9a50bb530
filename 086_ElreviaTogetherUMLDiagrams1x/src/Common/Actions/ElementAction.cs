/*
 * Identifiers of actions on existing elements: editing custom properties, editing constraints and
 * renaming a note.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	public struct ElementAction
	{
		public const string EDIT_CUSTOM_PROPERTIES = "$edit_custom_properties";
		public const string EDIT_CONSTRAINTS = "$edit_constraints";
		public const string RENAME_NOTE = "$rename_note";
	}
}

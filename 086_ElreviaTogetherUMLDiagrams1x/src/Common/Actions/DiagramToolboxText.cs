/*
 * Toolbox text keys for notes, objects and four link kinds. Each value is tb_text_ plus the
 * lowercase constant name, and the seven constant names are the same as those in
 * DiagramActionSmallImages.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	public struct DiagramToolboxText
	{
		public const string CREATE_NOTE = "tb_text_create_note";
		public const string CREATE_OBJECT = "tb_text_create_object";
		public const string CREATE_NOTE_LINK = "tb_text_create_note_link";
		public const string CREATE_GENERALIZATION_LINK = "tb_text_create_generalization_link";
		public const string CREATE_ASSOCIATION_LINK = "tb_text_create_association_link";
		public const string CREATE_DEPENDENCY_LINK = "tb_text_create_dependency_link";
		public const string CREATE_AGGREGATES_LINK = "tb_text_create_aggregates_link";
	}
}

/*
 * Editor ids for class relations and types: extends, implements, general type, language-specific
 * type, and event type.
 */
namespace Elrevia.Together.DiagramClass.Properties{
	internal struct ClassPropertyEditors
	{
		public const string EXTENDS_EDITOR = "$editor.class.extends";
		public const string IMPLEMENTS_EDITOR = "$editor.class.implements";
		public const string TYPE_EDITOR = "$editor.class.type";
		public const string CS_TYPE_EDITOR = "$editor.class.cs.type";
		/// <summary>
		/// VB reuses the C# type editor id, so both names resolve to the same string.
		/// </summary>
		public const string VB_TYPE_EDITOR = CS_TYPE_EDITOR;
		public const string EVENT_TYPE_EDITOR = "$editor.event_type";
	}
}

/*
 * Holds the editor id for an interface's extends relation.
 */
namespace Elrevia.Together.DiagramClass.Properties{
	internal struct InterfacePropertyEditors
	{
		public const string EXTENDS_EDITOR = "$editor.interface.extends";
	}
}

/*
 * Public group key '$class.action.group.constraint', the only constant in this struct.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions {
	public struct ClassActionGroup {
		public const string CONSTRAINT = "$class.action.group.constraint";
	}
}

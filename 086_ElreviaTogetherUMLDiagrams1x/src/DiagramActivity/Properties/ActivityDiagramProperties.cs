/*
 * Public keys under '$property.activity.': action expression and signal signature.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Properties {
	public struct ActivityDiagramProperties {
		public const string ACTION_EXPRESSION = "$property.activity.action_expression";
		public const string SIGNAL_SIGNATURE = "$property.activity.signal_signature";
	}
}

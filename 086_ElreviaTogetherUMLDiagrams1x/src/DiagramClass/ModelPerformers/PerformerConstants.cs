/*
 * Holds one public key whose value is its own name in lowercase.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers {
	public struct PerformerConstants {
		public const string DONT_CREATE_VALUE_SPECIFICATION_AUTOMATICALLY = "dont_create_value_specification_automatically";
	}
}

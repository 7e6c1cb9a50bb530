/*
 * Public keys under '$property.component.': type and stereotype.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Properties {
	public struct ComponentDiagramProperties {
		public const string COMPONENT_TYPE = "$property.component.type";
		public const string COMPONENT_STEREOTYPE = "$property.component.stereotype";
	}
}

/*
 * Public editor key '$editor.component.stereotype', the only constant here.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Properties {
	public struct ComponentDiagramPropertyEditors {
		public const string COMPONENT_STEREOTYPE = "$editor.component.stereotype";
	}
}

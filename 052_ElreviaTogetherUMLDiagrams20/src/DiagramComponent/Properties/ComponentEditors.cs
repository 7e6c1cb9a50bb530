/*
 * Names three internal editor ids. CONNECTOR_KIND_EDITOR is under the connector20 prefix, while
 * the other two are under component20.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Properties {
  internal struct ComponentEditors {

		public const string CONNECTOR_KIND_EDITOR = "$property.connector20.kind_editor";

		public const string EXTENDS_EDITOR = "$property.component20.extends_editor";

    public const string CLASSIFIER_BEHAVIOR_EDITOR = "$property.component20.clssifbehav_editor";
  }

}

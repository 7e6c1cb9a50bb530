/*
 * Names component property ids and, in a second struct, the two connector kind values. Both
 * structs are internal.
 */
using System.Windows.Forms;

using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Properties {
	internal struct ComponentProperties {
		public const string IS_INDIRECTLY_INSTANTIATED = "$property.component20.isIndirectedInstantiated";

		public const string CONNECTOR_KIND = "$property.component20.connectorKind";

		public const string EXTENDS = "$property.component20.extends";
    
    /// <summary>
    /// This is distinct from CommonProperties20.CLASSIFIER_BEHAVIOR: its value is under component20
    /// and ends in behaviour.
    /// </summary>
    public const string CLASSIFIER_BEHAVIOR = "$property.component20.classifier_behaviour";
	}

  /// <summary>
  /// These assembly and delegation values are plain words without the $property prefix, so they
  /// cannot equal any property id in these files.
  /// </summary>
  internal struct ConnectorKindValues {
    public const string ASSEMBLY = "connector_kind_assembly";
    public const string DELEGATION = "connector_kind_delegation";
  }
}

/*
 * Names four internal editor ids for composite structure properties.
 */
using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Properties {
  internal struct CompositeStructureEditors {

		public const string COLLABORATION_OCCURRENCE_TYPE_EDITOR = "$property.compositeStructure20.collaboration_occurrence_type_editor";

    public const string OWNING_CLASSIFIER_EDITOR = "$property.compositeStructure20.owning_classifier";

		/// <summary>
		/// This value is the same string as CompositeStructureProperties.PORT_TYPE, and
		/// PART_TYPE_EDITOR likewise equals PART_TYPE. A string comparison therefore cannot tell an
		/// editor id from its property id, and changing either side makes them differ.
		/// </summary>
		public const string PORT_TYPE_EDITOR = "$property.compositeStructure20.portType";

    public const string PART_TYPE_EDITOR = "$property.compositeStructure20.partType";
  }

}

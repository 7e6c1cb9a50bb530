/*
 * Names nine internal composite structure property ids under "$property.compositeStructure20.".
 * Two of them, PORT_TYPE and PART_TYPE, have the same strings as editor ids in
 * CompositeStructureEditors.
 */
using System.Windows.Forms;

using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Properties {
	internal struct CompositeStructureProperties {
    public const string IS_SERVICE = "$property.compositeStructure20.isService";

    public const string IS_BEHAVIOR = "$property.compositeStructure20.isBehavior";

    public const string COLLABORATION_OCCURRENCE_TYPE = "$property.compositeStructure20.collaborationOccurrenceType";

    /// <summary>
    /// This differs from CompositeStructureEditors.OWNING_CLASSIFIER_EDITOR, whose value ends in
    /// owning_classifier rather than owningClassifier.
    /// </summary>
    public const string OWNING_CLASSIFIER = "$property.compositeStructure20.owningClassifier";

    public const string REPRESENTATION = "$property.compositeStructure20.representation";

    public const string IS_AGGREGATED_BY_REFERENCE = "$property.compositeStructure20.isAggregatedByReference";

    public const string PORT_TYPE = "$property.compositeStructure20.portType";

    public const string PART_TYPE = "$property.compositeStructure20.partType";

    /// <summary>
    /// This value uses an underscore where the others in this struct use camel case.
    /// </summary>
    public const string PART_REDEFINES = "$property.compositeStructure20.part_redefines";

	}

}

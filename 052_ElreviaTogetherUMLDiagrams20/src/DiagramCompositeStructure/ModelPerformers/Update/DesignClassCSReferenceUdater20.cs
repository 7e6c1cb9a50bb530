/*
 * Names the child metaclasses of a composite-structure node whose references the inherited
 * NodeReferenceUpdater2 logic keeps updated: parts, collaboration occurrences, classes, interfaces
 * and ports.
 */
using Elrevia.Together.ModelBasics.BasicUpdaters;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.ModelPerformers.Update
{
	/// <summary>
	/// Updates the references of composite structure elements.
	/// </summary>
	public class DesignClassCSReferenceUdater20 : NodeReferenceUpdater2 {

		public DesignClassCSReferenceUdater20() {
			this.ApplicableChildrenMetaclasses.Add("Part20");
			this.ApplicableChildrenMetaclasses.Add("CollaborationOccurrence20");
			this.ApplicableChildrenMetaclasses.Add("Class20");
			this.ApplicableChildrenMetaclasses.Add("Interface20");
			this.ApplicableChildrenMetaclasses.Add("Port20");
		}

	}
}

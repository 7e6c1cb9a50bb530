/*
 * Defines property editors for composite-structure elements. The collaboration occurrence editor
 * lets the user pick a Collaboration20 while browsing projects, namespaces, collaborations and
 * category diagrams. The part and port type editors both edit $elementType through the shared type
 * editor. The redefines editor limits choices to the destinations a RedefinesLink20 may reach from
 * a Part20. Each editor's metaclass sets are static and filled once in its static constructor, so
 * all instances share them.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Properties.Editors
{

	internal class CollaborationOccurenceEditor : ChooseSingleElementEditor2 {
		/// <summary>
		/// The last base argument, $elementType, is the model key the chosen collaboration is
		/// written to.
		/// </summary>
		public CollaborationOccurenceEditor(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.compositeStructure20.collaboration_occurrence_type_editor", element, "property.editor.choosecollaborationdlg.title", "Help.Topic.ClooseCollaborationDialog", "$elementType") {
		}

		/// <summary>
		/// NS holds the metaclasses shown while browsing; only those in COLLAB can actually be
		/// chosen.
		/// </summary>
		private static Hashset NS;
		private static Hashset COLLAB;
		static CollaborationOccurenceEditor() {
			NS = new Hashset();
			COLLAB = new Hashset();
			NS.AddRange(new string[] {
								"Project",
								"rc:design:Namespace20",
								"Collaboration20",
								"Category_Diagram"
							});
			COLLAB.AddRange(new string[] {
								"Collaboration20"
							});
		}

		protected override Hashset getVisibleRegClasses() {
			return NS;
		}

		protected override Hashset getSelectableRegClasses() {
			return COLLAB;
		}

	}

	internal class PartTypeEditor : TypeExternalEditor {
		public PartTypeEditor(Element element) : base(element, "$elementType") {
		}
	}

	internal class PortTypeEditor : TypeExternalEditor {
		public PortTypeEditor(Element element) : base(element, "$elementType") {
		}
	}

	internal class Part20RedefinesEditor : BasicRedefinesEditor {
		private static Hashset NS;
		private static Hashset Selectable;
		private static Hashset linked;

		static Part20RedefinesEditor() {
			NS = new Hashset();
			Selectable = new Hashset();
			linked = new Hashset();

			// The visible and selectable sets both come from the allowed destinations of a
			// RedefinesLink20 drawn from a Part20, so only those destinations appear and can be
			// picked.
			string[] acceptedMets = ChooseLinkDestinationsEditor.getLinkDestinations("Part20", "RedefinesLink20");
			Selectable.AddRange(acceptedMets);
			NS.AddRange(acceptedMets);

			linked.AddRange(new string[] {
								"Implementation20",
								"Generalization20"
							});
		}

		public Part20RedefinesEditor(Element element)
			: base(element, "RedefinesLink20") {
		}

		/// <summary>
		/// Retrieves the visible registration classes.
		/// </summary>
		/// <returns>A <c>Hashset</c> collection containing the visible registration classes.</returns>
		protected override Hashset getVisibleRegClasses() {
			return NS;
		}

		/// <summary>
		/// Retrieves the editor selectable registration classes.
		/// </summary>
		/// <returns>A <c>Hashset</c> collection containing the selectable registration classes.</returns>
		protected override Hashset
		  getSelectableRegClasses() {
			return Selectable;
		}

		/// <summary>
		/// Returns Implementation20 and Generalization20, the link metaclasses handed to the base
		/// redefines editor.
		/// </summary>
		protected override Hashset getLinkToDestinationsMetaclasses() {
			return linked;
		}
	}
}

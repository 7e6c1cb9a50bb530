/*
 * Registers the property-inspector entries for composite-structure diagram 2.0 elements. The
 * constructor first adds property factories, each tying a property id to a model key, an editor,
 * display-name and description resource keys and a resource provider. It then lists, per
 * metaclass, which property ids appear for that element. The lists mix shared common and common20
 * ids with the compositeStructure20 ids defined in PropertyDialog, so each listed id must match a
 * registered factory. Port type, part type and collaboration occurrence type all edit the same
 * $elementType key and differ only in their factory id and editor class.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Properties.Editors;


namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Properties
{
	internal class PropertyProvider : PropertyExtensionProvider {
        public PropertyProvider(string group) : base(group) 
		{
			// The factories are added before any per-metaclass list refers to their ids.
			PropertyDialog();
			PropertyInplace();
            PropertyPort();
			ConnectorProperties();
			CollaborationProperties();
			CollaborationOccurrenceProperties();
            PropertyPart();
			CollaborationRoleLinkProperties();
			RoleBindingLinkProperties();
			DiagramProperties();
		}

		private void PropertyInplace() 
		{
		}

		private void PropertyDialog() 
		{
			IResProvider resPro = ResourcesAccess.ResManager.CallerResourceProvider();
			// The PropertyFactory arguments are: id, model key, editor id, category, display-name
			// key, description key and resource provider. Every boolean flag here uses the boolean
			// editor in the general category.
			base.AddPropertyFactory(new PropertyFactory("$property.compositeStructure20.isBehavior", "@isBehavior", "$editor.boolean", "$property.category.general", "Property.IsBehavior.DisplayName", "Property.IsBehavior.Description", resPro));
            base.AddPropertyFactory(new PropertyFactory("$property.compositeStructure20.isService", "@isService", "$editor.boolean", "$property.category.general", "Property.IsService.DisplayName", "Property.IsService.Description", resPro));
            // CustomEditorPropertyFactory takes no editor id or category. Instead, its last
            // argument is the editor class, here the collaboration picker.
            base.AddPropertyFactory(new CustomEditorPropertyFactory("$property.compositeStructure20.collaborationOccurrenceType", "$elementType", "Property.CollaborationOccurenceType.DisplayName", "Property.CollaborationOccurenceType.Description", resPro, typeof(CollaborationOccurenceEditor)));
            base.AddPropertyFactory(new CustomEditorPropertyFactory("$property.compositeStructure20.owningClassifier", "$owningCLassifier", "Property.OwningClassifier.DisplayName", "Property.OwningClassifier.Description", resPro, typeof(ClassifierEditor)));
            base.AddPropertyFactory(new PropertyFactory("$property.compositeStructure20.representation", "@isRepresentation", "$editor.boolean", "$property.category.general", "Property.Representation.DisplayName", "Property.Representation.Description", resPro));
            base.AddPropertyFactory(new PropertyFactory("$property.compositeStructure20.isAggregatedByReference", "@isAggregatedByReference", "$editor.boolean", "$property.category.general", "Property.IsAggregatedByReference.DisplayName", "Property.IsAggregatedByReference.Description", resPro));
            // Port type and part type both target $elementType. Separate ids let the Port20 and
            // Part20 lists each pick their own editor, PortTypeEditor or PartTypeEditor.
            base.AddPropertyFactory(new CustomEditorPropertyFactory("$property.compositeStructure20.portType", "$elementType", "Property.Type.DisplayName", "Property.Type.Description", resPro, typeof(PortTypeEditor)));
            base.AddPropertyFactory(new CustomEditorPropertyFactory("$property.compositeStructure20.partType", "$elementType", "Property.Type.DisplayName", "Property.Type.Description", resPro, typeof(PartTypeEditor)));
            // The redefines property edits @redefines through Part20RedefinesEditor, which offers
            // only RedefinesLink20 destinations.
            base.AddPropertyFactory(new CustomEditorPropertyFactory("$property.compositeStructure20.part_redefines", "@redefines", "Property.Redefines.DisplayName", "Property.Redefines.Description", resPro, typeof(Part20RedefinesEditor)));
		}

		private void PropertyPort() {
			string[] names = new string[] {
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.stereotype",
				"$property.common.qname",
				"$property.common.description",
				"$property.common.custom_property",
				"$property.common.visibility",
				"$property.common.multiplicity",
                "$property.common20.required_interface",
                "$property.common20.provided_interface",
                "$property.compositeStructure20.isBehavior",
                "$property.compositeStructure20.isService",
                "$property.compositeStructure20.portType" 
			};
			// Port20 gets the common element set plus required and provided interfaces, the
			// behavior and service flags and the port type editor.
			base.AddPropertyInfo(names, "Port20");
		}

		private void CollaborationProperties() {
			string[] names = new string[] {
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.qname",
				"$property.common.description",
				"$property.common.custom_property",
				"$property.common.visibility",
                "$property.common.stereotype",
				"$property.common20.abstract",
				"$property.common20.extends_classifier",
				"$property.common20.classifier_behavior",
                "$property.common20.final"
			};
			// A collaboration reuses classifier-style entries (abstract, final, extends,
			// classifier behavior) but has no type or multiplicity entry.
			base.AddPropertyInfo(names, "Collaboration20");
		}

		private void CollaborationOccurrenceProperties() {
			string[] names = new string[] {
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.qname",
				"$property.common.description",
				"$property.common.custom_property",
				"$property.common.visibility",
                "$property.common.stereotype",
                "$property.compositeStructure20.collaborationOccurrenceType",
                "$property.compositeStructure20.owningClassifier",
                "$property.compositeStructure20.representation"
			};
			// A collaboration occurrence exposes its collaboration type, its owning classifier and
			// the representation flag, besides the common entries.
			base.AddPropertyInfo(names, "CollaborationOccurrence20");
        }

		private void PropertyPart() {
			string[] names = new string[] {
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.qname",
				"$property.common.description",
				"$property.common.custom_property",
				"$property.common.visibility",
				"$property.common.multiplicity",
                "$property.common.stereotype",
				"$property.design.class.unique",
				"$property.design.class.ordered",
                "$property.compositeStructure20.partType",
                "$property.compositeStructure20.isAggregatedByReference",
                "$property.compositeStructure20.part_redefines",
                "$property.common20.abstract",
                "$property.common20.final",
                "$property.common20.required_interface",
                "$property.common20.provided_interface"
			};
			// Part20 is the only list here with the unique and ordered flags. It also holds the
			// part type, aggregation-by-reference and redefines entries.
			base.AddPropertyInfo(names, "Part20");
		}

		private void ConnectorProperties() {
            string[] names = new string[] {
                "$property.common.name",
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.label",
                "$property.common.description",
                "$property.common.link_type",
                "$property.common.link_stereotype",
                "$property.common.directed",
                "$property.common.custom_property"
			};
			// Connectors are registered under the rc:connector20 id, the same id the resource
			// provider uses for their icons and name.
			base.AddPropertyInfo(names, "rc:connector20");
		}

		private void CollaborationRoleLinkProperties() {
			string[] names = new string[] {
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.supplier_role",
                "$property.common.supplier_cardinality",
                "$property.common.stereotype",
				"$property.common.description",
                "$property.common.custom_property"
			};
			// Of the two role link lists, only the collaboration role link shows supplier
			// cardinality.
			base.AddPropertyInfo(names, "CollaborationRoleLink20");
		}

		private void RoleBindingLinkProperties() {
			string[] names = new string[] {
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.supplier_role",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property"
			};
			base.AddPropertyInfo(names, "RoleBindingLink20");
		}

		private void DiagramProperties() {
			string[] names = new string[] {
				"$property.common.alias",
				"$property.common.name",				
				"$property.common.package",
				"$property.common.description",
				"$property.common.custom_property",
				"$property.common.diagram_stereotype",
				"$property.common.foregroundcolor",
				"$property.common.backgroundcolor"
			};

            // The diagram itself gets alias, package and diagram stereotype entries instead of
            // element-level ones such as visibility.
            base.AddPropertyInfo(names, "CompositeStructureDiagram20");
		}
	}
}

/*
 * Registers the icons and display-name keys for composite-structure diagram 2.0 metaclasses. Each
 * entry is an array of resource kind, metaclass id and resource name. The executing assembly is
 * passed to the base class together with the group. The diagram gets one large and two small
 * icons, and every element or link metaclass gets a green and a transparent small icon plus a
 * MetaclassName string key. The metaclass ids here, such as Part20, Port20 and rc:connector20, are
 * the same ids the property provider registers its lists under.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Reflection;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Resources
{
	internal class ResourceProvider : ResourceExtensionProvider 
	{
        public ResourceProvider(string group) : base(group, Assembly.GetExecutingAssembly()) {
            
            // Resources for composite structure diagram 20 
            this.addImageResource(new object[]{"TransparentLarge","CompositeStructureDiagram20","composite_structure_diagram20_32"});
			this.addImageResource(new object[]{"GreenSmall","CompositeStructureDiagram20","composite_structure_diagram20_16"});
			this.addImageResource(new object[]{"TransparentSmall","CompositeStructureDiagram20","tran_composite_structure_diagram20_16"});
			// The third element of a MetaclassName entry is a string resource key, not the
			// displayed text itself.
			this.addStringResource(new object[]{"MetaclassName","CompositeStructureDiagram20","RegistrationClass.DIAGRAM_COMPOSITE_STRUCTURE_20"});
            
            //Composite Structure
			this.addImageResource(new object[]{"GreenSmall","Part20","tb_part_20"});
			this.addImageResource(new object[]{"TransparentSmall","Part20","tran_part_20"});
			this.addStringResource(new object[]{"MetaclassName","Part20","RegistrationClass.PART_20"});

			this.addImageResource(new object[]{"GreenSmall","Collaboration20","tb_collaboration_20"});
			this.addImageResource(new object[]{"TransparentSmall","Collaboration20","tran_collaboration_20"});
			this.addStringResource(new object[]{"MetaclassName","Collaboration20","RegistrationClass.COLLABORATION_20"});

			this.addImageResource(new object[]{"GreenSmall","CollaborationOccurrence20","tb_collaboration_occurrence_20"});
			this.addImageResource(new object[]{"TransparentSmall","CollaborationOccurrence20","tran_collaboration_occurrence_20"});
			this.addStringResource(new object[]{"MetaclassName","CollaborationOccurrence20","RegistrationClass.COLLABORATION_OCCURRENCE_20"});

			this.addImageResource(new object[]{"GreenSmall","CollaborationRoleLink20","tb_link_collaboration_role_20"});
			this.addImageResource(new object[]{"TransparentSmall","CollaborationRoleLink20","tran_link_collaboration_role_20"});
			this.addStringResource(new object[]{"MetaclassName","CollaborationRoleLink20","RegistrationClass.LINK_COLLABORATION_ROLE_20"});

			this.addImageResource(new object[]{"GreenSmall","RoleBindingLink20","tb_link_role_binding_20"});
			this.addImageResource(new object[]{"TransparentSmall","RoleBindingLink20","tran_link_role_binding_20"});
			this.addStringResource(new object[]{"MetaclassName","RoleBindingLink20","RegistrationClass.LINK_ROLE_BINDING_20"});
            
            this.addImageResource(new object[]{ "GreenSmall", "Port20", "tb_port_20" });
            this.addImageResource(new object[]{ "TransparentSmall", "Port20", "tran_port_20" });
            this.addStringResource(new object[] { "MetaclassName", "Port20", "RegistrationClass.PORT_20" });

            this.addImageResource(new object[]{ "GreenSmall", "rc:connector20", "tb_link_connector_20" });
            this.addImageResource(new object[]{ "TransparentSmall", "rc:connector20", "tran_link_connector_20" });
            this.addStringResource(new object[]{ "MetaclassName", "rc:connector20", "RegistrationClass.LINK_CONNECTOR_20" });

            // The interface link metaclasses follow the same three-entry pattern as the other
            // links, with link-prefixed resource names.
            this.addImageResource(new object[] { "GreenSmall", "RequiredInterface20", "tb_link_required_interface_20" });
            this.addImageResource(new object[] { "TransparentSmall", "RequiredInterface20", "tran_link_required_interface_20" });
            this.addStringResource(new object[] { "MetaclassName", "RequiredInterface20", "RegistrationClass.LINK_REQUIRED_INTERFACE_20" });

            this.addImageResource(new object[] { "GreenSmall", "ProvidedInterface20", "tb_link_provided_interface_20" });
            this.addImageResource(new object[] { "TransparentSmall", "ProvidedInterface20", "tran_link_provided_interface_20" });
            this.addStringResource(new object[] { "MetaclassName", "ProvidedInterface20", "RegistrationClass.LINK_PROVIDED_INTERFACE_20" });

		}
	}
}

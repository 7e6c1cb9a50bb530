/*
 * Attaches icons and display-name resource keys to each metaclass key the design class diagram
 * uses. The constructor passes each entry to the base as an object array of variant name,
 * metaclass key and resource name. Image names and string keys are resolved against the assembly
 * given to the base.
 */
using System.Reflection;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Resources
{
	internal class ResourcesExtensionProvider : ResourceExtensionProvider
	{
		/// <summary>
		/// Assembly.GetExecutingAssembly() gives the assembly that contains this class, so the
		/// names below must exist as resources in this module and not in the caller's.
		/// </summary>
		public ResourcesExtensionProvider(string group) : base(group, Assembly.GetExecutingAssembly())
		{
			//Design Class Diagram
			addImageResource( new object[] { "TransparentLarge", "rc:Design Class Diagram", "class_diagram32" } );
			addImageResource( new object[] { "GreenSmall", "rc:Design Class Diagram", "class_diagram16" } );
			addImageResource( new object[] { "TransparentSmall", "rc:Design Class Diagram", "tran_class_diagram16" } );
			// For MetaclassName the third element is a string-resource key, not a literal name.
			// For the image entries it is an image resource name.
			addStringResource( new object[] { "MetaclassName", "rc:Design Class Diagram", "RegistrationClass.DIAGRAM_DESIGN_CLASS" } );

			//Design Package Diagram
			addImageResource( new object[] { "GreenSmall", "rc:Design Package Diagram", "package_diagram16" } );
			// The package diagram gets only the two small images. Only the class diagram also
			// registers "TransparentLarge".
			addImageResource( new object[] { "TransparentSmall", "rc:Design Package Diagram", "tran_package_diagram16" } );
			addStringResource( new object[] { "MetaclassName", "rc:Design Package Diagram", "RegistrationClass.DIAGRAM_DESIGN_CLASSDEFAULT" } );

			//Design Class
			addImageResource( new object[] { "GreenSmall", "rc:design:Class", "tb_class16" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:Class", "tran_class16" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:Class", "RegistrationClass.DESIGN_CLASS" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:Interface", "t_interface" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:Interface", "tran_interface16" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:Interface", "RegistrationClass.DESIGN_INTERFACE" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:Operation", "tb_operation16" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:Operation", "tran_operation16" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:Operation", "RegistrationClass.DESIGN_OPERATION" } );

			// Constructors reuse the operation icons and the DESIGN_OPERATION name key, just as
			// they share the operation property list.
			addImageResource( new object[] { "GreenSmall", "rc:design:Constructor", "tb_operation16" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:Constructor", "tran_operation16" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:Constructor", "RegistrationClass.DESIGN_OPERATION" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:Namespace", "tb_package16" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:Namespace", "tran_package16" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:Namespace", "RegistrationClass.DESIGN_NAMESPACE" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:Attribute", "tb_attribute16" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:Attribute", "tran_attribute16" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:Attribute", "RegistrationClass.DESIGN_ATTRIBUTE" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:AssociationClass", "tb_association_class" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:AssociationClass", "tran_association_class" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:AssociationClass", "RegistrationClass.ASSOCIATION_CLASS" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:AssociationClassLinkAspect", "tb_association_class_link_aspect"} );
			addImageResource( new object[] { "TransparentSmall", "rc:design:AssociationClassLinkAspect", "tran_association_class_link_aspect" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:AssociationClassLinkAspect", "RegistrationClass.ASSOCIATION_CLASS_LINK_ASPECT" } );

			// This group is keyed "mf:AssociationClassConnectorAspect". Lookups match on the exact
			// key string, so the prefix must match what the caller asks for.
			addImageResource( new object[] { "GreenSmall", "mf:AssociationClassConnectorAspect", "tb_association_class_connector_link"});
			addImageResource( new object[] { "TransparentSmall", "mf:AssociationClassConnectorAspect", "tran_association_class_connector_link"});
			addStringResource( new object[] { "MetaclassName", "mf:AssociationClassConnectorAspect", "RegistrationClass.LINK_ASSOCIATION_CLASS_CONNECTOR_ASPECT" });
			
			//constraints
			addImageResource( new object[] { "GreenSmall", "Constraint", "tb_constraint" } );
			// "Constraint" and "ConstraintLink" are bare keys with no prefix, the same strings the
			// property lists use.
			addImageResource( new object[] { "TransparentSmall", "Constraint", "tran_constraint" } );
			addStringResource( new object[] { "MetaclassName", "Constraint", "RegistrationClass.CONSTRAINT" } );
			// ValueSpecification gets only a name key, so no icon is registered for it here.
			addStringResource( new object[] { "MetaclassName", "ValueSpecification", "RegistrationClass.VALUE_SPECIFICATION" } );

			addImageResource( new object[] { "GreenSmall", "rc:design:association_end", "tb_association_end" } );
			addImageResource( new object[] { "TransparentSmall", "rc:design:association_end", "tran_association_end" } );
			addStringResource( new object[] { "MetaclassName", "rc:design:association_end", "RegistrationClass.LINK_ASSOCIATION_END" } );

			addImageResource( new object[] { "GreenSmall", "ConstraintLink", "tb_link_constraint" } );
			addImageResource( new object[] { "TransparentSmall", "ConstraintLink", "tran_link_constraint" } );
			addStringResource( new object[] { "MetaclassName", "ConstraintLink", "RegistrationClass.LINK_CONSTRAINT" } );

		}
	}
}

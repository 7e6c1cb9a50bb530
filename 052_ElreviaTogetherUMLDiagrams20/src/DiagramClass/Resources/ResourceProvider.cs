/*
 * Registers, per diagram element type key, the small and large icons and the metaclass-name string
 * used for that type in the class diagram. Each call passes a three-element array: the resource
 * kind ("GreenSmall", "TransparentSmall", "TransparentLarge" or "MetaclassName"), the element type
 * key, and the resource name to use. The keys must match, character for character, the keys used
 * in DiagramProvider's viewmap registrations and in the shapes' registerCompartment calls. Some
 * keys carry an "rc:" prefix and some, such as "Enumeration" and "DataType", do not. All
 * registration happens in the constructor, so the provider is fully populated once it is built.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Resources
{
	/// <summary>
	/// Provides the icons, communication information about the factories and references to the diagram viewmaps.
	///
	/// In order to be able to open other design element types in the current diagram, first of all the element types
	/// need to be registered in this provider class. The factories and the viewmaps are stored and accessed based on
	/// the element type (represented by the element name string and collected in various string arrays).
	/// </summary>
	internal class ResourceProvider : ResourceExtensionProvider
	{

		/// <summary>
		/// The group string goes unchanged to the base, and the base also receives the assembly
		/// that contains this class. Each element type below then gets one block of calls.
		/// </summary>
		public ResourceProvider(string group) : base(group, System.Reflection.Assembly.GetExecutingAssembly())
		{
			//Class Diagram 2.0
			addImageResource(new object[]{"TransparentLarge", "rc:Design Class Diagram 20", "class_diagram20_32"});
			// Only the diagram type itself gets a "TransparentLarge" entry; every element type
			// below registers just the two small icon kinds.
			addImageResource(new object[]{"GreenSmall", "rc:Design Class Diagram 20", "class_diagram20_16"});
			addImageResource(new object[]{"TransparentSmall", "rc:Design Class Diagram 20", "tran_class_diagram20_16"});
			// The third element is a string key naming a RegistrationClass constant, not the
			// constant's value.
			addStringResource(new object[]{"MetaclassName", "rc:Design Class Diagram 20", "RegistrationClass.DIAGRAM_DESIGN_CLASS_20"});

			//Package Diagram
			addImageResource(new object[]{"GreenSmall", "rc:Design Package Diagram 20", "package_diagram20_16"});
			addImageResource(new object[]{"TransparentSmall", "rc:Design Package Diagram 20", "tran_package_diagram20_16"});
			// The package diagram reuses the class-diagram registration scheme under its own key
			// "rc:Design Package Diagram 20".
			addStringResource(new object[]{"MetaclassName", "rc:Design Package Diagram 20", "RegistrationClass.DIAGRAM_DESIGN_CLASSDEFAULT_20"});

			//Class
			addImageResource(new object[]{"GreenSmall", "rc:design:Class20", "tb_class_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:Class20", "tran_class_20"});
			// "rc:design:Class20" is also the key ClassShape20 registers with its classifier
			// compartment and DiagramProvider maps to ClassViewmap20.
			addStringResource(new object[]{"MetaclassName", "rc:design:Class20", "RegistrationClass.DESIGN_CLASS_20"});

			// Namespace
			addImageResource(new object[]{"GreenSmall", "rc:design:Namespace20", "tb_package16"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:Namespace20", "tran_package16"});
			// DiagramProvider maps this namespace key to PackageViewmap20.
			addStringResource(new object[]{"MetaclassName", "rc:design:Namespace20", "RegistrationClass.DESIGN_NAMESPACE_20"});

			// Interface
			addImageResource(new object[]{"GreenSmall", "rc:design:Interface20", "tb_interface_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:Interface20", "tran_interface_20"});
			// DiagramProvider also attaches a "$name" satellite viewmap to this interface key.
			addStringResource(new object[]{"MetaclassName", "rc:design:Interface20", "RegistrationClass.DESIGN_INTERFACE_20"});

			//Enumeration
			addImageResource(new object[]{"GreenSmall", "Enumeration", "tb_enumeration_20"});
			// The key is the bare word "Enumeration", without the "rc:design:" prefix, and must be
			// written that way wherever the type is looked up.
			addImageResource(new object[]{"TransparentSmall", "Enumeration", "tran_enumeration_20"});
			addStringResource(new object[]{"MetaclassName", "Enumeration", "RegistrationClass.ENUMERATION_20"});

			//EnumerationLiteral
			addImageResource(new object[]{"GreenSmall", "EnumerationLiteral", "tb_attribute_20"});
			// Enumeration literals reuse the attribute icon names rather than having their own.
			addImageResource(new object[]{"TransparentSmall", "EnumerationLiteral", "tran_attribute_20"});
			addStringResource(new object[]{"MetaclassName", "EnumerationLiteral", "RegistrationClass.ENUMERATION_LITERAL_20"});

			//DataType
			addImageResource(new object[]{"GreenSmall", "DataType", "tb_data_type_20"});
			addImageResource(new object[]{"TransparentSmall", "DataType", "tran_data_type_20"});
			// "DataType" is another unprefixed key; DiagramProvider maps it to DataTypeViewmap20.
			addStringResource(new object[]{"MetaclassName", "DataType", "RegistrationClass.DATA_TYPE_20"});

			//Attribute
			addImageResource(new object[]{"GreenSmall", "rc:design:Attribute20", "tb_attribute_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:Attribute20", "tran_attribute_20"});
			// Attribute, operation and constructor keys are the ones the class and data type
			// shapes register with their compartments.
			addStringResource(new object[]{"MetaclassName", "rc:design:Attribute20", "RegistrationClass.DESIGN_ATTRIBUTE_20"});

			//Operation
			addImageResource(new object[]{"GreenSmall", "rc:design:Operation20", "tb_operation_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:Operation20", "tran_operation_20"});
			addStringResource(new object[]{"MetaclassName", "rc:design:Operation20", "RegistrationClass.DESIGN_OPERATION_20"});

			//Constructor
			addImageResource(new object[]{"GreenSmall", "rc:design:Constructor20", "tb_operation_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:Constructor20", "tran_operation_20"});
			// Constructors use the operation icons and the same metaclass-name entry as
			// operations, so both types report the same metaclass name.
			addStringResource(new object[]{"MetaclassName", "rc:design:Constructor20", "RegistrationClass.DESIGN_OPERATION_20"});

			//InstanceSpecification
			addImageResource(new object[]{"GreenSmall", "InstanceSpecification20", "tb_instance_spec_20"});
			addImageResource(new object[]{"TransparentSmall", "InstanceSpecification20", "tran_instance_spec_20"});
			// Instance specifications and slots get resources here but have no viewmap registered
			// in DiagramProvider.
			addStringResource(new object[]{"MetaclassName", "InstanceSpecification20", "RegistrationClass.INSTANCE_SPECIFICATION_20"});

			//Slot
			addImageResource(new object[]{"GreenSmall", "Slot20", "tb_slot_20"});
			addImageResource(new object[]{"TransparentSmall", "Slot20", "tran_slot_20"});
			addStringResource(new object[]{"MetaclassName", "Slot20", "RegistrationClass.SLOT_20"});

			//AssociationClass
			addImageResource(new object[]{"GreenSmall", "rc:design:AssociationClass20", "tb_association_class_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:AssociationClass20", "tran_association_class_20"});
			// Association classes are drawn with ClassViewmap20, so they get ClassShape20 shapes
			// with class-like compartments.
			addStringResource(new object[]{"MetaclassName", "rc:design:AssociationClass20", "RegistrationClass.DESIGN_ASSOCIATION_CLASS_20"});

			//AssociationClassLinkAspect
			addImageResource(new object[]{"GreenSmall", "rc:design:AssociationClassLinkAspect20", "tb_association_class_link_aspect_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:AssociationClassLinkAspect20", "tran_association_class_link_aspect_20"});
			// DiagramProvider gives this link aspect key its own viewmap and a "$name" satellite
			// viewmap.
			addStringResource(new object[]{"MetaclassName", "rc:design:AssociationClassLinkAspect20", "RegistrationClass.DESIGN_ASSOCIATION_CLASS_LINK_ASPECT_20"});

			//Association
			addImageResource(new object[]{"GreenSmall", "rc:design:association_end_20", "tb_association_end_20"});
			addImageResource(new object[]{"TransparentSmall", "rc:design:association_end_20", "tran_association_end_20"});
			// The association entry is keyed by the association end type, because DiagramProvider
			// registers the link viewmap on "rc:design:association_end_20".
			addStringResource(new object[]{"MetaclassName", "rc:design:association_end_20", "RegistrationClass.LINK_ASSOCIATION_END_20"});

			//InstantiatesLink20
			addImageResource(new object[]{"GreenSmall", "InstantiatesLink20", "tb_link_dependency_20"});
			addImageResource(new object[]{"TransparentSmall", "InstantiatesLink20", "tran_link_dependency_20"});
			// DiagramProvider draws this link type with DependencyLinkViewmap and its satellite
			// descriptors.
			addStringResource(new object[]{"MetaclassName", "InstantiatesLink20", "RegistrationClass.LINK_INSTANTIATES_20"});

		}
	}//class
}//namespace

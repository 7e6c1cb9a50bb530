/*
 * Sets up the inspector properties for UML 2.0 class-diagram elements: the constructor first adds
 * this module's own property factories, then assigns each element kind, keyed by a metaclass or
 * meta-type string, an ordered array of property ids. Ids such as "$property.class20.extends"
 * point at factories added in RegisterFactories, while ids such as "$property.common.name" are not
 * created in this class. Every id in a list must match a factory id exactly as written, including
 * its spelling.
 */
using System;
using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Editors;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Factories;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties
{
	/// <summary> Provides the UML 2.0 class Properties.
	/// In order to add UML 2.0 class properties, implementations are responsible:
	/// - to add new Property factories.
	/// - to register these new Property factories to a Property group by using the PropertyInfo Object</summary>
	class PropertyProvider : PropertyExtensionProvider
	{
		public PropertyProvider(string group) : base(group)
		{
			// RegisterFactories runs before any list that names its ids; the remaining calls each
			// add lists for separate element kinds.
			RegisterUsecase();
			RegisterFactories();
			RegisterClass20();
			RegisterInterface20();
			RegisterPackage20();
			RegisterInstanceSpecification20();
			RegisterSlot20();
			RegisterAttribute20();
			RegisterOperation20();
			RegisterAssocation20End();
			RegisterInstantiatesLink();
			RegisterAssociationClassAspects();
			RegisterDiagram();
			RegisterEnumeration();
			RegisterEnumerationLiteral();
			RegisterDataType20();
		}

		private void RegisterUsecase()
		{
		}

		private void RegisterFactories()
		{
			// One resource provider is fetched here and shared by every factory below that takes
			// one; ViewAsClassPropertyFactory gets its own in its constructor.
			IResProvider resProvider = ResManager.CallerResourceProvider();
			// Registers "$property.asClass", which appears only in the Interface20 list.
			AddPropertyFactory(new ViewAsClassPropertyFactory());
			// Shows "@stereotype" through a multi-value factory under its own id, which is used by
			// the InstanceSpecification20 list.
			AddPropertyFactory(new MultiValuePropertyFactory("$property.class20.instanceSpecStereotype", "@stereotype", 
			   "$editor.object.stereotype", "$property.category.general", 
				"Property.Stereotype.DisplayName", "Property.Stereotype.Description", resProvider));
			// Plain factories for "@specification" and "@value" pass no editor name; the first is
			// listed for instance specifications, the second for slots.
			AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory("$property.class20.specification", "@specification", 
				"$property.category.general", 
				"Property.Specification.DisplayName", "Property.Specification.Description", resProvider));
			AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory("$property.class20.value", "@value", 
				"$property.category.general", 
				"Property.Value.DisplayName", "Property.Value.Description", resProvider));
			// The definingFeature editor is offered only when the slot's parent contains an
			// InstantiatesLink20 entity with a destination; otherwise the property's Editor is
			// null.
			AddPropertyFactory(new DefiningFeaturePropertyFactory("$property.class20.slotType", "@definingFeature", 
				"Property.DefiningFeature.DisplayName", "Property.DefiningFeature.Description", resProvider));
			// Each CustomEditorPropertyFactory takes the editor class as a Type; the id
			// "$property.class20.instatiates" is matched, letter for letter, by the
			// InstanceSpecification20 list.
			AddPropertyFactory(new CustomEditorPropertyFactory("$property.class20.instatiates", "$Instantiates", 
				"Property.Instantiates.DisplayName", "Property.Instantiates.Description", resProvider, typeof(InstantiatesEditor)));
			AddPropertyFactory(new CustomEditorPropertyFactory("$property.class20.implements", "$ImplementsText", 
				"Property.Implements.DisplayName", "Property.Implements.Description", resProvider, typeof(ImplementsEditor)));
			// ExtendsPropertyFactory fixes the property name to "$ExtendsText" and picks
			// InterfaceExtendsEditor for elements with meta type "mt:design:Interface",
			// ClassExtendsEditor for every other element.
			AddPropertyFactory(new ExtendsPropertyFactory("$property.class20.extends", "Property.Extends.DisplayName", "Property.Extends.Description", resProvider));
			// Attributes and operations both edit "@redefines", so two ids with different editors
			// are needed; the Attribute20 and Operation20 lists each name their own id.
			AddPropertyFactory(new CustomEditorPropertyFactory("$property.class20.attribute_redefines", "@redefines", 
				"Property.Redefines.DisplayName", "Property.Redefines.Description", resProvider, typeof(Attribute20RedefinesEditor)));
			AddPropertyFactory(new CustomEditorPropertyFactory("$property.class20.operation_redefines", "@redefines", 
				"Property.Redefines.DisplayName", "Property.Redefines.Description", resProvider, typeof(Operation20RedefinesEditor)));
			// Type20PropertyFactory yields a property that returns a Type20ExternalEditor from its
			// overridden getTypeEditor; only the Attribute20 list uses this id.
			AddPropertyFactory(new Type20PropertyFactory("$property.class20.typename", "$typeName", "$property.editor.design.type_editor", "$property.category.general",
				"Property.Type.DisplayName", "Property.Type.Description", resProvider));
			// "$ExtendsText" is also the property name of the enumeration and data type factories,
			// so for that name only the id and editor class differ from the extends factory at
			// 310.
			AddPropertyFactory(new CustomEditorPropertyFactory("$property.class20.enum_extends", "$ExtendsText", 
				"Property.Extends.DisplayName", "Property.Extends.Description", resProvider, typeof(EnumExtendsEditor)));
			AddPropertyFactory(new CustomEditorPropertyFactory("$property.class20.datatype_extends", "$ExtendsText", 
				"Property.Extends.DisplayName", "Property.Extends.Description", resProvider, typeof(DataTypeExtendsEditor)));
		}

		private void RegisterClass20()
		{
			// The array order is the order of the ids handed to AddPropertyInfo, and the same
			// array is registered for three keys.
			string[] properties = new string[] {"$property.common.name", "$property.common.alias", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.package", "$property.common.qname", "$property.classVisibility", "$property.common.custom_property", "$property.common.constraints", "$property.common.description", "$property.class20.extends", "$property.class20.implements", "$property.design.class.abstract", "$property.design.class.sealed", "$property.design.class.persistent", "$property.design.class.invariants", "$property.class_stereotype"};
			AddPropertyInfo(properties, "rc:design:Class20");
			AddPropertyInfo(properties, "rc:design:AssociationClass20");
			// Association class link aspects share the Class20 list, unlike connector aspects,
			// which get their own list in RegisterAssociationClassAspects.
			AddPropertyInfo(properties, "rc:design:AssociationClassLinkAspect20");
		}

		private void RegisterAssocation20End()
		{
			string[] properties = new string[] {"$property.common.name", "$property.common.supplier", "$property.common.qualifier", "$property.common.role", "$property.common.multiplicity", "$property.common.custom_property", "$property.common.description"};
			AddPropertyInfo(properties, "rc:design:association_end_20");
		}

		private void RegisterAttribute20()
		{
			// Attribute20 uses the UML 2.0 type and redefines factories,
			// "$property.class20.typename" and "$property.class20.attribute_redefines".
			string[] properties = new string[] {"$property.common.name", "$property.common.qname", "$property.classVisibility", "$property.common.multiplicity", "$property.common.stereotype", "$property.common.aggregation_kind", "$property.common.custom_property", "$property.common.constraints", "$property.common.description", "$property.design.class.static", "$property.design.class.sealed", "$property.design.class.unique", "$property.design.class.ordered", "$property.design.class.derived", "$property.design.class.union", "$property.class20.attribute_redefines", "$property.design.class.readonly", "$property.design.class.subsets", "$property.class20.typename", "$property.design.class.initial"};
			AddPropertyInfo(properties, "rc:design:Attribute20");
		}

		private void RegisterOperation20()
		{
			string[] properties = new string[] {"$property.common.name", "$property.common.qname", "$property.classVisibility", "$property.common.custom_property", "$property.common.constraints", "$property.common.description", "$property.common.ownedrule", "$property.common.ownedrule.language", "$property.design.class.returnType", "$property.design.class.parameters", "$property.design.class.static", "$property.design.class.sealed", "$property.design.class.abstract", "$property.design.class.operationStereotype", "$property.design.class.throws", "$property.class20.operation_redefines", "$property.design.class.ordered", "$property.design.class.unique", "$property.design.class.query", "$property.common.multiplicity", "$property.input", "$property.output", "$property.precondition", "$property.postcondition", "$property.semantics", "$property.time"};
			// Unlike the other registrations, operations and constructors pass a third argument,
			// "design", with one shared array.
			AddPropertyInfo(properties, "rc:design:Operation20", "design");
			AddPropertyInfo(properties, "rc:design:Constructor20", "design");
		}

		private void RegisterInterface20()
		{
			// The Interface20 list is the only one carrying "$property.asClass"; that property
			// hides itself for a reference whose parent reference is not a ReferenceCollection.
			string[] properties = new string[] {"$property.common.name", "$property.common.alias", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.package", "$property.common.qname", "$property.classVisibility", "$property.common.custom_property", "$property.common.constraints", "$property.common.description", "$property.design.class.sealed", "$property.class20.extends", "$property.design.class.persistent", "$property.design.class.invariants", "$property.class_stereotype", "$property.asClass"};
			AddPropertyInfo(properties, "rc:design:Interface20");
		}

		private void RegisterEnumeration()
		{
			// Enumerations use "$property.class20.enum_extends" rather than the class extends id.
			string[] properties = new string[] {"$property.common.name", "$property.common.alias", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.package", "$property.common.qname", "$property.classVisibility", "$property.common.custom_property", "$property.common.constraints", "$property.common.description", "$property.class20.enum_extends", "$property.design.class.abstract", "$property.design.class.sealed", "$property.common.stereotype"};
			// The key "Enumeration" has no "rc:design:" prefix, as do the keys for enumeration
			// literals, data types, instance specifications, slots and InstantiatesLink20; keys
			// must match as written.
			AddPropertyInfo(properties, "Enumeration");
		}

		private void RegisterEnumerationLiteral()
		{
			string[] properties = new string[] {"$property.common.name", "$property.common.qname", "$property.classVisibility", "$property.common.stereotype", "$property.common.custom_property", "$property.common.constraints", "$property.common.description"};
			AddPropertyInfo(properties, "EnumerationLiteral");
		}

		private void RegisterDataType20()
		{
			// Data types get their own extends id, "$property.class20.datatype_extends", tied to
			// DataTypeExtendsEditor.
			string[] properties = new string[] {"$property.common.name", "$property.common.alias", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.package", "$property.common.qname", "$property.classVisibility", "$property.common.custom_property", "$property.common.constraints", "$property.common.description", "$property.class20.datatype_extends", "$property.design.class.abstract", "$property.design.class.sealed", "$property.class_stereotype"};
			AddPropertyInfo(properties, "DataType");
		}

		private void RegisterPackage20()
		{
			string[] properties = new string[] {"$property.common.name", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.package", "$property.common.stereotype", "$property.common.qname", "$property.common.alias", "$property.common.custom_property", "$property.common.description"};
			// Packages are registered under "rc:design:Namespace20".
			AddPropertyInfo(properties, "rc:design:Namespace20");
		}

		private void RegisterInstanceSpecification20()
		{
			// Instance specifications use the three ids registered for them:
			// instanceSpecStereotype, specification and instatiates.
			string[] properties = new string[] {"$property.common.name", "$property.common.alias", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.visibility", "$property.common.custom_property", "$property.common.description", "$property.class20.instanceSpecStereotype", "$property.design.class.primitiveType", "$property.common.qname", "$property.class20.specification", "$property.class20.instatiates"};
			AddPropertyInfo(properties, "InstanceSpecification20");
		}

		private void RegisterInstantiatesLink()
		{
			string[] properties = new string[] {"$property.common.name", "$property.common.client", "$property.common.supplier", "$property.common.stereotype", "$property.common.custom_property", "$property.common.description"};
			// "InstantiatesLink20" is also the metaclass that DefiningFeatureProperty searches for
			// among a slot's siblings.
			AddPropertyInfo(properties, "InstantiatesLink20");
		}

		private void RegisterSlot20()
		{
			// "$property.class20.slotType" is the id under which the definingFeature factory was
			// registered.
			string[] properties = new string[] {"$property.common.name", "$property.common.custom_property", "$property.common.description", "$property.common.visibility", "$property.common.stereotype", "$property.class20.value", "$property.class20.slotType"};
			AddPropertyInfo(properties, "Slot20");
		}
		
		private void RegisterDiagram()
		{
			string[] properties = new string[] {"$property.common.alias", "$property.common.name", "$property.common.package", "$property.common.custom_property", "$property.common.description", "$property.common.diagram_stereotype", "$property.common.foregroundcolor", "$property.common.backgroundcolor"};
			// Diagram keys contain spaces and are given as written; class and package diagrams
			// share one array.
			AddPropertyInfo(properties, "rc:Design Class Diagram 20");			
			AddPropertyInfo(properties, "rc:Design Package Diagram 20");
		}
		
		private void RegisterAssociationClassAspects()
		{
			// Connector aspects use "$property.design.class.extends" and
			// "$property.design.class.implements", not the class20 extends and implements ids used
			// by Class20.
			string[] properties = new string[] {"$property.common.name", "$property.common.qname", "$property.common.alias", "$property.classVisibility", "$property.common.custom_property", "$property.common.constraints", "$property.design.class.extends", "$property.design.class.implements", "$property.design.class.abstract", "$property.design.class.sealed", "$property.design.class.persistent", "$property.design.class.invariants", "$property.class_stereotype"};
			AddPropertyInfo(properties, "rc:design:AssociationClassConnectorAspect20");
		}				
	}
}

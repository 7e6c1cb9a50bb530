/*
 * Sets up a property group for class diagrams: the property editors, the property factories, and
 * the lists of property keys for each kind of diagram element. The constructor runs five private
 * steps in a fixed order. First it registers the editors, then the factories, then the key lists
 * for diagrams, association ends and dependency links. A factory links a property key such as
 * "$property.sealed" to a model value name, an editor key, a category, and resource keys for its
 * display name and description. Every registration goes through base class methods, so the
 * collected state belongs to the base provider and not to this class.
 */
namespace Elrevia.Together.DiagramClass.Properties
{
	using System;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.OpenAPI3.Resources;
	using Elrevia.Together.OpenAPI3.Inspector.Basics;
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Together.InternalAPI.Inspector;
	using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
	using Elrevia.Together.OpenAPI3;
	using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties;

	/// <summary>
	/// Adds no fields or public members of its own. All of its work happens during construction,
	/// through calls that register items with the PropertyExtensionProvider base.
	/// </summary>
	public class PropertyProvider : PropertyExtensionProvider
	{
		/// <summary>
		/// The group name goes unchanged to the base constructor. The base is therefore set up
		/// before any of the private registration calls in the body run.
		/// </summary>
		public PropertyProvider(string group) : base(group)
		{
			AddPropertyEditors();
			AddPropertyFactories();
			AddDiagramPropertyInfos();
			AddAssociationEndPropertyInfos();
			AddDependencyLinkPropertyInfos();
		}
		
		/// <summary>
		/// Registers every factory for classes, interfaces, attributes, operations, properties,
		/// projects and link qualifiers. The two qualifier factories use a provider built from the
		/// ClassDiagramProperties assembly. Most other factories use the caller resource provider.
		/// The factories that take no provider get their texts from their own code.
		/// </summary>
		private void AddPropertyFactories()
		{
			// Fetched once and handed to each factory that takes a provider, apart from the two
			// qualifier factories near the end.
			IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();

			// Classifier property
			base.AddPropertyFactory(new MultiValuePropertyFactory("$property.class_stereotype",
				"@stereotype", "$property.common.class_stereotype_editor"
				, "$property.category.general"
				, "Property.Class.Stereotype.DisplayName"
				, "Property.Class.Stereotype.Description"
				, resourceProvider));

            // Classifier property
            base.AddPropertyFactory(new MultiValuePropertyFactory("$property.class_stereotype_simple",
                "@stereotype", "$property.common.class_stereotype_simple_editor"
                , "$property.category.general"
                , "Property.Class.Stereotype_Simple.DisplayName"
                , "Property.Class.Stereotype_Simple.Description"
                , resourceProvider));

			// Value names begin with either "$" or "@", as here with "$Sealed" and with
			// "@stereotype" above. They are passed through unchanged, and each factory decides
			// what they mean.
			base.AddPropertyFactory(new InterfaceAndStructHiddenPropertyFactory("$property.sealed",
				"$Sealed", "$editor.boolean"
				, "$property.category.general"
				, "Property.Class.Sealed.DisplayName"
				, "Property.Class.Sealed.Description"
				, resourceProvider));

			// Package Element
			base.AddPropertyFactory(new VisibilityPropertyFactory("$property.visibility", "$editor.visibility"));
			// This key and the next share the same editor key. The only difference between the
			// calls is the trailing true argument, which goes with the ".ro" suffix on the next
			// key.
			base.AddPropertyFactory(new VisibilityPropertyFactory("$property.visibility.delphi.net", "$editor.visibility.delphi.net"));
			// Same editor as the key above. The extra true argument is the only change from the
			// previous registration.
			base.AddPropertyFactory(new VisibilityPropertyFactory("$property.visibility.delphi.net.ro", "$editor.visibility.delphi.net", true));

			// Classifier properties.
			base.AddPropertyFactory(new InterfaceAndStructHiddenPropertyFactory("$property.abstract",
				"$abstract", "$editor.boolean"
				, "$property.category.general"
				, "Property.Class.Abstract.DisplayName"
				, "Property.Class.Abstract.Description"
				, resourceProvider));

			// Common properties.
			base.AddPropertyFactory(new PropertyFactory("$property.file", "$file",
				null, PropertyAttributes.ReadOnly, "$property.category.general"
				, "Property.Class.File.DisplayName"
				, "Property.Class.File.Description"
				, resourceProvider));

			// Class properties
			base.AddPropertyFactory(new ClassExtendsPropertyFactory("$property.class_extends"
				, "Property.Class.Extends.DisplayName"
				, "Property.Class.Extends.Description"
				, resourceProvider, "property.editor.extendsdlg.title"));
			// Takes no arguments, unlike the extends factory above, so its key, texts and
			// resources come from the factory class itself.
			base.AddPropertyFactory(new ClassImplementsPropertyFactory());
			// Uses the same boolean editor and general category as the other flag properties. Only
			// the "@persistent" value name and the resource texts are specific to it.
			base.AddPropertyFactory(new ClassPropertyFactory("$property.persistent",
				"@persistent", "$editor.boolean"
				, "$property.category.general"
				, "Property.Class.Persistent.DisplayName"
				, "Property.Class.Persistent.Description"
				, resourceProvider));
			// This factory call passes no editor key, unlike most of the boolean flags around it.
			base.AddPropertyFactory(new ClassDotNetPropertyFactory("$property.attributes",
				"$attributesectionText"
				, "$property.category.general"
				, "Property.Attributes.DisplayName"
				, "Property.Attributes.Description"
				, resourceProvider));

			// Generic parameters and constraints for a class
			base.AddPropertyFactory(new GenericPropertyFactory("$property.class.generic_parameters"
				, "$generic_parameters_text"
				, "$property.category.general"
				, "Property.GenericParameters.DisplayName"
				, "Property.GenericParameters.Description"
				, resourceProvider));
			// Same factory type as the generic parameters entry above. It reads
			// "$generic_constraints_text" instead, and it is listed with parameters for dependency
			// links.
			base.AddPropertyFactory(new GenericPropertyFactory("$property.class.generic_constraints"
				, "$generic_constraints_text"
				, "$property.category.general"
				, "Property.GenericConstraints.DisplayName"
				, "Property.GenericConstraints.Description"
				, resourceProvider));

			// Interface properties
			base.AddPropertyFactory(new InterfaceExtendsPropertyFactory("$property.interface_extends"
				, "Property.Interface.Extends.DisplayName"
				, "Property.Interface.Extends.Description"
				, resourceProvider, "property.editor.interface.extendsdlg.title"));

			// Circle View
			base.AddPropertyFactory(new CircleViewPropertyFactory());

			// Attribute
			base.AddPropertyFactory(new MultiValuePropertyFactory("$property.attribute_stereotype",
				"@stereotype", "$editor.attribute.stereotype"
				, "$property.category.general"
				, "Property.Attribute.Stereotype.DisplayName"
				, "Property.Attribute.Stereotype.Description"
				, resourceProvider));
			// Reads the same "$shortType" value as the event type and return type entries below.
			// Each of them is registered under its own key.
			base.AddPropertyFactory(new ClassPropertyFactory("$property.type", "$shortType"
				, "$property.category.general"
				, "Property.Attribute.Type.DisplayName"
				, "Property.Attribute.Type.Description"
				, resourceProvider));
			// Shares the display name and description resource keys with the attribute type entry
			// above. Instead of an editor key, it names the editor by its concrete type,
			// EventTypeEditor.
			base.AddPropertyFactory(new CustomEditorPropertyFactory("$property.event_type", "$shortType"
				, "Property.Attribute.Type.DisplayName"
				, "Property.Attribute.Type.Description"
				, resourceProvider, typeof(EventTypeEditor)));
			// A no-argument factory, like the implements and circle view ones.
			base.AddPropertyFactory(new AssociatesPropertyFactory());
			// Passes null for the editor argument, as the enum initial value entry below does with
			// the same "$InitialValue" name.
			base.AddPropertyFactory(new InitialPropertyFactory("$property.initial", "$InitialValue",
				null, "$property.category.general"
				, "Property.Attribute.Initial.DisplayName"
				, "Property.Attribute.Initial.Description"
				, resourceProvider));
			// This entry and the next read "$Const" and use the same resource texts. The "_ro" key
			// adds PropertyAttributes.ReadOnly, so both appear with the same name, and the key
			// list chosen decides which one is used.
			base.AddPropertyFactory(new ClassPropertyFactory("$property.const", "$Const"
				, "$editor.boolean", "$property.category.general"
				, "Property.Attribute.Const.DisplayName"
				, "Property.Attribute.Const.Description"
				, resourceProvider));
			base.AddPropertyFactory(new ClassPropertyFactory("$property.const_ro", "$Const"
				, "$editor.boolean", PropertyAttributes.ReadOnly, "$property.category.general"
				, "Property.Attribute.Const.DisplayName"
				, "Property.Attribute.Const.Description"
				, resourceProvider));
			// Another boolean flag with the general category. The value name is
			// "$ReadOnlyModifier", not a PropertyAttributes flag.
			base.AddPropertyFactory(new ClassPropertyFactory("$property.readonly",
				"$ReadOnlyModifier", "$editor.boolean",
				"$property.category.general"
				, "Property.Attribute.Readonly.DisplayName"
				, "Property.Attribute.Readonly.Description"
				, resourceProvider));
			// Reads "@New" through its own factory type, not ClassPropertyFactory.
			base.AddPropertyFactory(new NewPropertyFactory("$property.new",
				"@New", "$editor.boolean",
				"$property.category.general"
				, "Property.Attribute.New.DisplayName"
				, "Property.Attribute.New.Description"
				, resourceProvider));
			// Its resource keys sit outside the "Property.Attribute" prefix used by the
			// neighbouring entries.
			base.AddPropertyFactory(new ClassPropertyFactory("$property.volatile", "$volatile"
				, "$editor.boolean", "$property.category.general"
				, "Property.Volatile.DisplayName"
				, "Property.Volatile.Description"
				, resourceProvider));
			// Reads the same "$InitialValue" as "$property.initial". It differs only in its key
			// and its resource texts.
			base.AddPropertyFactory(new InitialPropertyFactory("$property.initial_enum_value",
				"$InitialValue", null, "$property.category.general"
				, "Property.Attribute.Initial_Enum_Value.DisplayName"
				, "Property.Attribute.Initial_Enum_Value.Description"
				, resourceProvider));

			// Operation
			base.AddPropertyFactory(new MultiValuePropertyFactory(
				"$property.operation_stereotype",
				"@stereotype",
				"$editor.operation.stereotype"
				, "$property.category.general"
				, "Property.Operation.Stereotype.DisplayName"
				, "Property.Operation.Stereotype.Description"
				, resourceProvider));
			// Uses an overload with no editor argument, as the plain input, output and condition
			// entries below do.
			base.AddPropertyFactory(new ParamsPropertyFactory("$property.params", "$Params"
				, "$property.category.general"
				, "Property.Operation.Params.DisplayName"
				, "Property.Operation.Params.Description"
				, resourceProvider));
			// Virtual and override use the same factory type as sealed and abstract.
			base.AddPropertyFactory(new InterfaceAndStructHiddenPropertyFactory("$property.virtual",
				"$Virtual", "$editor.boolean"
				, "$property.category.general"
				, "Property.Operation.Virtual.DisplayName"
				, "Property.Operation.Virtual.Description"
				, resourceProvider));
			base.AddPropertyFactory(new InterfaceAndStructHiddenPropertyFactory("$property.override",
				"$Override", "$editor.boolean"
				, "$property.category.general"
				, "Property.Operation.Override.DisplayName"
				, "Property.Operation.Override.Description"
				, resourceProvider));
			// The editor argument is passed explicitly as null for the return type.
			base.AddPropertyFactory(new ClassPropertyFactory("$property.return_type",
				"$shortType", null
				, "$property.category.general"
				, "Property.Operation.Returns.DisplayName"
				, "Property.Operation.Returns.Description"
				, resourceProvider));
			// Reads "$Extern" with the boolean editor through its own factory type.
			base.AddPropertyFactory(new ExternPropertyFactory("$property.extern",
				"$Extern", "$editor.boolean"
				, "$property.category.general"
				, "Property.Operation.Extern.DisplayName"
				, "Property.Operation.Extern.Description"
				, resourceProvider));
			// The five plain PropertyFactory entries from here to semantics read "@" values
			// without an editor argument or a read-only flag.
			base.AddPropertyFactory(new PropertyFactory("$property.input", "@input"
				, "$property.category.general"
				, "Property.Operation.Input.DisplayName"
				, "Property.Operation.Input.Description"
				, resourceProvider));
			base.AddPropertyFactory(new PropertyFactory("$property.output", "@output"
				, "$property.category.general"
				, "Property.Operation.Output.DisplayName"
				, "Property.Operation.Output.Description"
				, resourceProvider));
			base.AddPropertyFactory(new PropertyFactory("$property.time", "@time"
				, "$property.category.general"
				, "Property.Operation.Time.DisplayName"
				, "Property.Operation.Time.Description"
				, resourceProvider));
			base.AddPropertyFactory(new PropertyFactory("$property.precondition", "@preconditions"
				, "$property.category.general"
				, "Property.Operation.Precondition.DisplayName"
				, "Property.Operation.Precondition.Description"
				, resourceProvider));
			base.AddPropertyFactory(new PropertyFactory("$property.postcondition",
				"@postconditions"
				, "$property.category.general"
				, "Property.Operation.Postcondition.DisplayName"
				, "Property.Operation.Postcondition.Description"
				, resourceProvider));
			base.AddPropertyFactory(new PropertyFactory("$property.semantics", "@semantics"
				, "$property.category.general"
				, "Property.Operation.Semantics.DisplayName"
				, "Property.Operation.Semantics.Description"
				, resourceProvider));
			// This entry and the next both read "@Static" with the same texts. This one is always
			// read-only. The next uses InterfaceHiddenPropertyFactory, not the
			// interface-and-struct variant.
			base.AddPropertyFactory(new PropertyFactory("$property.static_ro", "@Static"
				, "$editor.boolean", PropertyAttributes.ReadOnly
				, "$property.category.general"
				, "Property.Class.Static.DisplayName"
				, "Property.Class.Static.Description"
				, resourceProvider));
			// The writable counterpart of "$property.static_ro".
			base.AddPropertyFactory(new InterfaceHiddenPropertyFactory("$property.static",
				"@Static", "$editor.boolean"
				, "$property.category.general"
				, "Property.Class.Static.DisplayName"
				, "Property.Class.Static.Description"
				, resourceProvider));

			// Property
			base.AddPropertyFactory(new PropertyFactory("$property..getter", "$Getter"
				, "$editor.boolean", PropertyAttributes.ReadOnly
				, "$property.category.general"
				, "Property.Property.Getter.DisplayName"
				, "Property.Property.Getter.Description"
				, resourceProvider));
			// Registered read-only with the boolean editor, as the getter entry above is.
			base.AddPropertyFactory(new PropertyFactory("$property.setter", "$Setter"
				, "$editor.boolean", PropertyAttributes.ReadOnly
				, "$property.category.general"
				, "Property.Property.Setter.DisplayName"
				, "Property.Property.Setter.Description"
				, resourceProvider));

			// Project (Folder)
			base.AddPropertyFactory(new PropertyFactory("$property.path", "$Path",
				null, PropertyAttributes.ReadOnly, "$property.category.general"
				, "Property.Project.Path.DisplayName"
				, "Property.Project.Path.Description"
				, resourceProvider, null));

			// Built from the assembly that contains ClassDiagramProperties. The two qualifier
			// factories below look up their resource texts here instead of through the caller
			// provider.
			IResProvider diagramClassResourceProvider = 
				ResourcesAccess.ResManager.AssemblyResourceProvider(
					typeof(ClassDiagramProperties).Assembly);

			#region Diagramm Class specific

			// Supplier Qualifier
			base.AddPropertyFactory(new QualifierLinkPropertyFactory("$property.class.supplier_qualifier",
				"@$supplierQualifier", "$property.category.supplier"
				, "Property.Link.SQualifier.DisplayName"
				, "Property.Link.SQualifier.Description"
				, diagramClassResourceProvider));

			// Client Qualifier
			base.AddPropertyFactory(new QualifierLinkPropertyFactory("$property.class.client_qualifier",
				"@$clientQualifier", "$property.category.client"
				, "Property.Link.CQualifier.DisplayName"
				, "Property.Link.CQualifier.Description"
				, diagramClassResourceProvider));

			#endregion

			#region for Test

            // Registered with no arguments after all the diagram-specific factories.
            base.AddPropertyFactory(new TestPropertyFactory());

			#endregion // for Test

		}

		/// <summary>
		/// Pairs a list of property keys with the element kind "rc:sc:DependencyLink". Some keys,
		/// such as the generic parameter and constraint keys, are registered as factories in this
		/// class. Others carry the "$property.common" prefix and are registered elsewhere.
		/// </summary>
		private void AddDependencyLinkPropertyInfos()
		{
			// Both generic keys registered above are included here, so dependency links can show
			// type parameters and constraints.
			AddPropertyInfo(new string[] {"$property.common.name",
											 "$property.common.client",
											 "$property.common.supplier", 
											 "$property.common.supplier_role", 
											 "$property.common.client_role", 
											 "$property.common.label", 
											 "$property.common.link_stereotype",
											 "$property.common.custom_property",
											 "$property.class.generic_parameters",
											 "$property.class.generic_constraints"}, "rc:sc:DependencyLink");
		}

		/// <summary>
		/// Association ends use "$property.common.name_ro" in place of the plain name key. They
		/// include generic parameters but not generic constraints.
		/// </summary>
		private void AddAssociationEndPropertyInfos()
		{
			// Element kind "rc:association_end". The qualifier and multiplicity keys are among the
			// "$property.common" keys registered elsewhere.
			AddPropertyInfo(new string[] {"$property.common.name_ro",
											 "$property.common.supplier", 
											 "$property.common.qualifier", 
											"$property.common.role", 
											"$property.common.multiplicity", 
											"$property.common.custom_property",
											"$property.class.generic_parameters"}, "rc:association_end");
		}

		/// <summary>
		/// Registers two diagram kinds with nearly the same key lists.
		/// </summary>
		private void AddDiagramPropertyInfos()
		{
            // For "Class Diagram", the editable "$property.common.name" key is used.
            AddPropertyInfo(new string[] { "$property.common.alias", 
											 "$property.common.name", 
											 "$property.common.custom_property",
											 "$property.common.diagram_stereotype", 
											 "$property.common.description",
											 "$property.common.foregroundcolor", 
											 "$property.common.backgroundcolor"},"Class Diagram");
			
			// Same seven keys as the class diagram list, except "name_ro" replaces "name" for
			// "Package Diagram".
			AddPropertyInfo(new string[] { "$property.common.alias", 
											 "$property.common.name_ro", 
											 "$property.common.custom_property",
											 "$property.common.diagram_stereotype", 
											 "$property.common.description",
											 "$property.common.foregroundcolor", 
											 "$property.common.backgroundcolor"},"Package Diagram");
		}

		/// <summary>
		/// Adds nine editor instances through the base. Each editor's key is defined in its own
		/// class, not passed in here.
		/// </summary>
		private void AddPropertyEditors()
		{
			// The first editor added, before the visibility editors.
			AddPropertyEditor(new ClassChooserEditor());
			AddPropertyEditor(new VisibilityEditor());
			// Listed next to the other visibility editors. The "$editor.visibility.delphi.net" key
			// used by two of the visibility factories above is defined in editor classes, not
			// here.
			AddPropertyEditor(new VisibilityDelphiNetEditor());
			AddPropertyEditor(new Visibility2Editor());
			AddPropertyEditor(new ClassStereotypeEditor());
			AddPropertyEditor(new ClassStereotypeSimpleEditor());

			AddPropertyEditor(new AttributeStereotypeEditor());

			AddPropertyEditor(new OperationStereotypeEditor());

			// The last editor added, after the class, attribute and operation stereotype editors.
			AddPropertyEditor(new RWAccessEditor());
		}


	}
}

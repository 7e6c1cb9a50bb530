/*
 * Registers the Properties Inspector setup for the design class diagram: custom editors, then
 * property factories, then lists of property ids for each metaclass key, such as "rc:design:Class"
 * or "rc:Design Class Diagram". Each factory ties a "$property.design.class.*" id to a model value
 * binding, an editor, a category and display-name and description resource keys. The metaclass
 * lists then choose which ids the inspector shows for that element kind. The lists also name
 * "$property.common.*" and other ids that this class does not register. All of this work happens
 * once, in the constructor, through base-class Add* calls.
 */
using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties
{
	internal class PropertyProvider : PropertyExtensionProvider
	{
		/// <summary>
		/// The group string is only passed on to the base provider. Editors and factories are
		/// registered before the metaclass lists that name their ids.
		/// </summary>
		public PropertyProvider(string group) : base(group)
		{
			registerPropertyEditors();
			registerPropertyFactories();

			// Each register* call below adds one or two metaclass keys, so calling it twice would
			// add the same lists again.
			registerDesignClassClass();
			registerDesignClassAssociationClass();
			registerDesignClassAssociationClassLinkAspect();
			registerDesignClassInterface();
			registerDesignClassNamespace();
			registerDesignClassConstraintText();
			registerDesignClassConstraintLink();
			registerDesignClassAttribute();
			registerDesignClassOperation();
			registerDesignClassAssociationEnd();
			registerDesignClassGeneralizationLink();
			registerDesignClassAssociationClassConnectorAspect();
			// Adds the diagram-level lists, keyed by the same diagram names that the resources
			// provider uses for icons.
			registerVmapProviders();
		}

		/// <summary>
		/// Adds three custom editor objects. The factories refer to editors either by string id,
		/// such as "$property.editor.design.classoperation_stereotype_editor", or by a Type passed
		/// to CustomEditorPropertyFactory.
		/// </summary>
		private void registerPropertyEditors()
		{
			this.AddPropertyEditor(new OperationStereotypeEditor());
			this.AddPropertyEditor(new TypeEditor());
			this.AddPropertyEditor(new ClassVisibilityEditor());
		}

		private void registerPropertyFactories()
		{
			// One resource provider is fetched here and shared by every factory that takes one, so
			// the "Property.*.DisplayName" and "Property.*.Description" keys are all resolved
			// through it. The usual argument order is: property id, bound value name, editor id
			// (left out by some PropertyFactory calls), category, display-name key, description
			// key, provider. ClassVisibilityPropertyFactory, the last one registered, takes no
			// arguments.
			IResProvider resProvider = ResourcesAccess.ResManager.CallerResourceProvider();

			// Binds "$body" to a multi-line text editor. Only the Constraint list below uses this
			// id.
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.ConstraintsText",
				"$body",
				"$editor.textarea",
				"$property.category.general",
				"Property.OclConstraintsText.DisplayName",
				"Property.OclConstraintsText.Description",
				resProvider));

			// This factory and the next two pass null as the editor id. Their three ids appear
			// only in the generalization and implementation link list.
			this.AddPropertyFactory(new DesignElementPropertyFactory(
				"$property.design.class.label",
				"@label",
				null,
				"$property.category.general",
				"Property.Link.Label.DisplayName",
				"Property.Link.Label.Description",
				resProvider));

			this.AddPropertyFactory(new DesignElementPropertyFactory(
				"$property.design.class.client_role",
				"@clientRole",
				null,
				"$property.category.general",
				"Property.Link.CRole.DisplayName",
				"Property.Link.CRole.Description",
				resProvider));

			this.AddPropertyFactory(new DesignElementPropertyFactory(
				"$property.design.class.supplier_role",
				"@supplierRole",
				null,
				"$property.category.general",
				"Property.Link.SRole.DisplayName",
				"Property.Link.SRole.Description",
				resProvider));

			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.primitiveType",
				"@primitiveType",
				"$property.category.general",
				"Property.PrimitiveType.DisplayName",
				"Property.PrimitiveType.Description",
				resProvider));

			//interface
			this.AddPropertyFactory(new CustomEditorPropertyFactory(
				"$property.design.class.implements",
				"$ImplementsText",
				"Property.Implements.DisplayName",
				"Property.Implements.Description",
				resProvider, typeof(ImplementsEditor)));

			//extends
			this.AddPropertyFactory(new ExtendsPropertyFactory(
				"$property.design.class.extends",
				"Property.Extends.DisplayName",
				"Property.Extends.Description",
				resProvider));

			//isinterface
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.isInterface",
				"mod__interface",
				"$editor.boolean",
				"$property.category.general",
				"Property.IsInterface.DisplayName",
				"Property.IsInterface.Description",
				resProvider));

			//isabstract
			this.AddPropertyFactory(new AbstractPropertyFactory(
				"$property.design.class.abstract",
				"$abstract",
				"$editor.boolean",
				"$property.category.general",
				"Property.Abstract.DisplayName",
				"Property.Abstract.Description",
				resProvider));

			//sealed
			this.AddPropertyFactory(new SealedPropertyFactory(
				"$property.design.class.sealed",
				"$Sealed",
				"$editor.boolean",
				"$property.category.general",
				"Property.Sealed.DisplayName",
				"Property.Sealed.Description",
				resProvider));

			//persistent
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.persistent",
				"@persistent",
				"$editor.boolean",
				"$property.category.general",
				"Property.Persistent.DisplayName",
				"Property.Persistent.Description",
				resProvider));

			//Invariants
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.invariants",
				"@invariants",
				"$property.category.general",
				"Property.Invariants.DisplayName",
				"Property.Invariants.Description",
				resProvider));

			//isUnique
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.unique",
				"@isUnique",
				"$editor.boolean",
				"$property.category.general",
				"Property.IsUnique.DisplayName",
				"Property.IsUnique.Description",
				resProvider));

			//Ordered
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.ordered",
				"@isOrdered",
				"$editor.boolean",
				"$property.category.general",
				"Property.IsOrdered.DisplayName",
				"Property.IsOrdered.Description",
				resProvider));

			//isDerived
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.derived",
				"@isDerived",
				"$editor.boolean",
				"$property.category.general",
				"Property.IsDerived.DisplayName",
				"Property.IsDerived.Description",
				resProvider));

			//isUnion
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.union",
				"@isDerivedUnion",
				"$editor.boolean",
				"$property.category.general",
				"Property.IsUnion.DisplayName",
				"Property.IsUnion.Description",
				resProvider));

			//Redefines, on Attribute
			this.AddPropertyFactory(new CustomEditorPropertyFactory(
				"$property.design.class.attribute_redefines",
				"@redefines",
				"Property.Redefines.DisplayName",
				"Property.Redefines.Description",
				resProvider, typeof(AttributeRedefinesEditor)));

			//Redefines, on Operation
			this.AddPropertyFactory(new CustomEditorPropertyFactory(
				"$property.design.class.operation_redefines",
				"@redefines",
				"Property.Redefines.DisplayName",
				"Property.Redefines.Description",
				resProvider, typeof(OperationRedefinesEditor)));

			//Subsets
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.subsets",
				"@subsets",
				"$property.category.general",
				"Property.Subsets.DisplayName",
				"Property.Subsets.Description",
				resProvider));

			//initial
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.initial",
				"$InitialValue",
				"$property.category.general",
				"Property.InitialValue.DisplayName",
				"Property.InitialValue.Description",
				resProvider));

			//readonly
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.readonly",
				"$ReadOnlyModifier",
				"$editor.boolean",
				"$property.category.general",
				"Property.Readonly.DisplayName",
				"Property.Readonly.Description",
				resProvider));

			//staticOperation
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.static",
				"@Static",
				"$editor.boolean",
				"$property.category.general",
				"Property.Static.DisplayName",
				"Property.Static.Description",
				resProvider));

			//returnType
			this.AddPropertyFactory(new TypePropertyFactory(
				"$property.design.class.returnType",
				"$ReturnTypeName",
				"$property.editor.design.type_editor",
				"$property.category.general",
				"Property.ReturnType.DisplayName",
				"Property.ReturnType.Description",
				resProvider));

			//type
			this.AddPropertyFactory(new TypePropertyFactory(
				"$property.design.class.typeName",
				"$typeName",
				"$property.editor.design.type_editor",
				"$property.category.general",
				"Property.Type.DisplayName",
				"Property.Type.Description",
				resProvider));

			//parameters
			this.AddPropertyFactory(new CustomEditorPropertyFactory(
				"$property.design.class.parameters",
				"$UmlTextParams",
				"Property.Parameters.DisplayName",
				"Property.Parameters.Description",
				resProvider, typeof(ParametersEditor)));

			//Operation stereotype
			this.AddPropertyFactory(new MultiValuePropertyFactory(
				"$property.design.class.operationStereotype",
				"@stereotype",
				"$property.editor.design.classoperation_stereotype_editor",
				"$property.category.general",
				"Property.Stereotype.DisplayName",
				"Property.Stereotype.DisplayName",
				resProvider));

			//throws
			this.AddPropertyFactory(new CustomEditorPropertyFactory(
				"$property.design.class.throws",
				"@throws",
				"Property.Throws.DisplayName",
				"Property.Throws.Description",
				resProvider, typeof(ThrowsEditor)));

			//query
			this.AddPropertyFactory(new PropertyFactory(
				"$property.design.class.query",
				"@isQuery",
				"$editor.boolean",
				"$property.category.general",
				"Property.Query.DisplayName",
				"Property.Query.Description",
				resProvider));

			//visibility
			this.AddPropertyFactory(new ClassVisibilityPropertyFactory());
		}

		/// <summary>
		/// The Constraint list combines the common name, colour and description ids with
		/// ConstraintsText and the constraint-language id. It is registered under the bare key
		/// "Constraint", which has no "rc:design:" prefix.
		/// </summary>
		private void registerDesignClassConstraintText()
		{
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.design.class.ConstraintsText", 
													 "$property.common.backgroundcolor",
													 "$property.common.foregroundcolor",
													 "$property.common.constraint_language",
													 "$property.common.custom_property",
													 "$property.common.description" }, "Constraint");
		}

		/// <summary>
		/// The Namespace list has no design-specific ids, only common ones plus package, qualified
		/// name, alias and stereotype.
		/// </summary>
		private void registerDesignClassNamespace()
		{
			this.AddPropertyInfo(new string[] {
													 "$property.common.name", 
													 "$property.common.backgroundcolor",
													 "$property.common.foregroundcolor",
													 "$property.common.package",
													 "$property.common.custom_property",
													 "$property.common.qname",
													 "$property.common.alias",
													 "$property.common.description", 
													 "$property.common.stereotype" }, "rc:design:Namespace");
		}

		/// <summary>
		/// Constraint links show only name, supplier, client and description.
		/// </summary>
		private void registerDesignClassConstraintLink()
		{
			this.AddPropertyInfo(new string[] {
													 "$property.common.name", 
													 "$property.common.supplier", 
													 "$property.common.client", 
													 "$property.common.description" }, "ConstraintLink");
		}

		/// <summary>
		/// Association ends add qualifier, role and multiplicity to the common ids. Visibility and
		/// the design-class flags are not in this list.
		/// </summary>
		private void registerDesignClassAssociationEnd()
		{
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.common.supplier", 
													 "$property.common.qualifier", 
													 "$property.common.role",
													 "$property.common.multiplicity",
													 "$property.common.custom_property", 
													 "$property.common.description" }, "rc:design:association_end");
		}

		private void registerDesignClassAttribute()
		{
			// This list picks "attribute_redefines", so attributes get AttributeRedefinesEditor
			// for "@redefines". Operations bind the same "@redefines" value through a separate
			// factory with OperationRedefinesEditor. Attribute, Operation, Constructor and the two
			// link kinds are the only registrations that pass the extra "design" argument.
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.common.qname",
													 "$property.classVisibility",
													 "$property.common.multiplicity",
													 "$property.common.aggregation_kind",
													 "$property.common.attribute_stereotype",
													 "$property.common.custom_property",
													 "$property.common.constraints",
													 "$property.design.class.static",
													 "$property.design.class.unique",
													 "$property.design.class.ordered",
													 "$property.design.class.derived",
													 "$property.design.class.union",
													 "$property.design.class.attribute_redefines",
													 "$property.design.class.readonly",
													 "$property.design.class.subsets",
													 "$property.design.class.typeName",
													 "$property.design.class.initial",
													 "$property.common.description" }, "rc:design:Attribute", "design");
		}

		private void registerDesignClassOperation()
		{
		    // One array lists the properties for both operations and constructors. It picks
		    // "operation_redefines" instead of the attribute variant, and also adds return type,
		    // parameters, throws, query and the input/output/condition ids.
		    string[] list = new string[] 
				      {
				         "$property.common.name", 
				         "$property.common.qname",
				         "$property.classVisibility",
				         "$property.common.custom_property",
				         "$property.common.constraints",
				         "$property.common.ownedrule",
				         "$property.common.ownedrule.language",
            
				         "$property.design.class.returnType",
				         "$property.design.class.parameters",
				         "$property.design.class.static",
				         "$property.design.class.sealed",
				         "$property.design.class.abstract",
				         "$property.design.class.operationStereotype",
				         "$property.design.class.throws",
				         "$property.design.class.operation_redefines",
				         "$property.design.class.ordered",
				         "$property.design.class.unique",
				         "$property.design.class.query",
				         "$property.common.multiplicity",
				         "$property.input",
				         "$property.output",
				         "$property.precondition",
				         "$property.postcondition",
				         "$property.semantics",
				         "$property.time",
				         "$property.common.description"
				      };

			// The same array object is passed to both calls, so any change to it applies to both
			// Operation and Constructor.
			this.AddPropertyInfo(
					list,
					"rc:design:Operation", "design");
			this.AddPropertyInfo(
				list,
				"rc:design:Constructor", "design");
		}

		/// <summary>
		/// Interfaces get "extends" but not "implements", "abstract" or "sealed".
		/// "$property.asCircle" appears only in this list.
		/// </summary>
		private void registerDesignClassInterface()
		{
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.common.alias",
													 "$property.common.backgroundcolor", 
													 "$property.common.foregroundcolor", 
													 "$property.common.package", 
													 "$property.common.qname",
													 "$property.classVisibility",
													 "$property.common.custom_property",
													 "$property.common.constraints",
													 "$property.design.class.extends",
													 "$property.design.class.persistent",
													 "$property.design.class.invariants",
													 "$property.class_stereotype",
													 "$property.common.description",
				                     "$property.asCircle"}, "rc:design:Interface");
		}

		private void registerDesignClassClass()
		{
			// Class, AssociationClass and AssociationClassLinkAspect use three separate literal
			// arrays with the same 17 ids in the same order. A change made to one of them does not
			// reach the other two.
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.common.backgroundcolor", 
													 "$property.common.foregroundcolor", 
													 "$property.common.package", 
													 "$property.common.qname",
													 "$property.common.alias",
													 "$property.classVisibility",
													 "$property.common.custom_property",
													 "$property.common.constraints",
													 "$property.design.class.extends",
													 "$property.design.class.implements",
													 "$property.design.class.abstract",
													 "$property.design.class.sealed",
													 "$property.design.class.persistent",
													 "$property.design.class.invariants",
													 "$property.class_stereotype",
													 "$property.common.description" }, "rc:design:Class");
		}

		/// <summary>
		/// Property tags for AssociationClass shape
		/// </summary>
		private void registerDesignClassAssociationClass()
		{
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.common.backgroundcolor", 
													 "$property.common.foregroundcolor", 
													 "$property.common.package", 
													 "$property.common.qname",
													 "$property.common.alias",
													 "$property.classVisibility",
													 "$property.common.custom_property",
													 "$property.common.constraints",
													 "$property.design.class.extends",
													 "$property.design.class.implements",
													 "$property.design.class.abstract",
													 "$property.design.class.sealed",
													 "$property.design.class.persistent",
													 "$property.design.class.invariants",
													 "$property.class_stereotype",
													 "$property.common.description" }, "rc:design:AssociationClass");
		}

		/// <summary>
		/// Property tags for AssociationClassLinkAspect shape
		/// </summary>
		private void registerDesignClassAssociationClassLinkAspect()
		{
			this.AddPropertyInfo(new string[] { 
													 "$property.common.name", 
													 "$property.common.backgroundcolor", 
													 "$property.common.foregroundcolor", 
													 "$property.common.package", 
													 "$property.common.qname",
													 "$property.common.alias",
													 "$property.classVisibility",
													 "$property.common.custom_property",
													 "$property.common.constraints",
													 "$property.design.class.extends",
													 "$property.design.class.implements",
													 "$property.design.class.abstract",
													 "$property.design.class.sealed",
													 "$property.design.class.persistent",
													 "$property.design.class.invariants",
													 "$property.class_stereotype",
													 "$property.common.description" }, "rc:design:AssociationClassLinkAspect");
		}

		/// <summary>
		/// Property tags for AssociationClassConnectorAspect shape
		/// </summary>
		private void registerDesignClassAssociationClassConnectorAspect()
		{
			// The connector-aspect list is the class list without the two colour ids, package and
			// description, which leaves 13 ids.
			this.AddPropertyInfo(new string[] { 
				"$property.common.name",
				"$property.common.qname",
				"$property.common.alias",
												 "$property.classVisibility",
												 "$property.common.custom_property",
												 "$property.common.constraints",
												 "$property.design.class.extends",
												 "$property.design.class.implements",
												 "$property.design.class.abstract",
												 "$property.design.class.sealed",
												 "$property.design.class.persistent",
												 "$property.design.class.invariants",
												 "$property.class_stereotype"}, "rc:design:AssociationClassConnectorAspect");
		}

		private void registerDesignClassGeneralizationLink()
		{
			// These three ids are the ones registered with DesignElementPropertyFactory and a null
			// editor.
			string[] propertyNames = new string[] { 
														 "$property.design.class.label",
														 "$property.design.class.client_role",
														 "$property.design.class.supplier_role", };
			// Generalization and implementation links share this one array, so they always show
			// the same three properties.
			this.AddPropertyInfo(propertyNames, "rc:design:GeneralizationLink", "design");
			this.AddPropertyInfo(propertyNames, "rc:design:ImplementationLink", "design");
		}

		/// <summary>
		/// The class diagram and the package diagram get identical seven-id lists, built as two
		/// separate arrays.
		/// </summary>
		private void registerVmapProviders()
		{
			//design class diagram
			this.AddPropertyInfo(new string[] { 
													 "$property.common.alias", 
													 "$property.common.name",
													 "$property.common.diagram_stereotype",
													 "$property.common.custom_property",
													 "$property.common.description" ,
													 "$property.common.foregroundcolor",
			                             "$property.common.backgroundcolor"
			                                 }, "rc:Design Class Diagram");

			//design package diagram
			this.AddPropertyInfo(new string[] { 
													 "$property.common.alias", 
													 "$property.common.name",
													 "$property.common.diagram_stereotype",
													 "$property.common.custom_property",
													 "$property.common.description" ,
													 "$property.common.foregroundcolor",
			                             "$property.common.backgroundcolor"
			                                 }, "rc:Design Package Diagram");
		}
	}
}

/*
 * Registers the Delphi inspector setup: one combo-box type editor, five property factories for the
 * Delphi-specific keys, and, for each model element kind, the list of property names offered under
 * the "delphi" key. All registration happens in the constructor, which calls the private helpers
 * in a fixed sequence. Each helper builds a local string array and passes it, with an element-kind
 * key such as "rc:Class" or "rc:sc:AssociationLink", to the base class's AddPropertyInfo. The
 * Delphi-specific entries in those arrays are the DelphiProperties constants, whose keys match the
 * factories created here, while the other entries come from the shared PropertyNames set.
 */
using System;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.DiagramClass.Properties;
using Elrevia.Together.LanguageSupport.Delphi.Properties.Editors;
using Elrevia.Together.LanguageSupport.Delphi.Properties.Factories;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.Properties
{
	/// <summary>
	/// Declares no fields of its own; everything it sets up is handed to the base
	/// PropertyExtensionProvider through AddPropertyEditor, AddPropertyFactory and AddPropertyInfo.
	/// </summary>
	internal class DelphiPropertyExtensionProvider : PropertyExtensionProvider
	{
		/// <summary>
		/// The group argument goes straight to the base constructor before any registration runs.
		/// The editor is added before the factories that name its key, and both come before the
		/// property lists that name the factory keys. A new element kind needs its own helper
		/// called from here, because no other code path in this class reaches AddPropertyInfo.
		/// </summary>
		public DelphiPropertyExtensionProvider(string group) : base(group)
		{
			CreateEditors();
			CreateFactories();
			AddPropertyInfoForClasses();
			AddPropertyInfoClassOf();
			AddPropertyInfoStruct();
			AddPropertyInfoEnum();
			AddPropertyInfoDelegate();
			AddPropertyInfoIntefaces();
			AddPropertyInfoAttributes();
			AddPropertyInfoOperations();
			AddPropertyInfoConstructors();
			AddPropertyInfoDestructors();
			AddPropertyInfoOperators();
			AddPropertyInfoProperties();
			AddPropertyInfoEnumValues();
			AddPropertyInfoProject();
			AddPropertyInfoNamespaces();
			AddPropertyInfoGeneralization();
			AddPropertyInfoDependency();
			AddPropertyInfoAssociations();
			AddPropertyInfoAssociationClass();
			AddPropertyInfoAccessors();
			AddPropertyModule();
		}

		/// <summary>
		/// Registers a single editor, DelphiTypeEditor. The TYPE factory and
		/// DelphiDelegateTypePropertyFactory both name its key as their editor, so attribute and
		/// property types and return types all share its list of Delphi built-in type names plus
		/// the browse-model entry.
		/// </summary>
		private void CreateEditors()
		{
			AddPropertyEditor(new DelphiTypeEditor());
		}

		/// <summary>
		/// Creates the five factories behind the DelphiProperties keys. Each receives its property
		/// key, a second key string passed through unchanged, an editor key, the category
		/// "$property.category.general", and display-name and description resource keys that are
		/// resolved through the resource provider passed in with them.
		/// </summary>
		private void CreateFactories()
		{
			IResManager resManager = ResourcesAccess.ResManager;
			// Two resource providers are used: the one for the assembly holding DiagramModule
			// serves the type and return-type factories, and the caller provider serves the three
			// boolean factories. Moving a factory to the other provider changes where its
			// display-name and description keys are looked up.
			IResProvider assemblyResProvider = resManager.AssemblyResourceProvider(typeof(Elrevia.Together.DiagramClass.DiagramModule).Assembly);
			IResProvider callResProvider = resManager.CallerResourceProvider();
			// TYPE is built over the "$shortType" key and the Delphi type editor; the attribute
			// and property lists below name it.
			AddPropertyFactory(new ClassTypePropertyFactory(DelphiProperties.TYPE,
			                                                "$shortType",
			                                                DelphiPropertyEditors.TYPE_EDITOR,
			                                                "$property.category.general",
			                                                "Property.Attribute.Type.DisplayName",
			                                                "Property.Attribute.Type.Description",
															assemblyResProvider));

			// DelphiDelegateTypePropertyFactory fixes its property key, second key and editor in
			// its own base call (RETURN_TYPE, "$shortType" and the Delphi type editor), so only
			// the display texts and provider are given here. RETURN_TYPE is named by the
			// operation, accessor, operator and delegate lists, and the property this factory
			// creates hides itself when the element's "$issubroutine" value is the string "True".
			AddPropertyFactory(new DelphiDelegateTypePropertyFactory("Property.Operation.Returns.DisplayName",
			                                                "Property.Operation.Returns.Description",
															assemblyResProvider));
			// CLASS is a boolean editor built over "@Static"; it is named by the attribute,
			// operation, accessor, operator, constructor, destructor and property lists.
			AddPropertyFactory(new InterfaceModuleHiddenPropertyFactory(DelphiProperties.CLASS,
			                                                            "@Static",
			                                                             "$editor.boolean",
			                                                             "$property.category.general",
			                                                             "Property.Class.ClassStatic.DisplayName",
			                                                             "Property.Class.ClassStatic.Description",
																		callResProvider));
			// REINTRODUCE is a boolean built over "@New". It is named by the class list and the
			// kinds sharing it, the class-of, interface, struct, enum and association-class
			// connector lists, and the operation, accessor, constructor and destructor lists.
			AddPropertyFactory(new NewPropertyFactory(DelphiProperties.REINTRODUCE,
			                                                         "@New",
			                                                         "$editor.boolean",
			                                                         "$property.category.general",
			                                                         "Property.Attribute.Reintroduce.DisplayName",
			                                                         "Property.Attribute.Reintroduce.Description",
															      callResProvider));
			// FINAL is a boolean built over "$Sealed" and is named only by the operation,
			// accessor, constructor and destructor lists; class-level lists use the shared
			// PropertyNames.SEALED instead.
			AddPropertyFactory(new InterfaceAndStructHiddenPropertyFactory(DelphiProperties.FINAL,
			                                                                "$Sealed",
			                                                                "$editor.boolean",
			                                                                "$property.category.general",
			                                                                "Property.Operation.Final.DisplayName",
			                                                                "Property.Operation.Final.Description",
																			callResProvider));
	    }

	    /// <summary>
	    /// Builds one array and registers it for four kinds: classes, class helpers, association
	    /// classes and the association-class link aspect. The same array reference is passed each
	    /// time, so an entry added to it appears for all four. Among the type-level lists, only
	    /// this one and the connector-aspect list carry both ABSTRACT and SEALED.
	    /// </summary>
	    private void AddPropertyInfoForClasses()
		{
			string[] classPropInfo = {
			                         	PropertyNames.ABSTRACT,
			                         	PropertyNames.ALIAS,
			                         	PropertyNames.ATTRIBUTES,
			                         	PropertyNames.CLASS_EXTENDS,
			                         	PropertyNames.CLASS_IMPLEMENTS,
			                         	PropertyNames.CLASS_STEREOTYPE,
			                         	PropertyNames.FILE,
			                         	PropertyNames.NAMESPACE,
			                         	DelphiProperties.REINTRODUCE,
			                         	PropertyNames.PERSISTENT,
			                         	PropertyNames.SEALED,
			                         	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                         	PropertyNames.NAME,
			                         	PropertyNames.BACKGROUND_COLOR,
			                         	PropertyNames.FOREGROUND_COLOR,
			                         	PropertyNames.AUTHOR,
			                         	PropertyNames.SINCE,
			                         	PropertyNames.VERSION,
			                         	PropertyNames.CUSTOM_PROPERTY,
			                         	PropertyNames.CONSTRAINTS,
			                         	PropertyNames.CLASS_GENERIC_PARAMETERS
			                         };
			AddPropertyInfo(classPropInfo,
			                "rc:Class",
			                "delphi");
			AddPropertyInfo(classPropInfo,
			                "rc:ClassHelper",
			                "delphi");
			AddPropertyInfo(classPropInfo,
			                "rc:AssociationClass",
			                "delphi");
			AddPropertyInfo(classPropInfo,
			                "rc:AssociationClassLinkAspect",
			                "delphi");
		}

		/// <summary>
		/// Holds the class list minus ABSTRACT and SEALED and is registered only for "rc:ClassOf".
		/// It still includes CLASS_EXTENDS, CLASS_IMPLEMENTS and REINTRODUCE. Because it is a
		/// separate array, edits to the class list are not carried over here and must be repeated
		/// by hand.
		/// </summary>
		private void AddPropertyInfoClassOf()
		{
			string[] classPropInfo = {
			                         	PropertyNames.ALIAS,
			                         	PropertyNames.ATTRIBUTES,
			                         	PropertyNames.CLASS_EXTENDS,
			                         	PropertyNames.CLASS_IMPLEMENTS,
			                         	PropertyNames.CLASS_STEREOTYPE,
			                         	PropertyNames.FILE,
			                         	PropertyNames.NAMESPACE,
			                         	DelphiProperties.REINTRODUCE,
			                         	PropertyNames.PERSISTENT,
			                         	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                         	PropertyNames.NAME,
			                         	PropertyNames.BACKGROUND_COLOR,
			                         	PropertyNames.FOREGROUND_COLOR,
			                         	PropertyNames.AUTHOR,
			                         	PropertyNames.SINCE,
			                         	PropertyNames.VERSION,
			                         	PropertyNames.CUSTOM_PROPERTY,
			                         	PropertyNames.CONSTRAINTS,
			                         	PropertyNames.CLASS_GENERIC_PARAMETERS
			                         };
			AddPropertyInfo(classPropInfo,
			                "rc:ClassOf",
			                "delphi");
		}

		/// <summary>
		/// Interfaces get INTERFACE_EXTENDS in place of CLASS_EXTENDS and CLASS_IMPLEMENTS, and
		/// AS_CIRCLE, which no other list here carries. ABSTRACT, SEALED and FINAL are absent,
		/// while REINTRODUCE and the generic-parameter entry remain.
		/// </summary>
		private void AddPropertyInfoIntefaces()
		{
			string[] interfacesPropInfo = {
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ATTRIBUTES,
			                               	PropertyNames.CLASS_STEREOTYPE,
			                               	PropertyNames.FILE,
			                               	PropertyNames.INTERFACE_EXTENDS,
			                               	DelphiProperties.REINTRODUCE,
			                               	PropertyNames.NAMESPACE,
			                               	PropertyNames.PERSISTENT,
			                               	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                               	PropertyNames.AS_CIRCLE,
			                               	PropertyNames.NAME,
			                               	PropertyNames.BACKGROUND_COLOR,
			                               	PropertyNames.FOREGROUND_COLOR,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.VERSION,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS,
			                               	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(interfacesPropInfo,
			                "rc:Interface",
			                "delphi");

		}

		private void AddPropertyInfoAttributes()
		{
			string[] attributesPropInfo = {
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ATTRIBUTES,
			                               	PropertyNames.ASSOCIATES,
			                               	PropertyNames.ATTRIBUTE_STEREOTYPE,
			                               	PropertyNames.CONST_RO,
			                               	PropertyNames.INITIAL,
			                               	DelphiProperties.CLASS,
			                               	DelphiProperties.TYPE,
			                               	PropertyNames.VISIBILITY_DELPHI_NET,
			                               	PropertyNames.NAME,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS,
			                               	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(attributesPropInfo,
			                "rc:Attribute",
			                "delphi");
		}

		/// <summary>
		/// The return type goes through RETURN_TYPE and so through the delegate-type factory. On an
		/// operation whose "$issubroutine" value is "True", that row is hidden. FINAL, CLASS and
		/// REINTRODUCE bring in the three boolean factories, alongside ABSTRACT, OVERRIDE and
		/// VIRTUAL from the shared set, plus the input, output, pre- and postcondition entries.
		/// </summary>
		private void AddPropertyInfoOperations()
		{
			string[] operationsPropInfo = {
			                               	PropertyNames.ABSTRACT,
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ATTRIBUTES,
			                               	PropertyNames.ASSOCIATES,
			                               	PropertyNames.INPUT,
			                               	DelphiProperties.REINTRODUCE,
			                               	PropertyNames.OPERATION_STEREOTYPE,
			                               	PropertyNames.OUTPUT,
			                               	PropertyNames.OVERRIDE,
			                               	PropertyNames.PARAMS,
			                               	PropertyNames.POSTCONDITION,
			                               	PropertyNames.PRECONDITION,
			                               	DelphiProperties.RETURN_TYPE,
			                               	DelphiProperties.FINAL,
			                               	PropertyNames.SEMANTICS,
			                               	DelphiProperties.CLASS,
			                               	PropertyNames.TIME,
			                               	PropertyNames.VIRTUAL,
			                               	PropertyNames.VISIBILITY_DELPHI_NET,
			                               	PropertyNames.NAME,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS,
			                               	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(operationsPropInfo,
			                "rc:Operation",
			                "delphi");
		}

		/// <summary>
		/// Accessors are offered the same property names as operations, registered under
		/// "rc:Accessor". The two arrays are separate, so a change to one must be made in the other
		/// to keep accessors and operations alike.
		/// </summary>
		private void AddPropertyInfoAccessors()
		{
			string[] accessorsPropInfo = {
			                               	PropertyNames.ABSTRACT,
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ATTRIBUTES,
			                               	PropertyNames.ASSOCIATES,
			                               	PropertyNames.INPUT,
			                               	DelphiProperties.REINTRODUCE,
			                               	PropertyNames.OPERATION_STEREOTYPE,
			                               	PropertyNames.OUTPUT,
			                               	PropertyNames.OVERRIDE,
			                               	PropertyNames.PARAMS,
			                               	PropertyNames.POSTCONDITION,
			                               	PropertyNames.PRECONDITION,
			                               	DelphiProperties.RETURN_TYPE,
			                               	DelphiProperties.FINAL,
			                               	PropertyNames.SEMANTICS,
			                               	DelphiProperties.CLASS,
			                               	DelphiProperties.REINTRODUCE,
			                               	PropertyNames.TIME,
			                               	PropertyNames.VIRTUAL,
			                               	PropertyNames.VISIBILITY_DELPHI_NET,
			                               	PropertyNames.NAME,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS,
			                               	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(accessorsPropInfo,
			                "rc:Accessor",
			                "delphi");
		}

		/// <summary>
		/// Operators get a reduced set: NAME_RO instead of NAME, the general STEREOTYPE instead of
		/// OPERATION_STEREOTYPE, and none of ABSTRACT, VIRTUAL, OVERRIDE, FINAL, REINTRODUCE,
		/// INPUT, OUTPUT or the conditions. CLASS, PARAMS and RETURN_TYPE remain.
		/// </summary>
		private void AddPropertyInfoOperators()
		{
			string[] operatorsPropInfo = {
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ASSOCIATES,
			                               	PropertyNames.ATTRIBUTES,
			                               	DelphiProperties.CLASS,
			                               	PropertyNames.VISIBILITY_DELPHI_NET,
			                               	PropertyNames.STEREOTYPE,
			                               	PropertyNames.PARAMS,
			                               	DelphiProperties.RETURN_TYPE,
			                               	PropertyNames.NAME_RO,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS,
			                               	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(operatorsPropInfo,
			                "rc:Operator",
			                "delphi");
		}

		/// <summary>
		/// Constructors have no RETURN_TYPE and no CLASS_GENERIC_PARAMETERS, and show their name
		/// through NAME_RO. They keep VIRTUAL, OVERRIDE, ABSTRACT, PARAMS and visibility, plus the
		/// three Delphi booleans REINTRODUCE, CLASS and FINAL.
		/// </summary>
		private void AddPropertyInfoConstructors()
		{
			string[] constructorsPropInfo = {
			                                 	PropertyNames.ALIAS,
			                                 	PropertyNames.ASSOCIATES,
			                                 	PropertyNames.ABSTRACT,
			                                 	PropertyNames.ATTRIBUTES,
			                                 	PropertyNames.INPUT,
			                                 	PropertyNames.STEREOTYPE,
			                                 	PropertyNames.OUTPUT,
			                                 	PropertyNames.PARAMS,
			                                 	PropertyNames.POSTCONDITION,
			                                 	PropertyNames.PRECONDITION,
			                                 	PropertyNames.SEMANTICS,
			                                 	PropertyNames.VISIBILITY_DELPHI_NET,
			                                 	PropertyNames.AUTHOR,
			                                 	PropertyNames.SINCE,
			                                 	PropertyNames.NAME_RO,
			                                 	PropertyNames.VIRTUAL,
			                                 	PropertyNames.OVERRIDE,
			                                 	DelphiProperties.REINTRODUCE,
			                                 	DelphiProperties.CLASS,
			                                 	DelphiProperties.FINAL,
			                                 	PropertyNames.CUSTOM_PROPERTY,
			                                 	PropertyNames.CONSTRAINTS
			                                 };
			AddPropertyInfo(constructorsPropInfo,
			                "rc:Constructor",
			                "delphi");
		}

		/// <summary>
		/// Destructors take the constructor list minus PARAMS and VISIBILITY_DELPHI_NET, which
		/// gives 20 entries against the constructors' 22; the remaining entries are the same.
		/// </summary>
		private void AddPropertyInfoDestructors()
		{
			string[] destructorsPropInfo = {
			                                 	PropertyNames.ALIAS,
			                                 	PropertyNames.ASSOCIATES,
			                                 	PropertyNames.ABSTRACT,
			                                 	PropertyNames.ATTRIBUTES,
			                                 	PropertyNames.INPUT,
			                                 	PropertyNames.STEREOTYPE,
			                                 	PropertyNames.OUTPUT,
			                                 	PropertyNames.POSTCONDITION,
			                                 	PropertyNames.PRECONDITION,
			                                 	PropertyNames.SEMANTICS,
			                                 	PropertyNames.AUTHOR,
			                                 	PropertyNames.SINCE,
			                                 	PropertyNames.NAME_RO,
			                                 	PropertyNames.VIRTUAL,
			                                 	PropertyNames.OVERRIDE,
			                                 	DelphiProperties.REINTRODUCE,
			                                 	DelphiProperties.FINAL,
			                                 	DelphiProperties.CLASS,
			                                 	PropertyNames.CUSTOM_PROPERTY,
			                                 	PropertyNames.CONSTRAINTS
			                                 };
			AddPropertyInfo(destructorsPropInfo,
			                "rc:Destructor",
			                "delphi");
		}

		/// <summary>
		/// Properties combine member entries with GETTER and SETTER, which appear in no other list,
		/// and take their type from DelphiProperties.TYPE like attributes. PARAMS and CLASS are
		/// included, and there is no RETURN_TYPE.
		/// </summary>
		private void AddPropertyInfoProperties()
		{
			string[] propertiesPropInfo = {
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ASSOCIATES,
			                               	PropertyNames.ATTRIBUTES,
			                               	PropertyNames.GETTER,
			                               	PropertyNames.OUTPUT,
			                               	PropertyNames.POSTCONDITION,
			                               	PropertyNames.PRECONDITION,
			                               	PropertyNames.PARAMS,
			                               	PropertyNames.STEREOTYPE,
			                               	PropertyNames.SEMANTICS,
			                               	PropertyNames.SETTER,
			                               	DelphiProperties.CLASS,
			                               	DelphiProperties.TYPE,
			                               	PropertyNames.VISIBILITY_DELPHI_NET,
			                               	PropertyNames.NAME,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS,
			                               	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(propertiesPropInfo,
			                "rc:Property",
			                "delphi");
		}


		/// <summary>
		/// Enum values carry INITIAL_ENUM_VALUE rather than INITIAL, plus naming, stereotype,
		/// author, since, custom and constraint entries. No type, visibility or Delphi-specific key
		/// is listed.
		/// </summary>
		private void AddPropertyInfoEnumValues()
		{
			string[] enumValuesPropInfo = {
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.ATTRIBUTES,
			                               	PropertyNames.STEREOTYPE,
			                               	PropertyNames.INITIAL_ENUM_VALUE,
			                               	PropertyNames.NAME,
			                               	PropertyNames.AUTHOR,
			                               	PropertyNames.SINCE,
			                               	PropertyNames.CUSTOM_PROPERTY,
			                               	PropertyNames.CONSTRAINTS
			                               };
			AddPropertyInfo(enumValuesPropInfo,
			                "rc:EnumValue",
			                "delphi");

		}

		/// <summary>
		/// The project kind is keyed as plain "Project", without the "rc:" prefix that every other
		/// kind here uses. It offers only its path, read-only name and custom properties.
		/// </summary>
		private void AddPropertyInfoProject()
		{
			string[] projectPropInfo = {
			                            	PropertyNames.PATH,
											PropertyNames.NAME_RO,
			                            	PropertyNames.CUSTOM_PROPERTY
			                            };
			AddPropertyInfo(projectPropInfo,
			                "Project",
			                "delphi");
		}

		/// <summary>
		/// Namespaces carry NAMESPACE_FOLDER and DIAGRAM_STEREOTYPE, which no other list here
		/// includes, together with their own NAMESPACE entry, alias, name and colours.
		/// </summary>
		private void AddPropertyInfoNamespaces()
		{
			string[] namespacesPropInfo = {
			                               	PropertyNames.ALIAS,
			                               	PropertyNames.NAMESPACE,
			                               	PropertyNames.DIAGRAM_STEREOTYPE,
			                               	PropertyNames.NAME,
			                               	PropertyNames.NAMESPACE_FOLDER,
			                               	PropertyNames.BACKGROUND_COLOR,
			                               	PropertyNames.FOREGROUND_COLOR,
			                               	PropertyNames.CUSTOM_PROPERTY
			                               };
			AddPropertyInfo(namespacesPropInfo,
			                "rc:Namespace",
			                "delphi");
		}

		/// <summary>
		/// One array is shared by generalization and implementation links. It is the only link list
		/// without CUSTOM_PROPERTY, and the only one apart from associations that carries
		/// CLASS_GENERIC_PARAMETERS.
		/// </summary>
		private void AddPropertyInfoGeneralization()
		{

			string[] generalizationPropInfo = {
			                                  	PropertyNames.NAME_RO,
			                                  	PropertyNames.CLIENT,
			                                  	PropertyNames.SUPPLIER,
			                                  	PropertyNames.CLASS_GENERIC_PARAMETERS
			                                 };
			AddPropertyInfo(generalizationPropInfo,
			                "rc:sc:GeneralizationLink",
			                "delphi");
			AddPropertyInfo(generalizationPropInfo,
			                "rc:sc:ImplementationLink",
			                "delphi");
		}

		/// <summary>
		/// Registered twice, for the "rc:design:" and "rc:sc:" dependency link kinds, so both show
		/// the same client and supplier roles, label and link stereotype.
		/// </summary>
		private void AddPropertyInfoDependency()
		{
			string[] dependencyPropInfo = {
			                               	PropertyNames.NAME_RO,
			                               	PropertyNames.CLIENT,
			                               	PropertyNames.SUPPLIER,
			                               	PropertyNames.SUPPLIER_ROLE,
			                               	PropertyNames.CLIENT_ROLE,
			                               	PropertyNames.LABEL,
			                               	PropertyNames.LINK_STEREOTYPE,
			                               	PropertyNames.CUSTOM_PROPERTY
			                              };
			AddPropertyInfo(dependencyPropInfo,
			                "rc:design:DependencyLink",
			                "delphi");
			AddPropertyInfo(dependencyPropInfo,
			                "rc:sc:DependencyLink",
			                "delphi");
		}

		/// <summary>
		/// Association links get cardinality and qualifier entries for both ends, plus LINK_TYPE,
		/// DIRECTED and ASSOCIATED_CLASS; none of these appears in any other list here. The role,
		/// label and stereotype entries match the dependency list.
		/// </summary>
		private void AddPropertyInfoAssociations()
		{
			string[] associationPropInfo = {
			                                	PropertyNames.NAME_RO,
			                                	PropertyNames.CLIENT,
			                                	PropertyNames.SUPPLIER,
			                                	PropertyNames.LABEL,
			                                	PropertyNames.CLIENT_CARDINALITY,
			                                	PropertyNames.CLIENT_QUALIFIER,
			                                	PropertyNames.CLIENT_ROLE,
			                                	PropertyNames.SUPPLIER_CARDINALITY,
			                                	PropertyNames.SUPPLIER_QUALIFIER,
			                                	PropertyNames.SUPPLIER_ROLE,
			                                	PropertyNames.LINK_TYPE,
			                                	PropertyNames.DIRECTED,
			                                	PropertyNames.ASSOCIATED_CLASS,
			                                	PropertyNames.LINK_STEREOTYPE,
			                                	PropertyNames.CUSTOM_PROPERTY,
			                                	PropertyNames.CLASS_GENERIC_PARAMETERS
			                               };
			AddPropertyInfo(associationPropInfo,
			                "rc:sc:AssociationLink",
			                "delphi");
		}

		/// <summary>
		/// The connector aspect of an association class uses the class list without ATTRIBUTES and
		/// CLASS_GENERIC_PARAMETERS (19 entries against 21). The association class itself and its
		/// link aspect receive the full class list in AddPropertyInfoForClasses.
		/// </summary>
		private void AddPropertyInfoAssociationClass()
		{
			string[] associationClassAspectPropInfo = {
			                                          	PropertyNames.ABSTRACT,
			                                          	PropertyNames.ALIAS,
			                                          	PropertyNames.CLASS_EXTENDS,
			                                          	PropertyNames.CLASS_IMPLEMENTS,
			                                          	PropertyNames.CLASS_STEREOTYPE,
			                                          	PropertyNames.FILE,
			                                          	PropertyNames.NAMESPACE,
			                                          	DelphiProperties.REINTRODUCE,
			                                          	PropertyNames.PERSISTENT,
			                                          	PropertyNames.SEALED,
			                                          	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                                          	PropertyNames.NAME,
			                                          	PropertyNames.BACKGROUND_COLOR,
			                                          	PropertyNames.FOREGROUND_COLOR,
			                                          	PropertyNames.AUTHOR,
			                                          	PropertyNames.SINCE,
			                                          	PropertyNames.VERSION,
			                                          	PropertyNames.CUSTOM_PROPERTY,
			                                          	PropertyNames.CONSTRAINTS
			                                          };
			AddPropertyInfo(associationClassAspectPropInfo,
			                "rc:sc:AssociationClassConnectorAspect",
			                "delphi");
		}	

		/// <summary>
		/// Delegates carry the signature entries PARAMS and RETURN_TYPE. The latter is built by the
		/// factory registered for that key, so the return-type row hides when the delegate's
		/// "$issubroutine" value is "True". They use CLASS_STEREOTYPE_SIMPLE and have no
		/// REINTRODUCE, CLASS_EXTENDS or CLASS_IMPLEMENTS.
		/// </summary>
		private void AddPropertyInfoDelegate()
		{
			string[] classPropInfo = {
			                         	PropertyNames.ALIAS,
			                         	PropertyNames.ATTRIBUTES,
			                         	PropertyNames.FILE,
			                         	PropertyNames.NAMESPACE,
			                         	PropertyNames.PARAMS,
			                         	DelphiProperties.RETURN_TYPE,
			                         	PropertyNames.CLASS_STEREOTYPE_SIMPLE,
			                         	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                         	PropertyNames.NAME,
			                         	PropertyNames.BACKGROUND_COLOR,
			                         	PropertyNames.FOREGROUND_COLOR,
			                         	PropertyNames.AUTHOR,
			                         	PropertyNames.SINCE,
			                         	PropertyNames.VERSION,
			                         	PropertyNames.CUSTOM_PROPERTY,
			                         	PropertyNames.CONSTRAINTS,
										PropertyNames.CLASS_GENERIC_PARAMETERS
			                         };

			AddPropertyInfo(classPropInfo,
			                "rc:Delegate",
			                "delphi");
		}

		/// <summary>
		/// Structs list CLASS_IMPLEMENTS but no CLASS_EXTENDS, ABSTRACT, SEALED or PERSISTENT
		/// entry; REINTRODUCE and the generic-parameter entry are kept.
		/// </summary>
		private void AddPropertyInfoStruct()
		{
			string[] structPropInfo = {
			                              	PropertyNames.ALIAS,
			                              	PropertyNames.ATTRIBUTES,
			                              	PropertyNames.CLASS_IMPLEMENTS,
			                              	PropertyNames.FILE,
			                              	PropertyNames.NAMESPACE,
			                              	PropertyNames.CLASS_STEREOTYPE,
			                              	DelphiProperties.REINTRODUCE,
			                              	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                              	PropertyNames.NAME,
											PropertyNames.BACKGROUND_COLOR,
											PropertyNames.FOREGROUND_COLOR,
											PropertyNames.AUTHOR,
											PropertyNames.SINCE,
											PropertyNames.VERSION,
			                              	PropertyNames.CUSTOM_PROPERTY,
			                              	PropertyNames.CONSTRAINTS,
			                              	PropertyNames.CLASS_GENERIC_PARAMETERS
			                              };
			AddPropertyInfo(structPropInfo,
			                "rc:Struct",
			                "delphi");
		}

		/// <summary>
		/// Enums use CLASS_STEREOTYPE_SIMPLE and keep REINTRODUCE. Apart from the connector-aspect
		/// list, this is the only type-level list without CLASS_GENERIC_PARAMETERS.
		/// </summary>
		private void AddPropertyInfoEnum()
		{
			string[] enumPropInfo = {
			                        	PropertyNames.ALIAS,
			                        	PropertyNames.ATTRIBUTES,
			                        	PropertyNames.FILE,
			                        	PropertyNames.NAMESPACE,
			                        	DelphiProperties.REINTRODUCE,
			                        	PropertyNames.CLASS_STEREOTYPE_SIMPLE,
			                        	PropertyNames.VISIBILITY_DELPHI_NET_RO,
			                        	PropertyNames.NAME,
			                        	PropertyNames.BACKGROUND_COLOR,
			                        	PropertyNames.FOREGROUND_COLOR,
			                        	PropertyNames.AUTHOR,
			                        	PropertyNames.SINCE,
			                        	PropertyNames.VERSION,
			                        	PropertyNames.CUSTOM_PROPERTY,
			                        	PropertyNames.CONSTRAINTS
			                        };
			AddPropertyInfo(enumPropInfo,
			                "rc:Enum",
			                "delphi");
		}

		/// <summary>
		/// Modules get the smallest type-level list, five entries: file, namespace, read-only name
		/// and the two colours.
		/// </summary>
		private void AddPropertyModule()
		{
			string[] modulesPropInfo = {
			                           	PropertyNames.FILE,
			                           	PropertyNames.NAMESPACE,
			                           	PropertyNames.NAME_RO,
										PropertyNames.BACKGROUND_COLOR,
										PropertyNames.FOREGROUND_COLOR
			                           };
			AddPropertyInfo(modulesPropInfo,
			                "rc:Module",
			                "delphi");
			
		}
	}
}

/*
 * Registers, under one group, the inspector property editors, the property factories and the
 * per-element property lists for a UML diagram module. The constructor hands the group name to
 * PropertyExtensionProvider and then runs eight private setup methods in a fixed order: editors,
 * then factories, then six methods that bind lists of property identifiers to element type names.
 * Each factory ties a property identifier such as "$property.common.name" to a key on the model
 * element, an optional editor, a category and two resource keys for its display text. All of these
 * factories share one resource provider. The later lists name factories by repeating the factory's
 * first string argument verbatim.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties
{
 /// <summary>
 /// Declares no fields of its own. Everything it contributes is handed to the base class through
 /// the inherited AddPropertyEditor, AddPropertyFactory and AddPropertyInfo calls made during
 /// construction.
 /// </summary>
 public class CommonPropertyProvider : PropertyExtensionProvider
 {

  /// <summary>
  /// The group string goes straight to the base constructor. Every setup method below therefore
  /// runs only after the base class has received it.
  /// </summary>
  public CommonPropertyProvider(string group): base(group)
  {
   // Editors and factories are registered before any property-info method runs, and the info lists
   // refer to factories by identifier string. When adding an identifier to a list, register a
   // factory with exactly that first argument in SetupPropertyFactories.
   SetupPropertyEditors();
   SetupPropertyFactories();
   SetupPropertyInfo();
   // The info methods run in this call order (communication, structural, dependency, note, link),
   // which is not the order in which they are declared below.
   SetupPropertyInfoLinkCommunication();
   SetupPropertyInfoLinkStructural();
   SetupPropertyInfoLinkDependency();
   SetupPropertyInfoNote();
   SetupPropertyInfoLink();
  }

  /// <summary>
  /// Adds one instance of each editor class. Each constructor here takes no arguments, so whatever
  /// identifier or settings an editor carries comes from its own class.
  /// </summary>
  private void SetupPropertyEditors()
  {
   AddPropertyEditor(
    new DiagramStereotypeEditor());
   AddPropertyEditor(
    new LinkTypeEditor());
   AddPropertyEditor(
   new LinkStereotypeEditor());
   AddPropertyEditor(
   new ObjectStereotypeEditor());
   AddPropertyEditor(
   new ObjectPersistenceEditor());
   AddPropertyEditor(
   new StereotypeEditor());
   AddPropertyEditor(
   new VisibilityEditor());
   AddPropertyEditor(
   new CardinalityEditor());
   AddPropertyEditor(
    new MultiplicityEditor());
   AddPropertyEditor(
   new ParameterDirectionEditor());
   AddPropertyEditor(
   new ConstraintLanguageEditor());
   AddPropertyEditor(
   new AggregationKindEditor());
   AddPropertyEditor(
   new ClientNavigableEditor());
   AddPropertyEditor(
    new SupplierNavigableEditor());
   AddPropertyEditor(
   new NamespaceFolderEditor());
   AddPropertyEditor(
   new FileChooserEditor());
   AddPropertyEditor(
   new FolderChooserEditor());
   AddPropertyEditor(new FolderChooserEditor());
   AddPropertyEditor(new DescriptionPropertyEditor());


  }

  /// <summary>
  /// Most calls below share one argument shape. In order: the property identifier, the element key,
  /// an editor identifier or null, an optional PropertyAttributes value, the category, the
  /// display-name resource key, the description resource key and rp. Overloads that drop the editor
  /// slot take six arguments, as in the name and alias factories. The condition-constraint,
  /// custom-editor and argument-free factories use their own shapes.
  /// </summary>
  private void SetupPropertyFactories()
  {
   // Fetched once and passed to every factory that takes a provider, so all display-name and
   // description resource keys in this method are looked up through the same provider object.
   Elrevia.Together.OpenAPI3.Resources.IResProvider rp =
    Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider();
   // The three condition-constraint factories differ only in identifier, resource keys and final
   // argument. That argument is "precondition", "postcondition", or null for the owned rule.
   AddPropertyFactory(
    new ConditionConstraintPropertyFactory(
    "$property.common.precondition",
    "Property.Common.Precondition.DisplayName",
    "Property.Common.Precondition.Description",
    rp,
    "precondition"));
   AddPropertyFactory(
    new ConditionConstraintPropertyFactory(
    "$property.common.postcondition",
    "Property.Common.Postcondition.DisplayName",
    "Property.Common.Postcondition.Description",
    rp,
    "postcondition")
    );

   AddPropertyFactory(
    new ConditionConstraintPropertyFactory(
    "$property.common.ownedrule",
    "Property.Common.OwnedRule.DisplayName",
    "Property.Common.OwnedRule.Description",
    rp,
    null));

   // Each language factory pairs with the constraint factory above that has the same final
   // argument (precondition, postcondition, or null). All three read the "@language" key and use
   // the same OCL language editor in the constraints category.
   AddPropertyFactory(
    new ConditionConstraintLanguagePropertyFactory(
    "$property.common.precondition.language",
    "@language",
    "$iproperty.common.editor.ocl.language",
    "$property.category.constraints",
    "Property.Common.PreconditionLanguage.DisplayName",
    "Property.Common.PreconditionLanguage.Description",
    rp,
    "precondition")
    );

   AddPropertyFactory(
    new ConditionConstraintLanguagePropertyFactory(
    "$property.common.postcondition.language",
    "@language",
    "$iproperty.common.editor.ocl.language",
    "$property.category.constraints",
    "Property.Common.PostconditionLanguage.DisplayName",
    "Property.Common.PostconditionLanguage.Description",
    rp,
    "postcondition")
    );

   AddPropertyFactory(
    new ConditionConstraintLanguagePropertyFactory(
    "$property.common.ownedrule.language",
    "@language",
    "$iproperty.common.editor.ocl.language",
    "$property.category.constraints",
    "Property.Common.OwnedRuleLanguage.DisplayName",
    "Property.Common.OwnedRuleLanguage.Description",
    rp,
    null)
    );
   // Name is registered twice over the key "$name". This editable entry uses the six-argument
   // overload with no editor slot. The name_ro entry below passes a null editor plus
   // PropertyAttributes.ReadOnly and reuses the same display and description resource keys.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.name",
    "$name",
    "$property.category.general",
    "Property.Common.Name.DisplayName",
    "Property.Common.Name.Description",
    rp));
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.name_ro",
    "$name",
    null,
    PropertyAttributes.ReadOnly,
    "$property.category.general",
    "Property.Common.Name.DisplayName",
    "Property.Common.Name.Description",
    rp));
   // CustomPropertyFactory and ConstraintPropertyFactory take no arguments, so their identifiers
   // and keys are set inside their own classes, not here.
   AddPropertyFactory(
    new CustomPropertyFactory());
   AddPropertyFactory(
    new ConstraintPropertyFactory());
   // Foreground and background colours use different factory classes but the same argument shape,
   // the same "$editor.color" editor and the design category. Their element keys,
   // "foreground_color" and "background_color", carry no "$" or "@" prefix.
   AddPropertyFactory(
    new ColorPropertyFactory(
    "$property.common.foregroundcolor",
    "foreground_color",
    "$editor.color",
    "$property.category.design",
    "Property.Common.ForegroundColor.DisplayName",
    "Property.Common.ForegroundColor.Description",
    rp));
   AddPropertyFactory(
    new BGColorPropertyFactory("$property.common.backgroundcolor",
    "background_color",
    "$editor.color",
    "$property.category.design",
    "Property.Common.BackgroundColor.DisplayName",
    "Property.Common.BackgroundColor.Description",
    rp));
   // Author, version and since all sit in the comments category with a null editor. Only author
   // uses MultiValuePropertyFactory; version and since use the single-value PropertyFactory.
   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.author",
    "@author",
    null,
    "$property.category.comments",
    "Property.Common.Author.DisplayName",
    "Property.Common.Author.Description",
    rp));
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.version",
    "@Version",
    null,
    "$property.category.comments",
    "Property.Common.Version.DisplayName",
    "Property.Common.Version.Description",
    rp));
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.since",
    "@Since",
    null,
    "$property.category.comments",
    "Property.Common.Since.DisplayName",
    "Property.Common.Since.Description",
    rp));
   // Note text (textarea editor) and the text-only flag (boolean editor) are the two note-specific
   // factories. Both appear in the list built by SetupPropertyInfoNote.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.note.text",
    "$note_text",
    "$editor.textarea",
    "$property.category.general",
    "Property.Note.Text.DisplayName",
    "Property.Note.Text.Description",
    rp));
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.note.textonly",
    "text_only",
    "$editor.boolean",
    "$property.category.general",
    "Property.Note.TextOnly.DisplayName",
    "Property.Note.TextOnly.Description",
    rp));

   // The alias key is the bare string "Alias", without the "$" or "@" prefix that most
   // neighbouring keys carry.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.alias",
    "Alias",
    "$property.category.general",
    "Property.Common.Alias.DisplayName",
    "Property.Common.Alias.Description",
    rp));

   // Namespace and package are two read-only identifiers over the same "$Namespace" key. Each has
   // its own display and description resource keys.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.namespace",
    "$Namespace",
    null,
    PropertyAttributes.ReadOnly,
    "$property.category.general",
    "Property.Common.Namespace.DisplayName",
    "Property.Common.Namespace.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.diagram_stereotype",
    "@stereotype",
    "$editor.diagram_stereotype",
    "$property.category.general",
    "Property.Common.DiagramStereotype.DisplayName",
    "Property.Common.DiagramStereotype.Description",
    rp));

   // Same key, null editor and ReadOnly attribute as the namespace factory above, so the two
   // identifiers show one value under different labels.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.package",
    "$Namespace",
    null,
    PropertyAttributes.ReadOnly,
    "$property.category.general",
    "Property.Common.Package.DisplayName",
    "Property.Common.Package.Description",
    rp));

   // Client and supplier are both read-only. Both appear in every property list built below except
   // the note list.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client",
    "$Client",
    null,
    PropertyAttributes.ReadOnly,
    "$property.category.general",
    "Property.Link.Client.DisplayName",
    "Property.Link.Client.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier",
    "$Supplier",
    null,
    PropertyAttributes.ReadOnly,
    "$property.category.general",
    "Property.Link.Supplier.DisplayName",
    "Property.Link.Supplier.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.label",
    "@label",
    "$property.category.general",
    "Property.Link.Label.DisplayName",
    "Property.Link.Label.Description",
    rp));

   // The client and supplier ends are built as mirrored sets that differ in identifier, key,
   // category and resource keys. client_cardinality and client_multiplicity both read
   // "@clientCardinality" with the multiplicity editor. The supplier pair does the same with
   // "@supplierCardinality".
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_cardinality",
    "@clientCardinality",
    "$property.editor.common.multiplicity",
    "$property.category.client",
    "Property.Link.CCardinality.DisplayName",
    "Property.Link.CCardinality.Description",
    rp));

   // Qualifiers are multi-valued, and this overload passes no editor slot, unlike the cardinality
   // factory above.
   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.client_qualifier",
    "@$clientQualifier",
    "$property.category.client",
    "Property.Link.CQualifier.DisplayName",
    "Property.Link.CQualifier.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_role",
    "@clientRole",
    "$property.category.client",
    "Property.Link.CRole.DisplayName",
    "Property.Link.CRole.Description",
    rp));

   // The supplier block mirrors the client block starting at the client cardinality factory,
   // swapping the client keys and category for supplier ones.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_cardinality",
    "@supplierCardinality",
    "$property.editor.common.multiplicity",
    "$property.category.supplier",
    "Property.Link.SCardinality.DisplayName",
    "Property.Link.SCardinality.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.supplier_qualifier",
    "@$supplierQualifier",
    "$property.category.supplier",
    "Property.Link.SQualifier.DisplayName",
    "Property.Link.SQualifier.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_role",
    "@supplierRole",
    "$property.category.supplier",
    "Property.Link.SRole.DisplayName",
    "Property.Link.SRole.Description",
    rp));

   // Associated class and link type each have a dedicated editor identifier. The directed flag
   // uses the shared boolean editor.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.associated_class",
    "@associationAsClass",
    "$editor.class.chooser",
    "$property.category.general",
    "Property.Link.Associated.DisplayName",
    "Property.Link.Associated.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.link_type",
    "@link",
    "$editor.link_type",
    "$property.category.general",
    "Property.Link.Type.DisplayName",
    "Property.Link.Type.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.directed",
    "@directed",
    "$editor.boolean",
    "$property.category.general",
    "Property.Link.Directed.DisplayName",
    "Property.Link.Directed.Description",
    rp));

   // Four factories read "@stereotype": diagram_stereotype, this one, link_stereotype and
   // attribute_stereotype. They differ in factory class and editor. This one uses the six-argument
   // multi-value overload with no editor slot.
   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.stereotype",
    "@stereotype",
    "$property.category.general",
    "Property.Common.Stereotype.DisplayName",
    "Property.Common.Stereotype.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.explanation",
    "$explanation",
    "$editor.textarea",
    "$property.category.general",
    "Property.Common.Explanation.DisplayName",
    "Property.Common.Explanation.Description",
    rp));

   // The only factory of LinkStereotypePropertyFactory; it pairs with the
   // "$editor.link_stereotype" identifier and is the stereotype entry used in the dependency and
   // association link lists.
   AddPropertyFactory(
    new LinkStereotypePropertyFactory(
    "$property.common.link_stereotype",
    "@stereotype",
    "$editor.link_stereotype",
    "$property.category.general",
    "Property.Link.Stereotype.DisplayName",
    "Property.Link.Stereotype.Description",
    rp));

   // Send time, receive time and constraint all use the six-argument overload with no editor and
   // sit in the general category.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.send_time",
    "$send_time",
    "$property.category.general",
    "Property.Link.SendTime.DisplayName",
    "Property.Link.SendTime.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.receive_time",
    "$receive_time",
    "$property.category.general",
    "Property.Link.ReceiveTime.DisplayName",
    "Property.Link.ReceiveTime.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.constraint",
    "$constraint",
    "$property.category.general",
    "Property.Link.Constraint.DisplayName",
    "Property.Link.Constraint.Description",
    rp));

   // Visibility here, and the client and supplier visibility factories further down, all use the
   // same "$property.editor.common.visibility" editor.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.visibility",
    "@visibility",
    "$property.editor.common.visibility",
    "$property.category.general",
    "Property.Visibility.DisplayName",
    "Property.Visibility.Description",
    rp));

   // The qualified name is read-only, with a null editor, over the "$qualified_name" key.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.qname",
    "$qualified_name",
    null,
    PropertyAttributes.ReadOnly,
    "$property.category.general",
    "Property.QName.DisplayName",
    "Property.QName.Description",
    rp));

   // Multiplicity and cardinality read separate keys, "@multiplicity" and "@cardinality", each
   // with its own editor identifier.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.multiplicity",
    "@multiplicity",
    "$property.editor.common.multiplicity",
    "$property.category.general",
    "Property.Multiplicity.DisplayName",
    "Property.Multiplicity.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.cardinality",
    "@cardinality",
    "$property.editor.common.cardinality",
    "$property.category.general",
    "Property.Cardinality.DisplayName",
    "Property.Cardinality.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.role",
    "@role",
    "$property.category.general",
    "Property.Role.DisplayName",
    "Property.Role.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.qualifier",
    "@qualifier",
    "$property.category.general",
    "Property.Qualifier.DisplayName",
    "Property.Qualifier.Description",
    rp));


   // type and type2 both use CustomEditorPropertyFactory with ClassifierEditor and share display
   // and description keys. They differ only in the element key, "$elementType" versus
   // "$shortType". This factory takes an editor type instead of a category or editor identifier.
   AddPropertyFactory(
    new CustomEditorPropertyFactory(
    "$property.common.type",
    "$elementType",
    "Property.Type.DisplayName",
    "Property.Type.Description",
    rp,
    typeof(ClassifierEditor)));

   AddPropertyFactory(
    new CustomEditorPropertyFactory(
    "$property.common.type2",
    "$shortType",
    "Property.Type.DisplayName",
    "Property.Type.Description",
    rp,
    typeof(ClassifierEditor)));

   // The attribute stereotype uses the "$property.common.stereotype_editor" identifier, which
   // follows the naming pattern of the other property identifiers rather than the "$editor." one.
   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.attribute_stereotype",
    "@stereotype",
    "$property.common.stereotype_editor",
    "$property.category.general",
    "Property.Stereotype.DisplayName",
    "Property.Stereotype.Description",
    rp));

   // Reads the same "@language" key with the same editor as the three condition-language
   // factories, but is placed in the general category instead of constraints.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.constraint_language",
    "@language",
    "$iproperty.common.editor.ocl.language",
    "$property.category.general",
    "Property.Common.ConstraintLanguage.DisplayName",
    "Property.Common.ConstraintLanguage.Description",
    rp));

   // This factory and client_multiplicity below reuse the cardinality keys, so editing either
   // identifier for a link end changes the same stored value as the matching cardinality
   // identifier.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_multiplicity",
    "@supplierCardinality",
    "$property.editor.common.multiplicity",
    "$property.category.supplier",
    "Property.Link.SMultiplicity.DisplayName",
    "Property.Link.SMultiplicity.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_multiplicity",
    "@clientCardinality",
    "$property.editor.common.multiplicity",
    "$property.category.client",
    "Property.Link.CMultiplicity.DisplayName",
    "Property.Link.CMultiplicity.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_visibility",
    "@supplierVisibility",
    "$property.editor.common.visibility",
    "$property.category.supplier",
    "Property.Link.SVisibility.DisplayName",
    "Property.Link.SVisibility.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_visibility",
    "@clientVisibility",
    "$property.editor.common.visibility",
    "$property.category.client",
    "Property.Link.CVisibility.DisplayName",
    "Property.Link.CVisibility.Description",
    rp));

   // Ordered and unique flags for both ends use the boolean editor, one factory per end, in that
   // end's category.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_ordered",
    "@clientIsOrdered",
    "$editor.boolean",
    "$property.category.client",
    "Property.Link.COrdered.DisplayName",
    "Property.Link.COrdered.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_ordered",
    "@supplierIsOrdered",
    "$editor.boolean",
    "$property.category.supplier",
    "Property.Link.SOrdered.DisplayName",
    "Property.Link.SOrdered.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_unique",
    "@clientIsUnique",
    "$editor.boolean",
    "$property.category.client",
    "Property.Link.CUnique.DisplayName",
    "Property.Link.CUnique.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_unique",
    "@supplierIsUnique",
    "$editor.boolean",
    "$property.category.supplier",
    "Property.Link.SUnique.DisplayName",
    "Property.Link.SUnique.Description",
    rp));

   // Description gets its own editor identifier and its own description category. It is the only
   // factory here in that category.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.description",
    "$description",
    "$property.editor.common.description_editor",
    "$property.category.description",
    "Property.Description.DisplayName",
    "Property.Description.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.aggregation_kind",
    "@aggregationKind",
    "$property.editor.common.aggregation_kind",
    "$property.category.general",
    "Property.AggregationKind.DisplayName",
    "Property.AggregationKind.Description",
    rp));

   // Client and supplier navigability each have a dedicated editor identifier, unlike the shared
   // boolean and visibility editors used for other end properties.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_navigable",
    "@clientNavigability",
    "$property.editor.common.client_navigability",
    "$property.category.client",
    "Property.Link.CNavigable.DisplayName",
    "Property.Link.CNavigable.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_navigable",
    "@supplierNavigability",
    "$property.editor.common.supplier_navigability",
    "$property.category.supplier",
    "Property.Link.SNavigable.DisplayName",
    "Property.Link.SNavigable.Description",
    rp));

   // For each end, derived-union and derived are boolean flags, while redefines and subsets are
   // multi-valued with no editor slot.
   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_union",
    "@clientIsDerivedUnion",
    "$editor.boolean",
    "$property.category.client",
    "Property.Link.CUnion.DisplayName",
    "Property.Link.CUnion.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.client_derived",
    "@clientIsDerived",
    "$editor.boolean",
    "$property.category.client",
    "Property.Link.CDerived.DisplayName",
    "Property.Link.CDerived.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.client_redefines",
    "@clientRedefines",
    "$property.category.client",
    "Property.Link.CRedefines.DisplayName",
    "Property.Link.CRedefines.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.client_subsets",
    "@clientSubsets",
    "$property.category.client",
    "Property.Link.CSubsets.DisplayName",
    "Property.Link.CSubsets.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_union",
    "@supplierIsDerivedUnion",
    "$editor.boolean",
    "$property.category.supplier",
    "Property.Link.SUnion.DisplayName",
    "Property.Link.SUnion.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
    "$property.common.supplier_derived",
    "@supplierIsDerived",
    "$editor.boolean",
    "$property.category.supplier",
    "Property.Link.SDerived.DisplayName",
    "Property.Link.SDerived.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.supplier_redefines",
    "@supplierRedefines",
    "$property.category.supplier",
    "Property.Link.SRedefines.DisplayName",
    "Property.Link.SRedefines.Description",
    rp));

   AddPropertyFactory(
    new Elrevia.Together.InternalAPI.Inspector.MultiValuePropertyFactory(
    "$property.common.supplier_subsets",
    "@supplierSubsets",
    "$property.category.supplier",
    "Property.Link.SSubsets.DisplayName",
    "Property.Link.SSubsets.Description",
    rp));

   // Binds namespace_folder by type to NamespaceFolderEditor, the same editor class that
   // SetupPropertyEditors registers as an instance.
   AddPropertyFactory(
    new CustomEditorPropertyFactory(
    "$property.common.namespace_folder",
    "$namespaceFolder",
    "Property.NamespaceFolder.DisplayName",
    "Property.NamespaceFolder.Description",
    rp,
    typeof(NamespaceFolderEditor)));

  }

  /// <summary>
  /// Gives three element types the same four-entry list of name, client, supplier and custom
  /// property. These are the only two-argument AddPropertyInfo calls besides the note one.
  /// </summary>
  private void SetupPropertyInfo()
  {
   string[] propertyLabels = new string[]{
                                          "$property.common.name",
                                          "$property.common.client",
                                          "$property.common.supplier",
                                          "$property.common.custom_property"
                                         };
   // The same array instance is passed to all three calls; no copy is made here.
   AddPropertyInfo(propertyLabels, 
    "KernelAssociation20");
   AddPropertyInfo(propertyLabels, 
    "Generalization20");
   AddPropertyInfo(propertyLabels,
    "Dependency20");
  }

  /// <summary>
  /// Generalization and implementation links in the design group get the read-only name_ro entry
  /// instead of the editable name, and no custom property.
  /// </summary>
  private void SetupPropertyInfoLinkCommunication()
  {
   string[] propertyLabels = new string[]{
                                          "$property.common.name_ro",
                                          "$property.common.client",
                                          "$property.common.supplier"
                                         };
   // The third argument "design" is passed on every AddPropertyInfo call whose element type starts
   // with "rc:design:", and also for "Note Link".
   AddPropertyInfo(propertyLabels,
    "rc:design:GeneralizationLink", "design");
   AddPropertyInfo(propertyLabels,
    "rc:design:ImplementationLink", "design");
  }

  /// <summary>
  /// The note list mixes note-specific entries with the shared name, custom property and colour
  /// identifiers.
  /// </summary>
  private void SetupPropertyInfoNote()
  {
   
   // Text and the text-only flag come first, and the background colour precedes the foreground
   // colour, reversing the order in which their factories are registered.
   string[] propertyLabels = new string[]{
                                          "$property.note.text",
                                          "$property.note.textonly",
                                          "$property.common.name",
                                          "$property.common.custom_property",
                                          "$property.common.backgroundcolor",
                                          "$property.common.foregroundcolor"
                                         }; 
   AddPropertyInfo(propertyLabels,
    "Note");
  }

  /// <summary>
  /// Note links get the same four identifiers as the three element types in SetupPropertyInfo, but
  /// under the "design" group argument.
  /// </summary>
  private void SetupPropertyInfoLink()
  {
   string[] propertyLabels = new string[]{
                                          "$property.common.name",
                                          "$property.common.client",
                                          "$property.common.supplier",
                                          "$property.common.custom_property"                                         }; 
   // The element type name contains a space, unlike the other type names in this class.
   AddPropertyInfo(propertyLabels,
    "Note Link", "design");
  }

  /// <summary>
  /// Dependency links get the shared name, client and supplier entries plus role, label, stereotype
  /// and description entries.
  /// </summary>
  private void SetupPropertyInfoLinkDependency()
  {
   // The last two entries use a "$property.class." prefix. They are the only identifiers in this
   // class's lists that do not start with "$property.common." or "$property.note.".
   string[] propertyLabels = new string[]{
                                          "$property.common.name",
                                          "$property.common.client",
                                          "$property.common.supplier",
                                          "$property.common.supplier_role",
                                          "$property.common.client_role",
                                          "$property.common.label",
                                          "$property.common.link_stereotype",
                                          "$property.common.description",
                                          "$property.common.custom_property",
                                          "$property.class.generic_parameters",
                                          "$property.class.generic_constraints"
                                         };
   // Registered under the "rc:design:DependencyLink" type with the "design" group argument.
   AddPropertyInfo(propertyLabels, 
    "rc:design:DependencyLink", "design");
  }


  /// <summary>
  /// Association links get the largest list. The client end and the supplier end are listed in
  /// matching order, followed by link-wide entries.
  /// </summary>
  private void SetupPropertyInfoLinkStructural()
  {
   
   // The ends list the cardinality identifiers, not client_multiplicity or supplier_multiplicity,
   // although both pairs read the same keys.
   string[] propertyLabels = new string[]{
                                          "$property.common.name",
                                          "$property.common.client",
                                          "$property.common.supplier",
                                          "$property.common.label",
                                          "$property.common.client_cardinality",
                                          "$property.common.client_qualifier",
                                          "$property.common.client_role",
                                          "$property.common.client_qualifier",
                                          "$property.common.client_navigable",
                                          "$property.common.client_derived",
                                          "$property.common.client_union",
                                          "$property.common.client_redefines",
                                          "$property.common.client_subsets",
                                          "$property.common.supplier_cardinality",
                                          "$property.common.supplier_qualifier",
                                          "$property.common.supplier_role",
                                          "$property.common.supplier_qualifier",
                                          "$property.common.supplier_navigable",
                                          "$property.common.supplier_derived",
                                          "$property.common.supplier_union",
                                          "$property.common.supplier_redefines",
                                          "$property.common.supplier_subsets",
                                          "$property.common.link_type",
                                          "$property.common.directed",
                                          "$property.common.associated_class",
                                          "$property.common.link_stereotype",
                                          "$property.common.custom_property",
                                          "$property.common.description"
                                         };
   // Registered under the "rc:design:AssociationLink" type with the "design" group argument, like
   // the other rc:design link lists.
   AddPropertyInfo(propertyLabels, 
    "rc:design:AssociationLink", "design");
  }


 }
}

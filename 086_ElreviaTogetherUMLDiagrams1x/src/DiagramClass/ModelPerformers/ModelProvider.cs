/*
 * Builds one fixed table of performers and reference updaters for a group, and does it all while
 * the object is constructed. The constructor hands the group to ModelExtensionProvider and then
 * calls init, which makes a long run of addPerformer, addReferenceCollectionUpdater,
 * addNodeReferenceUpdater and addLinkReferenceUpdater calls. Most addPerformer calls pair a kind
 * string such as "CProperty", "ReferenceProperty", "Create" or "PostMove" with property names,
 * element type strings and a performer object. Several performers are built once into locals and
 * passed to many calls, so one object, and any state it holds, serves many element types or
 * property names.
 */
using System;
using Elrevia.Together.ModelBasics.BasicUpdaters;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties.Inplace;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Link;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
  /// <summary>
  /// Declares no fields and no members besides the constructor and init, and carries no access
  /// modifier, so with C#'s default internal access only code in the same assembly can create it.
  /// </summary>
  class ModelProvider : ModelExtensionProvider
  {
    /// <summary>
    /// group goes straight to the base constructor; this class never reads or stores it itself.
    /// </summary>
    public ModelProvider(string group)
      :base(group)
    {
      // C# runs the base constructor first, so whatever the base builds from group already exists
      // before init makes its first call. init is private and called only here, so its calls run
      // once per instance.
      init();
    }

    /// <summary>
    /// The number of arguments differs from call to call, which picks different addPerformer and
    /// updater overloads; where a longer form has null or "design" in a slot, the value is passed
    /// exactly as written.
    /// </summary>
    private void init()
    {
      // For an association end, both "@multiplicity" and "@role" go to the same object, the static
      // DelegatingToEntityPropertyPerformer.Instance, instead of a new performer per property.
      addPerformer("ReferenceProperty", "@multiplicity", "rc:design:association_end", DelegatingToEntityPropertyPerformer.Instance);
      addPerformer("ReferenceProperty", "@role", "rc:design:association_end", DelegatingToEntityPropertyPerformer.Instance);
      // The ChildReferences entry names the same two properties that the two calls above pass as
      // ReferenceProperty for this element type, so the two lists match one to one.
      addPerformer("ChildReferences", "rc:design:association_end", new ChildPropertyReferencesPerformer("@multiplicity", "@role"));

      // Three of the four generalization link properties share the static delegating instance;
      // only "@stereotype" gets its own EntityStereotypePropertyPerformer.
      addPerformer("ReferenceProperty", "@label", "rc:design:GeneralizationLink", DelegatingToEntityPropertyPerformer.Instance);
      addPerformer("ReferenceProperty", "@stereotype", "rc:design:GeneralizationLink", new EntityStereotypePropertyPerformer());
      addPerformer("ReferenceProperty", "@clientRole", "rc:design:GeneralizationLink", DelegatingToEntityPropertyPerformer.Instance);
      addPerformer("ReferenceProperty", "@supplierRole", "rc:design:GeneralizationLink", DelegatingToEntityPropertyPerformer.Instance);
      // Lists all four names given ReferenceProperty entries for rc:design:GeneralizationLink just
      // above, in the same order.
      addPerformer("ChildReferences", "rc:design:GeneralizationLink", new ChildPropertyReferencesPerformer("@label", "@stereotype", "@clientRole", "@supplierRole"));

      // The association class link aspect and the interface each expose only "$name" here, and
      // each pairs it with a different performer class.
      addPerformer("ReferenceProperty", "$name", "rc:design:AssociationClassLinkAspect", new NameOrAliasPropertyPerformer());
      addPerformer("ChildReferences", "rc:design:AssociationClassLinkAspect", new ChildPropertyReferencesPerformer("$name"));

      // These element type strings start with "rc:", while the CProperty entries below use "mt:"
      // and "mf:"; "rc:design:Interface" and "mt:design:Interface" are distinct strings.
      addPerformer("ReferenceProperty", "$name", "rc:design:Interface", new InterfaceExternalLabelPropertyPerformer());
      addPerformer("ChildReferences", "rc:design:Interface", new ChildPropertyReferencesPerformer("$name"));

    	//	common cases
      addPerformer("CProperty", "$name", "Constraint", new ConstraintNamePropertyPerformer());
      // One NamespacePropertyPerformer is created here and reused for the "$Namespace" entries of
      // Class, Interface and AssociationClass further down.
      NamespacePropertyPerformer namespacePerformer = new NamespacePropertyPerformer();
      // The element type slot is null and "design" sits in a later slot, so this is the only
      // "$Namespace" entry not tied to a single "mt:" element type.
      addPerformer("CProperty", "$Namespace", null, null, "design", namespacePerformer);

      addPerformer("CProperty", "$shortType", "Parameter", new ParameterShortTypePropertyPerformer());
      // A single performer answers both "$typeName" and "$TypeRefElement" for a Parameter, the
      // same sharing used later for attribute types and operation return types.
      ParameterTypePropertyPerformer parameterTypePerformer = new ParameterTypePropertyPerformer();
      addPerformer("CProperty", "$typeName", "Parameter", parameterTypePerformer);
      addPerformer("CProperty", "$TypeRefElement", "Parameter", parameterTypePerformer);
      addPerformer("CProperty", "@direction", "Parameter", new ParameterDirectionPropertyPerformer() );

      addPerformer("CProperty", "@visibility", "mt:design:Interface", new ClassVisibilityPropertyPerformer() );

      //	attribute properties
      addPerformer("CProperty", "@aggregationKind", "mt:design:Attribute", new AggregationKindPropertyPerformer());
      // The one-argument BooleanPropertyPerformer receives only the property's own name, here
      // "@isUnique".
      addPerformer("CProperty", "@isUnique", "mt:design:Attribute", new BooleanPropertyPerformer("@isUnique"));
      addPerformer("CProperty", "@isOrdered", "mt:design:Attribute", new BooleanPropertyPerformer("@isOrdered"));
      addPerformer("CProperty", "@isDerived", "mt:design:Attribute", new BooleanPropertyPerformer("@isDerived"));
      addPerformer("CProperty", "@isDerivedUnion", "mt:design:Attribute", new BooleanPropertyPerformer("@isDerivedUnion"));
      // The two-argument form pairs the exposed name with a second name; here "@Static" goes with
      // "@mod__static", and "$Sealed" and "$abstract" use the same pattern with "@mod__final" and
      // "@mod__abstract".
      addPerformer("CProperty", "@Static", "mt:design:Attribute", new BooleanPropertyPerformer("@Static", "@mod__static"));
      // AdvancedPropertyPerformer takes the same two-name shape, pairing "$InitialValue" with
      // "@mod__initialValue".
      addPerformer("CProperty", "$InitialValue", "mt:design:Attribute", new AdvancedPropertyPerformer("$InitialValue", "@mod__initialValue"));
      addPerformer("CProperty", "$ReadOnlyModifier", "mt:design:Attribute", new BooleanPropertyPerformer("$ReadOnlyModifier", "@readOnly"));
      // Plain PropertyPerformer entries receive just the property name, for example
      // "@multiplicity" and "@subsets".
      addPerformer("CProperty", "@multiplicity", "mt:design:Attribute", new PropertyPerformer("@multiplicity"));
      addPerformer("CProperty", "@subsets", "mt:design:Attribute", new PropertyPerformer("@subsets"));
      addPerformer("CProperty", "@redefines", "mt:design:Attribute", new RedefinesPropertyPerformer());

      addPerformer("CProperty", "@visibility", "mt:design:Attribute", new ClassVisibilityPropertyPerformer());
      // Attribute names and qualified names use attribute-specific performers, while operations
      // use OperationQNamePropertyPerformer and OperationNamePropertyPerformer and classifiers use
      // shared classifier performers.
      addPerformer("CProperty","$qualified_name", "mt:design:Attribute", new AttributeQNamePropertyPerformer());
      addPerformer("CProperty", "$name", "mt:design:Attribute", new AttributeNamePropertyPerformer());

      addPerformer("CProperty", "$Sealed", "mt:design:Attribute", new BooleanPropertyPerformer("$Sealed", "@mod__final"));
      // attributeTypePerformer answers both "$typeName" and "$TypeRefElement" for an attribute,
      // matching the Parameter pairing above.
      AttributeTypePropertyPerformer attributeTypePerformer = new AttributeTypePropertyPerformer();
      addPerformer("CProperty", "$typeName", "mt:design:Attribute", attributeTypePerformer);
      addPerformer("CProperty", "$TypeRefElement", "mt:design:Attribute", attributeTypePerformer);

  	  //	operation properties
      addPerformer("CProperty", "@Static", "mt:design:Operation", new BooleanPropertyPerformer("@Static", "@mod__static"));
      // returnTypePerformer answers both "$ReturnTypeName" and "$ReturnTypeRefElement" for an
      // operation.
      ReturnTypePropertyPerformer returnTypePerformer = new ReturnTypePropertyPerformer();
      addPerformer("CProperty", "$ReturnTypeName", "mt:design:Operation", returnTypePerformer);
      addPerformer("CProperty", "$ReturnTypeRefElement", "mt:design:Operation", returnTypePerformer);
      // "$Params" and "$Parameters" each get their own no-argument ParametersPropertyPerformer;
      // the in-place "$UmlTextParams" entry further down uses a third instance built with a name.
      addPerformer("CProperty", "$Params", "mt:design:Operation", new ParametersPropertyPerformer());
      addPerformer("CProperty", "$Parameters", "mt:design:Operation", new ParametersPropertyPerformer());
      // Six operation properties, "@input" through "@semantics", use plain PropertyPerformer
      // objects, each built with its own property name.
      addPerformer("CProperty", "@input", "mt:design:Operation", new PropertyPerformer("@input"));
      addPerformer("CProperty", "@output", "mt:design:Operation", new PropertyPerformer("@output"));
      addPerformer("CProperty", "@preconditions", "mt:design:Operation", new PropertyPerformer("@preconditions"));
      addPerformer("CProperty", "@postconditions", "mt:design:Operation", new PropertyPerformer("@postconditions"));
      addPerformer("CProperty", "@time", "mt:design:Operation", new PropertyPerformer("@time"));
      addPerformer("CProperty", "@semantics", "mt:design:Operation", new PropertyPerformer("@semantics"));
      addPerformer("CProperty", "@visibility", "mt:design:Operation", new ClassVisibilityPropertyPerformer());
      // The abstract and sealed flags reuse the "@mod__abstract" and "@mod__final" names that
      // classes, interfaces and association classes use as well.
      addPerformer("CProperty", "$abstract", "mt:design:Operation", new BooleanPropertyPerformer("$abstract", "@mod__abstract"));
      addPerformer("CProperty", "$Sealed", "mt:design:Operation", new BooleanPropertyPerformer("$Sealed", "@mod__final"));
      addPerformer("CProperty", "$qualified_name", "mt:design:Operation", new OperationQNamePropertyPerformer());
      addPerformer("CProperty", "$name", "mt:design:Operation", new OperationNamePropertyPerformer());
      addPerformer("CProperty", "@throws", "mt:design:Operation", new ThrowsPropertyPerformer());
      // "@isQuery" exists only for operations here, while "@isUnique" and "@isOrdered" appear for
      // both attributes and operations.
      addPerformer("CProperty", "@isQuery", "mt:design:Operation", new BooleanPropertyPerformer("@isQuery"));
      addPerformer("CProperty", "@isUnique", "mt:design:Operation", new BooleanPropertyPerformer("@isUnique"));
      addPerformer("CProperty", "@isOrdered", "mt:design:Operation", new BooleanPropertyPerformer("@isOrdered"));
      addPerformer("CProperty", "@redefines", "mt:design:Operation", new RedefinesPropertyPerformer());

      // These two classifier performers are shared by Class, Interface and AssociationClass; the
      // qualified-name one is also reused for mt:design:Namespace.
      ClassQNamePropertyPerformer classifierQNamePropertyPerformer = new ClassQNamePropertyPerformer();
      ClassNamePropertyPerformer classifierNamePropertyPerformer = new ClassNamePropertyPerformer();
      addPerformer("CProperty", "$qualified_name", "mt:design:Class", classifierQNamePropertyPerformer);
      addPerformer("CProperty", "$Namespace", "mt:design:Class", namespacePerformer);
      // extendsTextPropertyPerformer serves Class, Interface and AssociationClass, while
      // implementsTextPropertyPerformer serves only Class and AssociationClass, because the
      // interface block has no "$ImplementsText" entry.
      ExtendsTextPropertyPerformer extendsTextPropertyPerformer = new ExtendsTextPropertyPerformer();
      addPerformer("CProperty", "$ExtendsText", "mt:design:Class", extendsTextPropertyPerformer);
      ImplementsTextPropertyPerformer implementsTextPropertyPerformer = new ImplementsTextPropertyPerformer();
      addPerformer("CProperty", "$ImplementsText", "mt:design:Class", implementsTextPropertyPerformer);

      //	class properties
      addPerformer("CProperty", "mod__interface", "mt:design:Class", new BooleanPropertyPerformer("mod__interface"));
      addPerformer("CProperty", "$abstract", "mt:design:Class", new BooleanPropertyPerformer("$abstract", "@mod__abstract"));
      addPerformer("CProperty", "$Sealed", "mt:design:Class", new BooleanPropertyPerformer("$Sealed", "@mod__final"));
      addPerformer("CProperty", "@persistent", "mt:design:Class", new BooleanPropertyPerformer("@persistent"));
      addPerformer("CProperty", "@visibility", "mt:design:Class", new ClassVisibilityPropertyPerformer() );
      addPerformer("CProperty", "$name", "mt:design:Class", classifierNamePropertyPerformer);

      //	interface properties
      addPerformer("CProperty", "$qualified_name", "mt:design:Interface", classifierQNamePropertyPerformer);
      addPerformer("CProperty", "$Namespace", "mt:design:Interface", namespacePerformer);
      addPerformer("CProperty", "$ExtendsText", "mt:design:Interface", extendsTextPropertyPerformer);
      addPerformer("CProperty", "mod__interface", "mt:design:Interface", new BooleanPropertyPerformer("mod__interface"));
      addPerformer("CProperty", "@persistent", "mt:design:Interface", new BooleanPropertyPerformer("@persistent"));
      addPerformer("CProperty", "@visibility", "mt:design:Interface", new ClassVisibilityPropertyPerformer() );
      addPerformer("CProperty", "$name", "mt:design:Interface", classifierNamePropertyPerformer);
      addPerformer("CProperty", "$Sealed", "mt:design:Interface", new BooleanPropertyPerformer("$Sealed", "@mod__final"));

      //	association class properties
      addPerformer("CProperty", "$qualified_name", "mt:design:AssociationClass", classifierQNamePropertyPerformer);
      addPerformer("CProperty", "$Namespace", "mt:design:AssociationClass", namespacePerformer);
      addPerformer("CProperty", "$ExtendsText", "mt:design:AssociationClass", extendsTextPropertyPerformer);
      addPerformer("CProperty", "$ImplementsText", "mt:design:AssociationClass", implementsTextPropertyPerformer);
      addPerformer("CProperty", "mod__interface", "mt:design:AssociationClass", new BooleanPropertyPerformer("mod__interface"));
      addPerformer("CProperty", "$abstract", "mt:design:AssociationClass", new BooleanPropertyPerformer("$abstract", "@mod__abstract"));
      addPerformer("CProperty", "$Sealed", "mt:design:AssociationClass", new BooleanPropertyPerformer("$Sealed", "@mod__final"));
      addPerformer("CProperty", "@persistent", "mt:design:AssociationClass", new BooleanPropertyPerformer("@persistent"));
      addPerformer("CProperty", "@visibility", "mt:design:AssociationClass", new ClassVisibilityPropertyPerformer() );
      addPerformer("CProperty", "$name", "mt:design:AssociationClass", classifierNamePropertyPerformer);

      // member on link
      AssociationClassLinkAspectPropertyPerformer associationClassLinkAspectPropertyPerformer = new AssociationClassLinkAspectPropertyPerformer();
      addPerformer("CProperty", "$qualified_name", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "$Namespace", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "mod__interface", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "$abstract", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "$Sealed", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "$ExtendsText", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "$ImplementsText", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "@persistent", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "@visibility", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "$name", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      addPerformer("CProperty", "@invariants", "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      // Passes null as the property name, unlike the named entries above it, for the same element
      // type and the same performer.
      addPerformer("CProperty", null, "mt:design:AssociationClassLinkAspect", associationClassLinkAspectPropertyPerformer);
      // Only "@associationAsClass" leaves the shared link aspect performer, using an
      // AdvancedPropertyPerformer that pairs it with "@__associationClass".
      addPerformer("CProperty", "@associationAsClass", "mt:design:AssociationClassLinkAspect", new AdvancedPropertyPerformer("@associationAsClass", "@__associationClass"));

      // member on connector
      AsociationClassConnectorLinkPropertyPerformer connectorLinkPerformer = new AsociationClassConnectorLinkPropertyPerformer();
      addPerformer("CProperty", "$qualified_name", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "$Namespace", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "mod__interface", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "$abstract", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "$Sealed", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "$ExtendsText", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "$ImplementsText", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "@persistent", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "@visibility", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "$name", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", "@invariants", "mf:AssociationClassConnectorAspect", connectorLinkPerformer);
      addPerformer("CProperty", null, "mf:AssociationClassConnectorAspect", connectorLinkPerformer);

      // A namespace's qualified name reuses the classifier qualified-name performer built above.
      addPerformer("CProperty", "$qualified_name", "mt:design:Namespace", classifierQNamePropertyPerformer);

	  // The project gets its own ProjectQNamePropertyPerformer for "$qualified_name".
	  addPerformer("CProperty", "$qualified_name", "mt:Project", new ProjectQNamePropertyPerformer());

      // Each qualifier performer pairs an exposed "@$" name with an "@__" name, client and
      // supplier side alike, using the null and "design" slots.
      addPerformer("CProperty", "@$clientQualifier", "rc:design:AssociationLink", null, "design", new QualifierPropertyPerformer("@$clientQualifier", "@__clientQualifier"));
      addPerformer("CProperty", "@$supplierQualifier", "rc:design:AssociationLink", null, "design", new QualifierPropertyPerformer("@$supplierQualifier", "@__supplierQualifier"));

      // inplace editing
      DesignClassInplacePropertyPerformer classInplacePerformer = new DesignClassInplacePropertyPerformer();
      // This ReferenceProperty form has two null slots before "design", one more than the
      // CProperty form on the next call.
      addPerformer ("ReferenceProperty", "$inplace_string", "mt:design:Operation", null, null, "design", new DesignOperationInplacePropertyPerformer());
      // Unlike the earlier ParametersPropertyPerformer entries, this one is built with the name
      // "$UmlTextParams".
      addPerformer ("CProperty", "$UmlTextParams", "mt:design:Operation", null, "design", new ParametersPropertyPerformer("$UmlTextParams"));
      addPerformer ("ReferenceProperty", "$inplace_string", "mt:design:Attribute", null, null, "design", new DesignAttributeInplacePropertyPerformer ());
      addPerformer ("ReferenceProperty", "$inplace_string", "mt:design:Class", null, null, "design", classInplacePerformer);
      addPerformer ("ReferenceProperty", "$inplace_string", "mt:design:Interface", null, null, "design", classInplacePerformer);
      addPerformer ("ReferenceProperty", "$inplace_string", "mt:design:AssociationClass", null, null, "design", classInplacePerformer);

      // A single PostProperty performer with no property name covers attributes, operations and
      // constraints.
      PostPropertyRefreshDependantsPerformer refreshDependantsPerformer = new PostPropertyRefreshDependantsPerformer();
      addPerformer("PostProperty", null, "mt:design:Attribute", refreshDependantsPerformer);
      addPerformer("PostProperty", null, "mt:design:Operation", refreshDependantsPerformer);
      addPerformer("PostProperty", null, "Constraint", refreshDependantsPerformer);

      // rc:design:Interface has three "$circleView" entries: the first has no fourth string, and
      // the other two add "mt:design:Namespace" or "mf:design:Classifier" and take
      // NoCircleViewPropertyPerformer.
      addPerformer("ReferenceProperty", "$circleView", "rc:design:Interface", new CircleViewPropertyPerformer());
      addPerformer("ReferenceProperty", "$circleView", "rc:design:Interface", "mt:design:Namespace", new NoCircleViewPropertyPerformer());
      addPerformer("ReferenceProperty", "$circleView", "rc:design:Interface", "mf:design:Classifier", new NoCircleViewPropertyPerformer());
      addPerformer("PostProperty", null, "mt:design:AssociationClass", new AssociationClassPostPropertyPerformer());
      // This PostProperty entry is tied to "@stereotype" on operations, unlike the property-less
      // PostProperty entries above.
      addPerformer("PostProperty", "@stereotype", "mt:design:Operation", new PostSetOperationStereotypePropertyPerformer());

      // Operations and attributes each get a separate DMDeletePerformer instead of one shared
      // object.
      addPerformer("Delete", "mt:design:Operation", new DMDeletePerformer());
      addPerformer("Delete", "mt:design:Attribute", new DMDeletePerformer());
      addPerformer( "Delete", "mf:defaultDiagram", new DeleteDefaultDiagramPerformer() );

      // Each association class piece has its own PreDelete performer, while generalization and
      // implementation links share one.
      addPerformer("PreDelete", "mt:design:AssociationClass", new AssociationClassPreDeletePerformer());
      addPerformer("PreDelete", "mt:design:AssociationClassLinkAspect", new AssociationClassLinkAspectPreDeletePerformer());
      addPerformer("PreDelete", "mt:design:AssociationClassConnectorAspect", new AssociationClassConnectorLinkPreDeletePerformer());
      GeneralizationPreDeletePerformer generalizationLinkPreDeletePerformer = new GeneralizationPreDeletePerformer();
      addPerformer("PreDelete", "rc:design:GeneralizationLink", generalizationLinkPreDeletePerformer);
      addPerformer("PreDelete", "rc:design:ImplementationLink", generalizationLinkPreDeletePerformer);
      // The performer class name is spelled "Consraint" here; it must stay exactly as it is
      // declared.
      addPerformer("PostDelete", "ConstraintLink", new ConsraintLinkPostDeletePerformer());

      // Operation and attribute paste mirror delete, with one DMPasteNodePerformer each.
      addPerformer("PasteElement", "mt:design:Operation", new DMPasteNodePerformer());
      addPerformer("PasteElement", "mt:design:Attribute", new DMPasteNodePerformer());
      addPerformer("PasteElement", "mf:defaultDiagram", new DefaultDiagramPastePerformer() );
      // Dependency link paste carries a second type string, "mf:design:Namespace".
      addPerformer("PasteElement", "rc:design:DependencyLink", "mf:design:Namespace", new DependencyLinkPastePerformer());

      addPerformer("Create", "rc:design:Interface", new CreateInterfacePerformer());
      addPerformer("Create", "mt:design:Operation", new DMCreateNodePerformer());
      addPerformer("Create", "mt:design:Attribute", new DMCreateNodePerformer());
      addPerformer("Create", "mt:design:AssociationClassConnectorAspect", new CreateConnectorLinkAspectPerformer());
      addPerformer("Create", "rc:design:Constructor", new CreateDesignConstructorPerformer());

      // One create performer covers both link kinds times three target types, giving six calls;
      // the post-create, link and post-move blocks below use the same link kinds.
      GeneralizationLinkCreatePerformer generalizationLinkCreatePerformer = new GeneralizationLinkCreatePerformer();
      addPerformer("Create", "rc:design:GeneralizationLink", "mt:design:Class", generalizationLinkCreatePerformer);
      addPerformer("Create", "rc:design:ImplementationLink", "mt:design:Class", generalizationLinkCreatePerformer);
      addPerformer("Create", "rc:design:GeneralizationLink", "mt:design:Interface", generalizationLinkCreatePerformer);
      addPerformer("Create", "rc:design:ImplementationLink", "mt:design:Interface", generalizationLinkCreatePerformer);
      addPerformer("Create", "rc:design:GeneralizationLink", "mt:design:AssociationClass", generalizationLinkCreatePerformer);
      addPerformer("Create", "rc:design:ImplementationLink", "mt:design:AssociationClass", generalizationLinkCreatePerformer);

      // The last two Create calls tie the created element to a second type, dependency links to
      // namespaces and constraints to operations.
      addPerformer("Create", "ValueSpecification", new ValueSpecificationCreatePerformer());
      addPerformer("Create", "ConstraintLink", new ConstraintLinkCreatePerformer());
      addPerformer("Create", "rc:design:DependencyLink", "mt:design:Namespace", new DependencyLinkCreatePerformer());
      addPerformer("Create", "Constraint", "mt:design:Operation", new CreateInternalConstraintPerformer());

      // Post-create repeats the six link and target combinations of the create block, then adds
      // Constraint and ConstraintLink without a target type.
      GeneralizationLinkPostCreatePerformer postCreatePerformer = new GeneralizationLinkPostCreatePerformer();
      addPerformer("PostCreate", "rc:design:GeneralizationLink", "mt:design:Class", postCreatePerformer);
      addPerformer("PostCreate", "rc:design:ImplementationLink", "mt:design:Class", postCreatePerformer);
      addPerformer("PostCreate", "rc:design:GeneralizationLink", "mt:design:Interface", postCreatePerformer);
      addPerformer("PostCreate", "rc:design:ImplementationLink", "mt:design:Interface", postCreatePerformer);
      addPerformer("PostCreate", "rc:design:GeneralizationLink", "mt:design:AssociationClass", postCreatePerformer);
      addPerformer("PostCreate", "rc:design:ImplementationLink", "mt:design:AssociationClass", postCreatePerformer);
      addPerformer("PostCreate", "Constraint", new ConstraintPostCreatePerformer());
      addPerformer("PostCreate", "ConstraintLink", new ConstraintLinkPostCreatePerformer());

      // PrePaste and PrePasteShortcut are the only calls given just a kind and a performer, with
      // no type string.
      addPerformer("PrePaste", new AssociationClassPrePastePerformer());
      addPerformer("PrePasteShortcut", new AssociationClassPrePasteShortcutPerformer());

      // These PostMove entries pass "design" as the third argument, where the create and link
      // blocks pass an "mt:design:" type.
      GeneralizationLinkPostMovePerformer postMovePerformer = new GeneralizationLinkPostMovePerformer();
      addPerformer("PostMove", "rc:design:GeneralizationLink", "design", postMovePerformer);
      addPerformer("PostMove", "rc:design:ImplementationLink", "design", postMovePerformer);
      addPerformer("PostMove", "ConstraintLink", new ConstraintLinkPostMovePerformer());
      // uniqueMovePerformer is one instance shared across six element types, so any state it keeps
      // spans all of them.
      UniquePostMovePerformer uniqueMovePerformer = new UniquePostMovePerformer();
      addPerformer("PostMove", "mt:design:Class", uniqueMovePerformer);
      addPerformer("PostMove", "mt:design:Interface", uniqueMovePerformer);
      addPerformer("PostMove", "mt:design:AssociationClass", uniqueMovePerformer);
      addPerformer("PostMove", "mt:design:Operation", uniqueMovePerformer);
      addPerformer("PostMove", "mt:design:Attribute", uniqueMovePerformer);
      addPerformer("PostMove", "mt:design:Namespace", uniqueMovePerformer);

      // Only the connector aspect has a PostSetParticipants performer.
      addPerformer("PostSetParticipants", "mt:design:AssociationClassConnectorAspect", new AssociationClassConnectorLinkPostSetParticipantsPerformer() );

      // One link performer covers the same six link and target combinations as the create block.
      GeneralizationLinkPerformer generalizationLinkPerformer = new GeneralizationLinkPerformer();
      addPerformer("Link", "rc:design:GeneralizationLink", "mt:design:Class", generalizationLinkPerformer);
      addPerformer("Link", "rc:design:ImplementationLink", "mt:design:Class", generalizationLinkPerformer);
      addPerformer("Link", "rc:design:GeneralizationLink", "mt:design:Interface", generalizationLinkPerformer);
      addPerformer("Link", "rc:design:ImplementationLink", "mt:design:Interface", generalizationLinkPerformer);
      addPerformer("Link", "rc:design:GeneralizationLink", "mt:design:AssociationClass", generalizationLinkPerformer);
      addPerformer("Link", "rc:design:ImplementationLink", "mt:design:AssociationClass", generalizationLinkPerformer);
      addPerformer("Link", "ConstraintLink", new ConstraintLinkPerformer());
      // Constraint paste follows the link entries, though the other PasteElement calls appear
      // earlier.
      addPerformer("PasteElement", "Constraint", new ConstraintPastePerformer());

      // The only collection updater, keyed by the "rc:Design Package Diagram" string.
      addReferenceCollectionUpdater("rc:Design Package Diagram", new BasicDefaultDiagramUpdater());

      // One bilevel updater covers six element kinds, each paired with both the package and class
      // diagram strings, for twelve calls.
      BilevelNodeReferenceUpdater bilevelNodeReferenceUpdater = new BilevelNodeReferenceUpdater();
      addNodeReferenceUpdater("rc:design:Class", "rc:Design Package Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Class", "rc:Design Class Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Interface", "rc:Design Package Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Interface", "rc:Design Class Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:AssociationClass", "rc:Design Package Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:AssociationClass", "rc:Design Class Diagram", bilevelNodeReferenceUpdater);
      // Namespaces use their own PackageReferenceUpdater with no diagram string.
      addNodeReferenceUpdater("mt:design:Namespace", new PackageReferenceUpdater());
      addNodeReferenceUpdater("rc:design:Operation", "rc:Design Package Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Operation", "rc:Design Class Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Attribute", "rc:Design Package Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Attribute", "rc:Design Class Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Constructor", "rc:Design Package Diagram", bilevelNodeReferenceUpdater);
      addNodeReferenceUpdater("rc:design:Constructor", "rc:Design Class Diagram", bilevelNodeReferenceUpdater);

      ClassLinkReferenceUpdater classLinkReferenceUpdater = new ClassLinkReferenceUpdater();
      // The first argument is null and the second names the element type.
      addLinkReferenceUpdater(null, "rc:design:Namespace", classLinkReferenceUpdater);
      addLinkReferenceUpdater(null, "rc:design:Class", classLinkReferenceUpdater);
      addLinkReferenceUpdater(null, "rc:design:Interface", classLinkReferenceUpdater);
      addLinkReferenceUpdater(null, "rc:design:AssociationClass", classLinkReferenceUpdater);

      ClassifierToClassLinkReferenceUpdater classifierToClassLinkReferenceUpdater = new ClassifierToClassLinkReferenceUpdater();
      // Two nulls come before the element type here, a different overload from the class link
      // updater calls above.
      addLinkReferenceUpdater(null, null, "rc:design:Namespace", classifierToClassLinkReferenceUpdater);
      addLinkReferenceUpdater(null, null, "rc:design:Class", classifierToClassLinkReferenceUpdater);
      addLinkReferenceUpdater(null, null, "rc:design:Interface", classifierToClassLinkReferenceUpdater);
      addLinkReferenceUpdater(null, null, "rc:design:AssociationClass", classifierToClassLinkReferenceUpdater);

      addLinkReferenceUpdater("ConstraintLink", new ConstraintLinkReferenceUpdater());
      addNodeReferenceUpdater("Constraint", new ConstraintReferenceUpdater());

      // Passes null as the node type, paired only with the package diagram string.
      addNodeReferenceUpdater(null, "rc:Design Package Diagram", new NodeReferenceUpdater());

      // Object gets two separate ObjectReferenceUpdater instances, one with the package diagram
      // string and one without.
      addNodeReferenceUpdater( "Object", "rc:Design Package Diagram", new ObjectReferenceUpdater() );
      addNodeReferenceUpdater( "Object", new ObjectReferenceUpdater() );
    }
  }
}

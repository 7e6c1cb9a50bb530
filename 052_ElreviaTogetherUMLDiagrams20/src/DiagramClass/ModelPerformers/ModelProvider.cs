/*
 * Registers the class-diagram 2.0 behaviour with the inherited ModelExtensionProvider. The
 * constructor passes the group to the base and then calls addPerformers. addPerformers builds one
 * object array per registration and hands it to addPerformer, addReferenceCollectionUpdater,
 * addNodeReferenceUpdater or addLinkReferenceUpdater. Each array holds lookup keys first and the
 * performer or updater instance last; for addPerformer the first string names the kind of hook:
 * property, child references, create, post-create, pre-delete, post-move, link, registration class
 * or paste. Several instances are created once and placed in more than one array, so one object
 * answers for several keys. The class keeps no fields of its own.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers;
using Elrevia.Together.ModelBasics.BasicUpdaters;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using System;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties.Inplace;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Delete;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Paste;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Update;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Link;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers {

  internal class ModelProvider : ModelExtensionProvider {

    /// <summary>
    /// The base constructor runs with the group before addPerformers. So every registration happens
    /// once, while the provider is being built, and each new provider registers its own fresh set
    /// of performer instances.
    /// </summary>
    public ModelProvider (string group): base(group) {
      this.addPerformers();
    }

    /// <summary>
    /// Every entry follows the same pattern: build the array, then pass it straight to one
    /// registration call. Property arrays hold kind, property name, key and performer. Some add a
    /// second key such as "mf:design:Classifier", or null slots and "design" before the performer;
    /// the nulls hold positions, so deleting one would shift "design" and the performer into
    /// earlier slots.
    /// </summary>
    private void addPerformers () {

      // ReferenceProperty - view_as_class [ rc:design:Interface20 ]
      object[] performer1 = { "ReferenceProperty", "view_as_class", "rc:design:Interface20", new ViewAsClassPropertyPerformer() };
      this.addPerformer(performer1);

      // ReferenceProperty - $circleView [ rc:design:Interface20 ]
      object[] performer3 = { "ReferenceProperty", "$circleView", "rc:design:Interface20", new CircleView20PropertyPerformer() };
      this.addPerformer(performer3);

      // One instance backs both keyed view_as_class entries below. They add a second key
      // ("mf:design:Classifier" or "mf:design:Namespace") after the Interface20 key, and any state
      // the instance holds is shared by the two.
      OnlyViewAsClassPropertyPerformer onlyViewAsClassPropertyPerformer = new OnlyViewAsClassPropertyPerformer();

      // ReferenceProperty - view_as_class [ rc:design:Interface20 : mf:design:Classifier ]
      object[] performer5 = { "ReferenceProperty", "view_as_class", "rc:design:Interface20", "mf:design:Classifier", onlyViewAsClassPropertyPerformer };
      this.addPerformer(performer5);

      // ReferenceProperty - view_as_class [ rc:design:Interface20 : mf:design:Namespace ]
      object[] performer6 = { "ReferenceProperty", "view_as_class", "rc:design:Interface20", "mf:design:Namespace", onlyViewAsClassPropertyPerformer };
      this.addPerformer(performer6);

      // @multiplicity and @role on association ends both use the static
      // DelegatingToEntityPropertyPerformer.Instance, so no new object is made per entry.
      object[] performer7 = { "ReferenceProperty", "@multiplicity", "rc:design:association_end_20", DelegatingToEntityPropertyPerformer.Instance };
      this.addPerformer(performer7);

      object[] performer8 = { "ReferenceProperty", "@role", "rc:design:association_end_20", DelegatingToEntityPropertyPerformer.Instance };
      this.addPerformer(performer8);

      // The child list names the same two properties registered just above for
      // rc:design:association_end_20. A property added above for that key appears in this list
      // only if it is also written here.
      object[] performer9 = { "ChildReferences", "rc:design:association_end_20", new ChildPropertyReferencesPerformer(new string[] { "@multiplicity", "@role" }) };
      this.addPerformer(performer9);

      // Of the four InstantiatesLink20 properties, @label, @clientRole and @supplierRole go to the
      // shared delegating instance, and @stereotype gets its own
      // EntityStereotypePropertyPerformer.
      object[] performer10 = { "ReferenceProperty", "@label", "InstantiatesLink20", DelegatingToEntityPropertyPerformer.Instance };
      this.addPerformer(performer10);

      object[] performer11 = { "ReferenceProperty", "@stereotype", "InstantiatesLink20", new EntityStereotypePropertyPerformer() };
      this.addPerformer(performer11);

      object[] performer12 = { "ReferenceProperty", "@clientRole", "InstantiatesLink20", DelegatingToEntityPropertyPerformer.Instance };
      this.addPerformer(performer12);

      object[] performer13 = { "ReferenceProperty", "@supplierRole", "InstantiatesLink20", DelegatingToEntityPropertyPerformer.Instance };
      this.addPerformer(performer13);

      // Lists exactly the four property names registered for InstantiatesLink20 in the entries
      // above, in the same order.
      object[] performer14 = { "ChildReferences", "InstantiatesLink20", new ChildPropertyReferencesPerformer(new string[] { "@label", "@stereotype", "@clientRole", "@supplierRole" }) };
      this.addPerformer(performer14);

      // ReferenceProperty - $name [ rc:design:AssociationClassLinkAspect20 ]
      object[] performer17 = { "ReferenceProperty", "$name", "rc:design:AssociationClassLinkAspect20", new NameOrAliasPropertyPerformer() };
      this.addPerformer(performer17);

      // ChildReferences - $name [ rc:design:AssociationClassLinkAspect20 ]
      object[] performer18 = { "ChildReferences", "rc:design:AssociationClassLinkAspect20", new ChildPropertyReferencesPerformer(new string[] { "$name" }) };
      this.addPerformer(performer18);

      // ReferenceProperty - $name [ rc:design:Interface20 ]
      object[] performer20 = { "ReferenceProperty", "$name", "rc:design:Interface20", new Interface20ExternalLabelPropertyPerformer() };
      this.addPerformer(performer20);

      // ChildReferences - $name [ rc:design:Interface20 ]
      object[] performer21 = { "ChildReferences", "rc:design:Interface20", new ChildPropertyReferencesPerformer(new string[] { "$name" }) };
      this.addPerformer(performer21);

      // Created here and used below by both $Namespace entries, for InstanceSpecification20 and
      // for Slot20.
      NamespacePropertyPerformer namespacePropertyPerformer = new NamespacePropertyPerformer();

      // CProperty - shortType [ Parameter ]
      object[] performer23 = { "CProperty", "$shortType", "Parameter", new ParameterShortTypePropertyPerformer() };
      this.addPerformer(performer23);

      // CProperty - type [ Parameter ]
      object[] performer24 = { "CProperty", "$typeName", "Parameter", new ParameterTypePropertyPerformer() };
      this.addPerformer(performer24);

      // CProperty - Instantiates [ InstanceSpecification20 ]
      object[] performer25 = { "CProperty", "$Instantiates", "InstanceSpecification20", new InstantiatesPropertyPerformer() };
      this.addPerformer(performer25);

      // CProperty - Namespace [ InstanceSpecification20 ]
      object[] performer26 = { "CProperty", "$Namespace", "InstanceSpecification20", namespacePropertyPerformer };
      this.addPerformer(performer26);

      // CProperty - definingFeature [ Slot20 ]
      object[] performer27 = { "CProperty", "@definingFeature", "Slot20", new DefiningFeaturePropertyPerformer() };
      this.addPerformer(performer27);

      // CProperty - Namespace [ Slot20 ]
      object[] performer28 = { "CProperty", "$Namespace", "Slot20", namespacePropertyPerformer };
      this.addPerformer(performer28);

      // CProperty - QualifiedName [ Project ]
      object[] performer29 = { "CProperty", "$qualified_name", "Project", new ProjectQNamePropertyPerformer() };
      this.addPerformer(performer29);

      // The extends-text instance serves Class20, Interface20, Enumeration and DataType, while the
      // implements-text instance serves only Class20 and DataType. Interface20 and Enumeration get
      // no $ImplementsText entry here.
      ExtendsTextPropertyPerformer20 extendsTextPropertyPerformer20 = new ExtendsTextPropertyPerformer20();
      ImplementsTextPropertyPerformer20 implementsTextPropertyPerformer20 = new ImplementsTextPropertyPerformer20();

      // CProperty - ExtendsTextPropertyPerformer20 [ rc:design:Class20 ]
      object[] performer32 = { "CProperty", "$ExtendsText", "rc:design:Class20", extendsTextPropertyPerformer20 };
      this.addPerformer(performer32);

      // CProperty - ImplementsTextPropertyPerformer20 [ rc:design:Class20 ]
      object[] performer33 = { "CProperty", "$ImplementsText", "rc:design:Class20", implementsTextPropertyPerformer20 };
      this.addPerformer(performer33);

      // CProperty - ExtendsTextPropertyPerformer20 [ rc:design:Interface20 ]
      object[] performer34 = { "CProperty", "$ExtendsText", "rc:design:Interface20", extendsTextPropertyPerformer20 };
      this.addPerformer(performer34);

      // CProperty - ExtendsTextPropertyPerformer20 [ Enumeration ]
      object[] performer35 = { "CProperty", "$ExtendsText", "Enumeration", extendsTextPropertyPerformer20 };
      this.addPerformer(performer35);

      // CProperty - $ExtendsText [ DataType ]
      object[] performer36 = { "CProperty", "$ExtendsText", "DataType", extendsTextPropertyPerformer20 };
      this.addPerformer(performer36);

      // CProperty - $ImplementsText [ DataType ]
      object[] performer37 = { "CProperty", "$ImplementsText", "DataType", implementsTextPropertyPerformer20 };
      this.addPerformer(performer37);

      // CProperty - Subsets - [ rc:design:Attribute20 ]
      object[] performer38 = { "CProperty", "@subsets", "rc:design:Attribute20", new SubsetsPropertyPerformer() };
      this.addPerformer(performer38);

      // CProperty - $clientQualifier [ KernelAssociation20 ]
      object[] performer39 = { "CProperty", "@$clientQualifier", "KernelAssociation20", null, "design", new QualifierPropertyPerformer20("@$clientQualifier", "@__clientQualifier") };
      this.addPerformer(performer39);

      // CProperty - $supplierQualifier [ KernelAssociation20 ]
      object[] performer40 = { "CProperty", "@$supplierQualifier", "KernelAssociation20", null, "design", new QualifierPropertyPerformer20("@$supplierQualifier", "@__supplierQualifier") };
      this.addPerformer(performer40);

      // CProperty - @link [ KernelAssociation20 ]
      object[] performer40a = { "CProperty", "@link", "KernelAssociation20", new LinkTypePropertyPerformer() };
      this.addPerformer(performer40a);

      // ReferenceProperty - $inplace_string [ Slot20 : design ]
      object[] performer41 = { "ReferenceProperty", "$inplace_string", "Slot20", null, null, "design", new SlotInplacePropertyPerformer() };
      this.addPerformer(performer41);

      // Constructors
      object[] performer42 = { "Create", "rc:design:Constructor20", new CreateDesignConstructorPerformer() };
      this.addPerformer(performer42);

      // In the following groups, one creator, post-creator, pre-deleter, post-mover and linker
      // each serve both Generalization20 and Implementation20. InstantiatesLink20 gets its own
      // instance in every group.
      GeneralizationLinkCreatePerformer20 linkCreator = new GeneralizationLinkCreatePerformer20();

      // Generalization20
      object[] performer43 = { "Create", "Generalization20", linkCreator };
      this.addPerformer(performer43);

      // Implementation20
      object[] performer44 = { "Create", "Implementation20", linkCreator };
      this.addPerformer(performer44);

      // InstantiatesLink20
      object[] performer45 = { "Create", "InstantiatesLink20", new InstantiatesLinkCreatePerformer() };
      this.addPerformer(performer45);

      // Dependency20
      object[] performer46 = { "Create", "Dependency20", "mt:design:Namespace", new DependencyLinkCreatePerformer() };
      this.addPerformer(performer46);

      GeneralizationLinkPostCreatePerformer20 postCreator = new GeneralizationLinkPostCreatePerformer20();

      // Generalization20
      object[] performer47 = { "PostCreate", "Generalization20", postCreator };
      this.addPerformer(performer47);

      // Implementation20
      object[] performer48 = { "PostCreate", "Implementation20", postCreator };
      this.addPerformer(performer48);

      // InstantiatesLink20
      object[] performer49 = { "PostCreate", "InstantiatesLink20", new InstantiatesLinkPostCreatePerformer() };
      this.addPerformer(performer49);

      GeneralizationPreDeletePerformer20 preDeleter = new GeneralizationPreDeletePerformer20();

      // Generalization
      object[] performer50 = { "PreDelete", "Generalization20", preDeleter };
      this.addPerformer(performer50);

      // Implementation
      object[] performer51 = { "PreDelete", "Implementation20", preDeleter };
      this.addPerformer(performer51);

      // InstantiatesLink20
      object[] performer52 = { "PreDelete", "InstantiatesLink20", new InstantiatesLinkPreDeletePerformer() };
      this.addPerformer(performer52);

      GeneralizationLinkPostMovePerformer20 linkPostMover = new GeneralizationLinkPostMovePerformer20();

      // Generalization
      object[] performer53 = { "PostMove", "Generalization20", "design", linkPostMover };
      this.addPerformer(performer53);

      // Implementation
      object[] performer54 = { "PostMove", "Implementation20", "design", linkPostMover };
      this.addPerformer(performer54);

      // InstantiatesLink20
      object[] performer55 = { "PostMove", "InstantiatesLink20", new InstantiatesLinkPostMovePerformer() };
      this.addPerformer(performer55);

      GeneralizationLinkPerformer20 linkPerformer20 = new GeneralizationLinkPerformer20();
      // Generalization
      object[] performer56 = { "Link", "Generalization20", linkPerformer20 };
      this.addPerformer(performer56);

      // Implementation
      object[] performer57 = { "Link", "Implementation20", linkPerformer20 };
      this.addPerformer(performer57);

      // InstantiatesLink20
      object[] performer58 = { "Link", "InstantiatesLink20", new InstantiatesLinkPerformer() };
      this.addPerformer(performer58);

      // GetRegistrationClass entries map an element key to the performer that names its
      // registration class. For example, Operation20 maps to OperationRegPropertyPerformer, which
      // answers rc:design:Operation20 or rc:design:Constructor20.
      object[] performer59 = { "GetRegistrationClass", "ClassDiagram20", new ClassDiagramRegistrationClassPerformer() };
      this.addPerformer(performer59);

      object[] performer60 = { "GetRegistrationClass", "Class20", new ClassRegPropertyPerformer() };
      this.addPerformer(performer60);

      object[] performer61 = { "GetRegistrationClass", "Interface20", new InterfaceRegPropertyPerformer() };
      this.addPerformer(performer61);

      object[] performer62 = { "GetRegistrationClass", "Enumeration", new EnumerationRegPropertyPerformer() };
      this.addPerformer(performer62);

      object[] performer63 = { "GetRegistrationClass", "DataType", new DataTypeRegPropertyPerformer() };
      this.addPerformer(performer63);

      object[] performer64 = { "GetRegistrationClass", "EnumerationLiteral", new EnumerationLiteralRegPropertyPerformer() };
      this.addPerformer(performer64);

      object[] performer65 = { "GetRegistrationClass", "AssociationClass", new AsociationClassRegPropertyPerformer() };
      this.addPerformer(performer65);

      object[] performer66 = { "GetRegistrationClass", "AssociationClassLinkAspect", new AsociationClassLinkAspectRegPropertyPerformer() };
      this.addPerformer(performer66);

      object[] performer67 = { "GetRegistrationClass", "Operation20", new OperationRegPropertyPerformer() };
      this.addPerformer(performer67);

      object[] performer68 = { "GetRegistrationClass", "Property20", new AttributeRegPropertyPerformer() };
      this.addPerformer(performer68);

      // mod_shapeParameter maps to OldParameterRegPropertyPerformer, which answers "Parameter" for
      // every element and metaclass.
      object[] performer69 = { "GetRegistrationClass", "mod_shapeParameter", new OldParameterRegPropertyPerformer() };
      this.addPerformer(performer69);

      // Pasting Dependency20 uses the "mf:design:Namespace" key, while the Create entry for the
      // same link uses "mt:design:Namespace".
      object[] performer70 = { "PasteElement", "Dependency20", "mf:design:Namespace", new DependencyLinkPastePerformer() };
      this.addPerformer(performer70);

      // The reference-collection updater takes only a diagram key and the updater.
      object[] performer71 = { "rc:Design Package Diagram 20", new BasicDefaultDiagramUpdater() };
      this.addReferenceCollectionUpdater(performer71);

      // One BilevelNodeReferenceUpdater is registered for Interface20, Enumeration, DataType,
      // AssociationClass20, Operation20, Constructor20, Attribute20 and EnumerationLiteral, each
      // on both the package and the class diagram 2.0 keys. That gives sixteen pairs sharing the
      // one instance.
      BilevelNodeReferenceUpdater interfaceNodeReferenceUpdater = new BilevelNodeReferenceUpdater();
      object[] performer72 = { "rc:design:Interface20", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer72);

      object[] performer73 = { "rc:design:Interface20", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer73);

      object[] performer74 = { "Enumeration", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer74);

      object[] performer75 = { "Enumeration", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer75);

      object[] performer76 = { "DataType", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer76);

      object[] performer77 = { "DataType", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer77);

      object[] performer78 = { "rc:design:AssociationClass20", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer78);

      object[] performer79 = { "rc:design:AssociationClass20", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer79);

      object[] performer80 = { "rc:design:Operation20", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer80);

      object[] performer81 = { "rc:design:Constructor20", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer81);

      object[] performer82 = { "rc:design:Operation20", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer82);

      object[] performer83 = { "rc:design:Constructor20", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer83);

      object[] performer84 = { "rc:design:Attribute20", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer84);

      object[] performer85 = { "rc:design:Attribute20", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer85);

      object[] performer86 = { "EnumerationLiteral", "rc:Design Package Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer86);

      object[] performer87 = { "EnumerationLiteral", "rc:Design Class Diagram 20", interfaceNodeReferenceUpdater };
      this.addNodeReferenceUpdater(performer87);

      // Class20 gets its own DesignClassReferenceUdater20 on both diagram keys instead of the
      // bilevel updater.
      DesignClassReferenceUdater20 classUpdater = new DesignClassReferenceUdater20();
      object[] performer88 = { "rc:design:Class20", "rc:Design Class Diagram 20", classUpdater };
      this.addNodeReferenceUpdater(performer88);

      object[] performer89 = { "rc:design:Class20", "rc:Design Package Diagram 20", classUpdater };
      this.addNodeReferenceUpdater(performer89);

      // EmptyNodeReferenceUpdater is shared by Part20 and CollaborationOccurrence20. The
      // collaboration entries add "rc:design:Class20" as a third key before the updater.
      EmptyNodeReferenceUpdater emptyUpdater = new EmptyNodeReferenceUpdater();
      object[] performer90 = { "Part20", "rc:Design Class Diagram 20", emptyUpdater };
      this.addNodeReferenceUpdater(performer90);

      object[] performer91 = { "Part20", "rc:Design Package Diagram 20", emptyUpdater };
      this.addNodeReferenceUpdater(performer91);

      object[] performer92 = { "CollaborationOccurrence20", "rc:Design Class Diagram 20", "rc:design:Class20", emptyUpdater };
      this.addNodeReferenceUpdater(performer92);

      object[] performer93 = { "CollaborationOccurrence20", "rc:Design Package Diagram 20", "rc:design:Class20", emptyUpdater };
      this.addNodeReferenceUpdater(performer93);

      // Link updater arrays start with a null slot. The ClassLinkReferenceUpdater20 entries put
      // the classifier key second, and the ClassifierToClassLinkReferenceUpdater20 entries below
      // add a second null, so the same six keys sit third.
      ClassLinkReferenceUpdater20 classLinkUpdater = new ClassLinkReferenceUpdater20();
      object[] performer94 = { null, "rc:design:Namespace20", classLinkUpdater };
      this.addLinkReferenceUpdater(performer94);

      object[] performer95 = { null, "rc:design:Class20", classLinkUpdater };
      this.addLinkReferenceUpdater(performer95);

      object[] performer96 = { null, "rc:design:Interface20", classLinkUpdater };
      this.addLinkReferenceUpdater(performer96);

      object[] performer97 = { null, "rc:design:AssociationClass20", classLinkUpdater };
      this.addLinkReferenceUpdater(performer97);

      object[] performer98 = { null, "Enumeration", classLinkUpdater };
      this.addLinkReferenceUpdater(performer98);

      object[] performer99 = { null, "DataType", classLinkUpdater };
      this.addLinkReferenceUpdater(performer99);

      ClassifierToClassLinkReferenceUpdater20 classifierLinkUpdater = new ClassifierToClassLinkReferenceUpdater20();
      object[] performer100 = { null, null, "rc:design:Namespace20", classifierLinkUpdater };
      this.addLinkReferenceUpdater(performer100);

      object[] performer101 = { null, null, "rc:design:Class20", classifierLinkUpdater };
      this.addLinkReferenceUpdater(performer101);

      object[] performer102 = { null, null, "rc:design:Interface20", classifierLinkUpdater };
      this.addLinkReferenceUpdater(performer102);

      object[] performer103 = { null, null, "rc:design:AssociationClass20", classifierLinkUpdater };
      this.addLinkReferenceUpdater(performer103);

      object[] performer104 = { null, null, "Enumeration", classifierLinkUpdater };
      this.addLinkReferenceUpdater(performer104);

      object[] performer105 = { null, null, "DataType", classifierLinkUpdater };
      this.addLinkReferenceUpdater(performer105);

      // A null element key with the package diagram key registers the plain NodeReferenceUpdater;
      // the Object entry after it names its element key explicitly.
      NodeReferenceUpdater basicNodeUpdater = new NodeReferenceUpdater();
      object[] performer106 = { null, "rc:Design Package Diagram 20", basicNodeUpdater };
      this.addNodeReferenceUpdater(performer106);

      ObjectReferenceUpdater objectReferenceUpdater = new ObjectReferenceUpdater();
      object[] performer107 = { "Object", "rc:Design Package Diagram 20", objectReferenceUpdater };
      this.addNodeReferenceUpdater(performer107);
    }

  }
}

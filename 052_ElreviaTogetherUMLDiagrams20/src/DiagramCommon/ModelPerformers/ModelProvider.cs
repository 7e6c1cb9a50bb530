/*
 * Registers a fixed table of model performers with the base ModelExtensionProvider. Each
 * registration is an Object array whose first item is an IModelPerformerType constant. Property
 * performer entries then give a property name, a target (either CPP.design or an element type name
 * such as KernelAssociation20) and the performer instance. Child-reference entries give only the
 * type name and a ChildPropertyReferencesPerformer. The constructor passes the group to the base
 * class and then runs Init, so the whole table is in place once construction returns. For each
 * link type, the reference performers are followed by a child-reference entry naming those same
 * properties.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.ModelPerformers
{
    using System;

    using Elrevia.Together.Framework.ModuleManager;
    using Elrevia.Together.ModelBasics.DesignPerformers;
    using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
    using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties;
    using Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.ModelPerformers.Properties.Inplace;

    using CPP = Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties.ConstitutionPropertyPerformer;

    /// <summary>
    /// Holds no state of its own; everything it contributes is pushed into the base class through
    /// the addPerformer calls in Init.
    /// </summary>
    internal class ModelProvider : ModelExtensionProvider
    {
        /// <summary>
        /// The base constructor runs first with the group, so Init adds performers to an already
        /// initialised base.
        /// </summary>
        public ModelProvider(String group) : base(group) { Init(); }

        /// <summary>
        /// Registers entries in source order and creates most performer objects inline, so each
        /// provider instance gets its own performers except where a shared Instance is passed.
        /// </summary>
        private void Init()
        {
            // own properties:
            base.addPerformer(new Object[]
                { IModelPerformerType.CPROPERTY_PERFORMER, "$ExtendsText", CPP.design, new ExtendsTextPropertyPerformer20() }
            );
            // $ImplementsText pairs with $ExtendsText above: both target CPP.design and use a
            // dedicated performer class rather than a generic one built from the property name.
            base.addPerformer(new Object[]
                { IModelPerformerType.CPROPERTY_PERFORMER, "$ImplementsText", CPP.design, new ImplementsTextPropertyPerformer20()}
            );
            // The property name is given both as the registration key and to the
            // BooleanPropertyPerformer constructor; keep the two strings identical when editing
            // either.
            base.addPerformer(new Object[]
                { IModelPerformerType.CPROPERTY_PERFORMER, "@mod__abstract", CPP.design, new BooleanPropertyPerformer("@mod__abstract")}
            );
            base.addPerformer(new Object[]
                { IModelPerformerType.CPROPERTY_PERFORMER, "@mod__final", CPP.design, new BooleanPropertyPerformer("@mod__final")}
            );
            // Combined performers take a type name first and the property name second. Here
            // RedefinesLink20 backs @redefines, and every combined entry in this method passes
            // null and false as the last two arguments.
            base.addPerformer(new Object[] {
                    IModelPerformerType.CPROPERTY_PERFORMER, "@redefines", CPP.design, new CombinedPropertyPerformer
                    (
                           "RedefinesLink20", "@redefines", null, false
                    )
              }
            );
            // RequiredInterface20 also gets label and stereotype performers and its own
            // child-reference entry near the end of Init.
            base.addPerformer(new Object[] {
                    IModelPerformerType.CPROPERTY_PERFORMER, "required_interface", CPP.design, new CombinedPropertyPerformer
                    (
                        "RequiredInterface20", "required_interface", null, false
                    )
              }
            );
            // Same shape as required_interface; ProvidedInterface20 likewise gets label and
            // stereotype performers further down.
            base.addPerformer(new Object[] {
                    IModelPerformerType.CPROPERTY_PERFORMER, "provided_interface", CPP.design, new CombinedPropertyPerformer
                    (
                        "ProvidedInterface20", "provided_interface", null, false
                    )
              }
            );
            // Unlike the earlier combined entries, the first argument classifierBehavior has no
            // registration of its own elsewhere in Init.
            base.addPerformer(new Object[] {
                    IModelPerformerType.CPROPERTY_PERFORMER, "classifier_behavior", CPP.design, new CombinedPropertyPerformer
                    (
                        "classifierBehavior", "classifier_behavior", null, false
                    )
              }
            );

            // port

            base.addPerformer(new Object[]
                { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "$inplace_string", "Port20", new PortInplacePropertyPerformer() }
            );
            // Declares $inplace_string, registered just above as a reference property of Port20,
            // as Port20's child reference. This entry uses the single-name constructor, while the
            // link types below pass several names.
            base.addPerformer(new Object[]
                { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "Port20", new ChildPropertyReferencesPerformer("$inplace_string") }
            );

            // Qualified name
            base.addPerformer( new Object[] {
                  	IModelPerformerType.CPROPERTY_PERFORMER, "$qualified_name", CPP.design, new QNamePropertyPerformer()
            });

            // add KernelAssociation20

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@directed", "KernelAssociation20", new BooleanPropertyPerformer("@directed")
            });

            // Visibility uses BaseVisibilityPropertyPerformer built with the property name, like
            // the Boolean entries. The client block, from @clientVisibility through
            // @clientNavigability, is repeated below for the supplier end in the same order:
            // visibility, unique, ordered, derived, derived union, navigability.
            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@clientVisibility", "KernelAssociation20", new BaseVisibilityPropertyPerformer("@clientVisibility")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@clientIsUnique", "KernelAssociation20", new BooleanPropertyPerformer("@clientIsUnique")
            });
            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@clientIsOrdered", "KernelAssociation20", new BooleanPropertyPerformer("@clientIsOrdered")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@clientIsDerived", "KernelAssociation20", new BooleanPropertyPerformer("@clientIsDerived")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@clientIsDerivedUnion", "KernelAssociation20", new BooleanPropertyPerformer("@clientIsDerivedUnion")
            });

            // Each end's navigability has its own performer class,
            // ClientNavigablePropertyPerformer here and SupplierNavigablePropertyPerformer below,
            // instead of a performer constructed with the property name.
            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@clientNavigability", "KernelAssociation20", new ClientNavigablePropertyPerformer()
            });

            // Supplier end: the same six properties as the client block, each prefixed with
            // @supplier instead of @client.
            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@supplierVisibility", "KernelAssociation20", new BaseVisibilityPropertyPerformer("@supplierVisibility")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@supplierIsUnique", "KernelAssociation20", new BooleanPropertyPerformer("@supplierIsUnique")
            });
            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@supplierIsOrdered", "KernelAssociation20", new BooleanPropertyPerformer("@supplierIsOrdered")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@supplierIsDerived", "KernelAssociation20", new BooleanPropertyPerformer("@supplierIsDerived")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@supplierIsDerivedUnion", "KernelAssociation20", new BooleanPropertyPerformer("@supplierIsDerivedUnion")
            });

            base.addPerformer(new Object[] {
                IModelPerformerType.CPROPERTY_PERFORMER, "@supplierNavigability", "KernelAssociation20", new SupplierNavigablePropertyPerformer()
            });

            base.addPerformer(new Object[]
                { IModelPerformerType.CPROPERTY_PERFORMER, "@directed", "KernelAssociation20", new BooleanPropertyPerformer("@directed") }
            );
            // LinkTypePropertyPerformer is constructed without a property name argument, unlike
            // the Boolean and visibility performers above.
            base.addPerformer(new Object[]
                { IModelPerformerType.CPROPERTY_PERFORMER, "@link", "KernelAssociation20", new LinkTypePropertyPerformer() }
            );

            // Label and association-class references go through
            // DelegatingToEntityPropertyPerformer.Instance; that single shared object is
            // registered for every delegating entry in this method, across all link types.
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "KernelAssociation20", DelegatingToEntityPropertyPerformer.Instance }
            );

            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@associationAsClass", "KernelAssociation20", DelegatingToEntityPropertyPerformer.Instance }
            );

            // Stereotype performers are created fresh for each type, whereas the delegating
            // performer is shared.
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "KernelAssociation20", new EntityStereotypePropertyPerformer() }
            );

            // The Boolean argument selects the end. True accompanies each client-side property
            // name and false each supplier-side one, for the Inplace1, Inplace2 and Inplace3
            // performers alike.
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "clientCardinality", "KernelAssociation20", new AssociationLinkInplace1PropertyPerformer(true) }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "supplierCardinality", "KernelAssociation20", new AssociationLinkInplace1PropertyPerformer(false) }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "$associationEndClientPropertiesInplace", "KernelAssociation20", new AssociationLinkInplace2PropertyPerformer(true) }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "$associationEndSupplierPropertiesInplace", "KernelAssociation20", new AssociationLinkInplace2PropertyPerformer(false) }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "$associationRoleClientInplace", "KernelAssociation20", new AssociationLinkInplace3PropertyPerformer(true) }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "$associationRoleSupplierInplace", "KernelAssociation20", new AssociationLinkInplace3PropertyPerformer(false) }
            );
            // Lists exactly the nine reference properties registered for KernelAssociation20
            // above. This entry passes an explicit string array, while the other types use the
            // argument-list form.
            base.addPerformer(new Object[]
                    { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "KernelAssociation20", new ChildPropertyReferencesPerformer(new string[]{
                      "@label", "@associationAsClass", "@stereotype",
                      "$associationEndClientPropertiesInplace", "$associationEndSupplierPropertiesInplace",
                      "$associationRoleClientInplace", "$associationRoleSupplierInplace",
                      "clientCardinality", "supplierCardinality"
                    }) }
            );

            // add Dependency20 DelegatingToEntityPropertyPerformer
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "Dependency20", DelegatingToEntityPropertyPerformer.Instance  }
            );
            // Dependency20 gets label, stereotype and both role references. Implementation20 and
            // Generalization20 below repeat the same four registrations and the same child list.
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "Dependency20", new EntityStereotypePropertyPerformer() }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@clientRole", "Dependency20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@supplierRole", "Dependency20", DelegatingToEntityPropertyPerformer.Instance }
            );
            // The child list names the four properties registered just above for Dependency20, in
            // the same order.
            base.addPerformer(new Object[]
                    { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "Dependency20", new ChildPropertyReferencesPerformer("@label", "@stereotype", "@clientRole", "@supplierRole") }
            );

            // add Implementation20 DelegatingToEntityPropertyPerformer
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "Implementation20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "Implementation20", new EntityStereotypePropertyPerformer() }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@clientRole", "Implementation20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@supplierRole", "Implementation20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "Implementation20", new ChildPropertyReferencesPerformer("@label", "@stereotype", "@clientRole", "@supplierRole") }
            );

            // CONNECTOR
            //-------------------------------------------------------------------------
            // --add DelegatingToEntityPropertyPerformer for "@label"
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "rc:connector20", DelegatingToEntityPropertyPerformer.Instance }
            );

            // --add EntityStereotypePropertyPerformer for "@stereotype"
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "rc:connector20", new EntityStereotypePropertyPerformer() }
            );

            // --add ChildPropertyReferencesPerformer
            base.addPerformer(new Object[]
                { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "rc:connector20", new ChildPropertyReferencesPerformer("@label", "@stereotype") }
            );

            // add Generalization20
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "Generalization20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "Generalization20", new EntityStereotypePropertyPerformer() }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@clientRole", "Generalization20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@supplierRole", "Generalization20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "Generalization20", new ChildPropertyReferencesPerformer("@label", "@stereotype", "@clientRole", "@supplierRole") }
            );
            // The interface link types get only label and stereotype, with no role references, so
            // their child lists hold two names. These are the types named first in the combined
            // required_interface and provided_interface performers at the top of Init.
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "RequiredInterface20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "RequiredInterface20", new EntityStereotypePropertyPerformer() }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "RequiredInterface20", new ChildPropertyReferencesPerformer("@label", "@stereotype") }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@label", "ProvidedInterface20", DelegatingToEntityPropertyPerformer.Instance }
            );
            base.addPerformer(new Object[]
                    { IModelPerformerType.REFERENCE_PROPERTY_PERFORMER, "@stereotype", "ProvidedInterface20", new EntityStereotypePropertyPerformer() }
            );
            // Final registration; ProvidedInterface20 mirrors RequiredInterface20 entry for entry.
            base.addPerformer(new Object[]
                    { IModelPerformerType.CHILD_REFERENCES_PERFORMER, "ProvidedInterface20", new ChildPropertyReferencesPerformer("@label", "@stereotype") }
            );
        }
    }
}

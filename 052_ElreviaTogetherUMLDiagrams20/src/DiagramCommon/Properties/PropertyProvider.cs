/*
 * Registers inspector properties for the 2.0 diagram elements with the base
 * PropertyExtensionProvider. Init adds factories for the properties that ModelProvider registers
 * model performers for under the same names: @mod__abstract, @mod__final, required_interface,
 * provided_interface, classifier_behavior, $ImplementsText and $ExtendsText. The other three
 * methods attach ordered lists of property ids to the link types Generalization20,
 * Implementation20, Dependency20 and KernelAssociation20. The constructor runs all four steps
 * right after the base constructor, so the registrations exist once the provider is built.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties
{
    using System;

    using Elrevia.Together.OpenAPI3.Inspector;
    using Elrevia.Together.OpenAPI3.Inspector.Basics;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    using Elrevia.Together.OpenAPI3.Resources;
    using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

    internal class PropertyProvider : PropertyExtensionProvider
    {
        public PropertyProvider( String group ) : base( group )
        {
            Init();
            InitGenLikeProperties();
            InitDependency();
            InitAssociation();
        }

        /// <summary>
        /// Looks up one resource provider and hands it to every factory; each factory receives
        /// display-name and description resource keys rather than literal text.
        /// </summary>
        private void Init()
        {
            // --- own properties
            IResProvider res = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider();

            // Abstract
            base.AddPropertyFactory( new PropertyFactory( "$property.common20.abstract",
                "@mod__abstract", "$editor.boolean", "$property.category.general",
                "Property.Common20.Abstract.DisplayName", "Property.Common20.Abstract.Description", res ) );

            // Final
            base.AddPropertyFactory( new PropertyFactory( "$property.common20.final",
                "@mod__final", "$editor.boolean", "$property.category.general",
                "Property.Common20.Final.DisplayName", "Property.Common20.Final.Description", res ) );

            // Custom-editor factories take no editor id or category string, only an id, the model
            // property name, the two resource keys, res and the editor type.
            base.AddPropertyFactory( new CustomEditorPropertyFactory( "$property.common20.required_interface",
                "required_interface", "Property.RequiredInterface.DisplayName",
                "Property.RequiredInterface.Description", res, typeof(RequiredInterfaceEditor) ) );

            base.AddPropertyFactory( new CustomEditorPropertyFactory( "$property.common20.provided_interface",
                "provided_interface", "Property.ProvidedInterface.DisplayName",
                "Property.ProvidedInterface.Description", res, typeof(ProvidedInterfaceEditor) ) );

            // classifier_behavior is given a chooser type, where the other custom-editor entries
            // are given editor types.
            base.AddPropertyFactory( new CustomEditorPropertyFactory( "$property.common20.classifier_behavior",
                "classifier_behavior", "Property.ClassifierBehavior.DisplayName",
                "Property.ClassifierBehavior.Description", res, typeof(ClassifierBehaviorChooser) ) );

            // $ImplementsText and $ExtendsText are the text properties that ModelProvider backs
            // with ImplementsTextPropertyPerformer20 and ExtendsTextPropertyPerformer20.
            base.AddPropertyFactory( new CustomEditorPropertyFactory( "$property.common20.implements",
                "$ImplementsText", "Property.Implements.DisplayName",
                "Property.Implements.Description", res, typeof(ImplementsEditor) ) );
            base.AddPropertyFactory( new CustomEditorPropertyFactory( "$property.common20.extends_classifier",
                "$ExtendsText", "Property.Extends.DisplayName",
                "Property.Extends.Description", res, typeof(ExtendsEditor) ) );
        }

        /// <summary>
        /// One array is shared by both generalization-like types, so an edit to it changes the
        /// property list of both.
        /// </summary>
        private void InitGenLikeProperties()
        {
            // Generalization20 / Implementation20
            string[] props =
            {
                "$property.common.name",
                "$property.common.client",
                "$property.common.supplier",
                "$property.design.class.label",
                "$property.design.class.client_role",
                "$property.design.class.supplier_role",
                "$property.common.link_stereotype",
                "$property.common.custom_property",
                "$property.common.description"
            };
            base.AddPropertyInfo( props, "Generalization20" );
            base.AddPropertyInfo( props, "Implementation20" );
        }

        /// <summary>
        /// Dependency20 differs from the generalization list: it uses $property.common.label in
        /// place of $property.design.class.label and places it after the role entries.
        /// </summary>
        private void InitDependency()
        {
            // Dependency20
            string[] props =
            {
                "$property.common.name",
                "$property.common.client",
                "$property.common.supplier",
                "$property.design.class.client_role",
                "$property.design.class.supplier_role",
                "$property.common.label",
                "$property.common.link_stereotype",
                "$property.common.custom_property",
                "$property.common.description"
            };
            base.AddPropertyInfo( props, "Dependency20" );
        }

        /// <summary>
        /// Ten client-end ids are followed by ten supplier-end ids in the same order: multiplicity,
        /// visibility, ordered, unique, qualifier, navigable, derived, union, redefines, subsets.
        /// Description and custom_property come last, in the opposite order from the other lists.
        /// </summary>
        private void InitAssociation()
        {
            // KernelAssociation20
            string[] props = {
                              "$property.common.name",
                              "$property.common.client",
                              "$property.common.supplier",
                              "$property.common.label",
                              "$property.common.client_role",
                              "$property.common.supplier_role",
                              "$property.common.link_type",
                              "$property.common.directed",
                              "$property.common.associated_class",
                              "$property.common.link_stereotype",
                              "$property.common.client_multiplicity",
                              "$property.common.client_visibility",
                              "$property.common.client_ordered",
                              "$property.common.client_unique",
                              "$property.common.client_qualifier",
                              "$property.common.client_navigable",
                              "$property.common.client_derived",
                              "$property.common.client_union",
                              "$property.common.client_redefines",
                              "$property.common.client_subsets",
                              "$property.common.supplier_multiplicity",
                              "$property.common.supplier_visibility",
                              "$property.common.supplier_ordered",
                              "$property.common.supplier_unique",
                              "$property.common.supplier_qualifier",
                              "$property.common.supplier_navigable",
                              "$property.common.supplier_derived",
                              "$property.common.supplier_union",
                              "$property.common.supplier_redefines",
                              "$property.common.supplier_subsets",
                              "$property.common.description",
                              "$property.common.custom_property"
                             };
            // Only this call passes a third argument, design; the other AddPropertyInfo calls use
            // the two-argument form.
            base.AddPropertyInfo( props, "KernelAssociation20", "design" );
        }
    }
}

/*
 * Builds the property inspector setup for component diagrams. It registers the stereotype combo
 * editor, the factories for the component's stereotype and type properties, and the property id
 * lists shown for subsystems, components and the diagram itself. The stereotype factory refers to
 * the editor only by the id "$editor.component.stereotype", which is the id
 * ComponentStereotypeEditor passes to its base, so the two must stay in step.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Properties
{
    using Elrevia.Together.InternalAPI.Inspector;
    using Elrevia.Together.OpenAPI3.Inspector;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    using Elrevia.Together.OpenAPI3.Resources;
    using Elrevia.Together.OpenAPI3.Inspector.Basics;
  
    public class ComponentPropertyProvider : PropertyExtensionProvider
    {
        public ComponentPropertyProvider(string group)
            : base(group)
        {
            addPropertyEditors();
            addPropertyFactories();
            addElementPropInfo();
            addDiagramPropInfo();
        }

        #region internal methods

        private void addPropertyEditors()
        {
            AddPropertyEditor(new ComponentStereotypeEditor());
        }

        /// <summary>
        /// PropertyFactories determine what Properties will be present in the IDE.
        /// </summary>
        private void addPropertyFactories()
        {
            IResProvider provider = ResourcesAccess.ResManager.CallerResourceProvider();
            // The stereotype uses a multi-value factory bound to the "@stereotype" model property
            // and to the stereotype combo editor. Its display name and description are read from
            // the caller's resources.
            AddPropertyFactory(new MultiValuePropertyFactory(
                "$property.component.stereotype", "@stereotype", "$editor.component.stereotype", 
                "$property.category.general", "Property.Component.Stereotype.DisplayName",
                "Property.Component.Stereotype.Description", provider));
            
            // Type is a plain factory on the "$type" property, the same value that
            // ComponentTranslator shows after the name as name:type.
            AddPropertyFactory(
                new PropertyFactory("$property.component.type", "$type", 
                "$property.category.general", "Property.Component.Type.DisplayName",
                "Property.Component.Type.Description", provider));
        }

        private void addElementPropInfo()
        {
            // Subsystems get only the common property ids, including the common stereotype rather
            // than the component combo.
            string[] t = 
            {
                "$property.common.name", "$property.common.foregroundcolor",
                "$property.common.backgroundcolor", "$property.common.stereotype",
                "$property.common.explanation", "$property.common.custom_property",
                "$property.common.description", "$property.common.visibility",
            };
            AddPropertyInfo(t, "Subsystem");

            //Component Specific
            t = new string[] 
            { 
                "$property.common.name", "$property.common.foregroundcolor",
                "$property.common.backgroundcolor", "$property.component.stereotype", 
                "$property.component.type", "$property.common.explanation",
                "$property.common.custom_property", "$property.common.description", 
                "$property.common.visibility"
            };

            // Components swap in their own stereotype entry and add the type property; the other
            // ids match the subsystem list.
            AddPropertyInfo(t, "Component");
        }

        private void addDiagramPropInfo()
        {
            string[] t =
            {
                "$property.common.alias", "$property.common.name",
                "$property.common.diagram_stereotype", "$property.common.custom_property",
                "$property.common.description", @"$property.common.foregroundcolor",
                "$property.common.backgroundcolor", 
            };
            // The diagram itself lists alias, diagram stereotype and the common entries, with no
            // visibility or explanation.
            AddPropertyInfo(t, "Component Diagram");
        }
        #endregion
    }
}

/*
 * Supplies the properties of an implementation link element. A fixed list of property names is
 * built once. GetValue resolves the name, client, supplier, read-only flag and language from the
 * link's ends or its parent element. Every other name, including the two generic-parameter
 * entries, is passed on to the inheritance base performer.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using static Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;
using System.Collections;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties {
    /// <summary>
    ///  Property performance for an Implementation link
    /// </summary>
    public class ImplementationLinkPropertyPerformer : InheritanceBasePropertyPerformer {
        
        // names of properties
        private static IList SCI_PROPERTIES;
        
        /// <summary>
        /// The static constructor fills the list once. PropertyNames hands out this same list
        /// instance for every element, in the order the names are added here.
        /// </summary>
        static ImplementationLinkPropertyPerformer() {
            SCI_PROPERTIES = new ArrayList();
            SCI_PROPERTIES.Add(PROP_NAME);
            SCI_PROPERTIES.Add(PROP_CLIENT);
            SCI_PROPERTIES.Add(PROP_SUPPLIER);
            SCI_PROPERTIES.Add(PROP_READONLY);
            SCI_PROPERTIES.Add(PROP_LANGUAGE);
            SCI_PROPERTIES.Add(PROP_GENERIC_PARAMETERS);
            SCI_PROPERTIES.Add(PROP_GENERIC_PARAMETERS_TEXT);
        }
        
        protected override string GetValue(Element element, string propName) {
            string value = null;
            // Is null when the element is not an Entity. Only the PROP_NAME case uses it.
            Entity entity = element as Entity;
            
            switch(propName) {
                case PROP_NAME :
                    // The link's name is taken from the supplier's qualified name, not from a name
                    // stored on the link itself.
                    value = SciUtils.InheritanceLink.getSupplierQualifiedName(entity);
                    break;
                case PROP_CLIENT :
                    // A link without a resolvable source leaves the value null.
                    var source = SciUtils.InheritanceLink.getLinkSource(element);
                    if (source != null)
                        value = source.Name;
                    break;
                case PROP_SUPPLIER :
                    var target = SciUtils.InheritanceLink.getLinkDestination(element);
                    if (target != null)
                    	value = target.Name;
                    break;
                case PROP_READONLY :
                    // Boolean.ToString yields "True" or "False".
                    value = IsReadOnly(element).ToString();
                    break;
                case PROP_LANGUAGE :
                    // The language is read from the parent element, which must be a PropertyMap or
                    // the cast throws.
                    value = ((PropertyMap) element.getParent()).getPropertyValue(PROP_LANGUAGE);
                    break;
                default :
                    value = base.GetValue(element, propName);
                    break;
            }
            return value;
        }
        
        protected override ICollection PropertyNames(Element element) {
            return SCI_PROPERTIES;
        }
    }
}

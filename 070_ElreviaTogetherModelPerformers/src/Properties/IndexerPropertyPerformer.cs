/*
 * Reports the properties of an indexer member. It reuses the property-member performer and adds a
 * fixed set of names plus the element's tag names. Properties takes the base enumeration and
 * appends one ParamsPropertyAdapter per parameter of the underlying code function. It merges the
 * two when the base returns anything.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using static Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths.Elements;
using Elrevia.Together.InternalAPI.Util;
using System.Collections;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties {
    /// <summary>
    ///  Property performance for an indexer
    /// </summary>
    public class IndexerPropertyPerformer : PropertyPropertyPerformer {
        /// <summary>
        /// Static name set, filled once by the static constructor. PropertyNames copies it into a
        /// new set on each call.
        /// </summary>
        private static Hashset SCI_PROPERTIES = new Hashset();
        static IndexerPropertyPerformer() {
            SCI_PROPERTIES.Add(PROP_ALIAS);
            SCI_PROPERTIES.Add(PROP_ASSOCIATES);
            SCI_PROPERTIES.Add(PROP_DOCCOMMENT);
            SCI_PROPERTIES.Add(PROP_STEREOTYPE);
            SCI_PROPERTIES.Add(PROP_ASSOCIATES);
            SCI_PROPERTIES.Add("$Getter");
            SCI_PROPERTIES.Add(PROP_NAME);
            SCI_PROPERTIES.Add("$Setter");
            SCI_PROPERTIES.Add(PROP_SEALED);
            SCI_PROPERTIES.Add(PROP_EXTERN);
            SCI_PROPERTIES.Add(PROP_LANGUAGE);
            SCI_PROPERTIES.Add(PROP_NEW);
            SCI_PROPERTIES.Add(PROP_VISIBILITY);
            SCI_PROPERTIES.Add("$typeName");
            SCI_PROPERTIES.Add("$shortType");
            SCI_PROPERTIES.Add("$TypeRefElement");
            SCI_PROPERTIES.Add(PROP_PARAMS);
            SCI_PROPERTIES.Add(PROP_BODY);
            SCI_PROPERTIES.Add("$abstract");
            SCI_PROPERTIES.Add(PROP_OVERRIDE);
            SCI_PROPERTIES.Add(PROP_VIRTUAL);
            SCI_PROPERTIES.Add(PROP_READONLY);
            SCI_PROPERTIES.Add(PROP_CODE);
            SCI_PROPERTIES.Add(PROP_SINCE);
        }
        
        /// <summary>
        /// Collects the base performer's properties first, then the indexer parameters, so both
        /// sources appear in one enumeration.
        /// </summary>
        protected override PropertyEnumeration Properties(Element element, string propName) {
            PropertyEnumeration tmEnum = base.Properties(element, propName);
            // Is null when the code element is not a SciFunction. The parameter loop then throws,
            // and the catch below leaves the parameter list empty.
            SciFunction entity = SciUtils.FindCodeElement(element) as SciFunction;
            ArrayList paramList = new ArrayList();
            try {
                // A null name means all properties are wanted. Otherwise parameters are listed
                // only for "$Parameters".
                if( (propName == null) 
                 || (propName.Equals("$Parameters")) ) {
                    foreach(object param in entity.ParameterList.Parameters) {
                        paramList.Add(new ParamsPropertyAdapter(param as SciParameter, element));
                    }
                }
            }
            catch (System.Exception e) {
                // Any failure while reading parameters is logged, and the method carries on with
                // whatever adapters were already added.
                GlobalLog.Instance.TraceException ("ModelPerformers", this, e );
            }
            
            // Built even from an empty list, so the method never returns null on this path.
            PropertyEnumeration sciEnum = Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreatePropertyEnumeration(paramList);
            if(tmEnum != null) {
                // The base entries come first, then the parameter adapters.
                return PropertyEnumerationMerger.createMerged(new PropertyEnumeration[] {tmEnum, sciEnum});
            }
            return sciEnum;
        }
        
        protected override ICollection PropertyNames(Element element) {
            // A fresh set on each call, so adding the element's tag names never changes the shared
            // static set.
            Hashset answer = new Hashset();
            answer.AddRange(SCI_PROPERTIES);
            answer.AddRange(getTagPropertyNames(element));
            return answer;
        }
    }
}

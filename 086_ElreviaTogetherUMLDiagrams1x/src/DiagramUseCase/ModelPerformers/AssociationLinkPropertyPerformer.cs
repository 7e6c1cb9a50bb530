/*
 * Adjusts how association links report and accept properties, normalizing direction and link kind
 * on read and blocking stereotype edits on "communicate" links.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {
  public class AssociationLinkPropertyPerformer : DMLinkPropertyPerformer {
  
         /// <summary>
         /// Elements that are not an Entity yield an empty string; unlisted properties pass
         /// straight through to the base value.
         /// </summary>
         protected override string GetValue(Element objElement, string sPropertyName) {
             Entity ent = objElement as Entity;
             if (ent == null) {
                 return "";
             };
             string value = "";
    
             switch (sPropertyName) {
                case "@directed":
                    value = base.GetValue(objElement, sPropertyName);
                    // Direction collapses to a boolean string: null, "False", "Undirected" and
                    // "Automatic" read as False; any other base value reads as True.
                    if (value == null || value == bool.FalseString || value == "Undirected" || value == "Automatic") {
                        value = bool.FalseString;
                    } else {
                        value = bool.TrueString;
                    };
                    break;
                 case "@link":
                    value = base.GetValue(objElement, sPropertyName);
                    // Only the two aggregation kinds are kept; any other value, null included, is
                    // reported as "association".
                    if (value == "aggregation" || value == "aggregationByValue" ) {
                        break;
                    };
                    value = "association";
                    break;
                default :
                    value =  base.GetValue(objElement,sPropertyName);
                    break;
             }
             return value;
         }
  
         protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue, Element template) {
             bool set = true;
             int propSize = sPropValue.Trim().Length;
             // A link whose current stereotype is "communicate" refuses every new stereotype; all
             // other cases defer to the base check.
             if ("@stereotype".Equals(sPropertyName)) {
                 string stereotype = ((PropertyMap)objElement).getPropertyValue("@stereotype");
                 if ("communicate".Equals(stereotype)) {
                     return false;
                 }
             }
             return set && base.CanSetValue(objElement, sPropertyName, sPropValue, template);
         }
     }
}

/*
 * Handles a component's external label as "name:type" text. The label is shown only for components
 * that have an @stereotype value of "interface". Edits are split on ':', and a stereotype prefix
 * on the name part is detected and separated by InplaceUtils. InternalCanSetValue runs the same
 * parsing as InternalSetValue but only asks whether each property could be set.
 */
using System;
using System.Text;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model;

using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers {
    public class ComponentExternalLabelPropertyPerformer : ExternalLabelPropertyPerformer {

		protected override bool hasExternalLabel(Element element) {
            Entity entity = ModelSearchHelper.GetEntity(element);
            PropertyEnumeration versionEnum = entity.properties("@stereotype");
            // Checks every @stereotype value, not only the first.
            while(versionEnum.hasMoreElements()) {
                if("interface" == versionEnum.next().getValue()) {
                    return true;
                }
            }
			return false;
		}

        protected override string InternalGetValue(Element element, string propName) {
			Entity entity = ModelSearchHelper.GetEntity(element);
            StringBuilder sb = new StringBuilder();
            
            string name = entity.getPropertyValue("$name");
            string type = entity.getPropertyValue("$type");
            
            sb.Append(name);
            // An empty or whitespace-only type leaves just the name. For example, name "Store"
            // with type "Repo" gives "Store:Repo".
            if(type != null && type.Trim().Length > 0) {
                sb.Append(":" + type);
            }
            return sb.ToString();
        }

        protected override bool InternalCanSetValue(Element element, string propName, string propValue, Element template) {
			Entity entity = ModelSearchHelper.GetEntity(element);
			
			// Split always yields at least one part, so the name check always runs. Parts after
			// the second are ignored: "A:B:C" is read as name "A" and type "B".
			string[] valueParts = propValue.Split(':');
			if(valueParts.Length > 0) {
			    string name = valueParts[0];
			    
			    // The stereotype from the prefix, at index 0, is checked before the remaining
			    // name, at index 1.
			    if(InplaceUtils.stereotypeIsPresent(name)) {
			        string[] stereoAndName = InplaceUtils.getNameAndStereotype(name);
                    
                    if (!entity.canSetPropertyValue("@stereotype", stereoAndName[0])){
                        return false;
                    }
                    name = stereoAndName[1];
			    }
				if(!entity.canSetPropertyValue("$name", name.Trim())) {
					return false;
				}//if
			}//if
			// The type is checked only when the text contains a colon.
			if(valueParts.Length > 1 && !entity.canSetPropertyValue("$type", valueParts[1].Trim())) {
				return false;
			}//if
			return true;
        }

        /// <summary>
        /// Parses the text the same way as InternalCanSetValue, setting the stereotype before the
        /// name. Text without a colon leaves $type unchanged.
        /// </summary>
        protected override Property InternalSetValue(Element element, string propName, string propValue, Element template) {
		    Entity entity = ModelSearchHelper.GetEntity(element);
			
			String[] valueParts = propValue.Split(':');
			if(valueParts.Length > 0) {
				String name = valueParts[0];
                if(InplaceUtils.stereotypeIsPresent(name)) {
                    String[] stereoAndName = InplaceUtils.getNameAndStereotype(name);
                    entity.setPropertyValue("@stereotype", stereoAndName[0]);
                    name = stereoAndName[1];
                }
				entity.setPropertyValue("$name", name.Trim());
			}
			if(valueParts.Length > 1) {
				entity.setPropertyValue("$type", valueParts[1].Trim());
			}
			// Returns the $name property whatever parts were set.
			return entity.getProperty("$name");
        }
    }
}

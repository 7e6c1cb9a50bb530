/*
 * Decides whether an association link may be created in a component diagram, starting from the
 * base class result. When the template's @link is "aggregation" or "aggregationByValue", it checks
 * the two ends against a table of allowed client-to-supplier metaclasses, filled in the
 * constructor, and rejects "interface"-stereotyped components. It then applies metaclass and
 * stereotype rules between the parent and the destination. Any other @link value returns the base
 * result unchanged.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers {
    public class AssociationLinkCreatePerformer : DMCreateLinkPerformer {

        /// <summary>
        /// Maps a client metaclass to a string array of allowed supplier metaclasses.
        /// AddAggregationLinkInfo replaces any earlier entry for the same client.
        /// </summary>
        private Hashtable aggregation_links = new Hashtable();
        
        public AssociationLinkCreatePerformer(){
            // An Object may aggregate only an Object. A Component may aggregate a Component or an
            // Object.
            AddAggregationLinkInfo("Object", new string[]{"Object"});
            AddAggregationLinkInfo("Component", new string[]{"Component","Object"});
        }

        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) {
            bool canCreate = base.CanCreate(parent, childMetaclass, template, source, destination);
            if (!canCreate){
                return false;
            }

            // A null or unrelated @link value skips both aggregation blocks below.
            string isAggregate = getTemplateElementProperty(template, "@link");
            if (isAggregate == "aggregation" || isAggregate == "aggregationByValue"){
                // When both ends are known, the table decides. Otherwise only the parent is
                // checked, and it must not be an interface component.
                if (destination != null && source != null){
                    canCreate = CheckParticipants(source, destination);
                }else{
                    canCreate = CheckForComponentInterface(parent);
                }
            }

            if (!canCreate){
                 return false;
            }
            
            // This second pass uses the parent as the source element and runs only when a
            // destination resolves. An element linked to itself gets no further restriction.
            if ("aggregationByValue".Equals(isAggregate) || "aggregation".Equals(isAggregate)){
                Element sourceElem = ModelSearchHelper.GetEntity(parent);
                Element destinationElem = ModelSearchHelper.GetEntity(destination);
                if(destinationElem != null) {
                    string sMetaSource = sourceElem.getUniqueName().getMetaclass();
                    string sStereotypeSource = ((PropertyMap)sourceElem).getPropertyValue("@stereotype");
                    string sMetaDestination = destinationElem.getUniqueName().getMetaclass();
                    string sStereotypeDestination = ((PropertyMap)destinationElem).getPropertyValue("@stereotype");
                
                    if(sourceElem != destinationElem) {
                        if("Component".Equals(sMetaSource)) {
                            // Every path out of this branch yields false for an interface source.
                            // A non-interface destination returns at once, and an interface
                            // destination is rejected at the next check.
                            if("interface".Equals(sStereotypeSource)) {
                                if(!"Component".Equals(sMetaDestination) || !"interface".Equals(sStereotypeDestination)) {
									return false;
								}
                            }
                            if("Node".Equals(sMetaDestination)) {
                                    canCreate = false;
                            }else if("Component".Equals(sMetaDestination) && "interface".Equals(sStereotypeDestination)){
                                    canCreate = false;
                            }
                        }
                        else if("Object".Equals(sMetaSource)) {
                            // An Object source may not aggregate a Component or a Node.
                            if("Component".Equals(sMetaDestination) || "Node".Equals(sMetaDestination)) {
                                canCreate = false;
                            }
                        }
                    }
                }
            }

			return canCreate;
		}
        
        protected void AddAggregationLinkInfo(string client, params string[] suppliers){
            aggregation_links[client] = suppliers;
        }

        /// <summary>
        /// Returns true only if the client has an entry and the supplier appears in it. An unknown
        /// client gives false, and so does ("Object", "Component").
        /// </summary>
        protected bool CheckParticipants(string client, string supplier){
            bool ret = false;
            string[] supp = aggregation_links[client] as string[];
            if (supp != null) {
				for (int i = 0, len = supp.Length; i < len; ++i) {
					if (((string)supp[i]) == supplier) {
						ret = true;
						break;
					}
				}
			}
            return ret;
        }

        /// <summary>
        /// Neither end may be an interface component. After that, the metaclasses of the two ends
        /// are looked up in the table.
        /// </summary>
        protected bool CheckParticipants(Element client, Element supplier){
            bool bOk = false;
            if(CheckForComponentInterface(supplier) && CheckForComponentInterface(client)){
                bOk = CheckParticipants(client.getUniqueName().getMetaclass(), supplier.getUniqueName().getMetaclass());
            }
            return bOk;
        }

        protected bool CheckForComponentInterface(Element element) {
            bool bOk = false;
            if(element != null) {
                string meta = element.getUniqueName().getMetaclass();
                string stereotype = ((PropertyMap)element).getPropertyValue("@stereotype");
                bOk = !("Component".Equals(meta) && "interface".Equals(stereotype));
            }
            return bOk;
        }
    }
}

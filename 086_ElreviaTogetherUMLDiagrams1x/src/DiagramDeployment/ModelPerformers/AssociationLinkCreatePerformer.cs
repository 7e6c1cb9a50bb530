/*
 * Narrows association-link creation in deployment diagrams. A link first has to pass the
 * component-diagram checks in the base class. Then an aggregation from a Node to a different
 * element is refused when that element is a Component with the "interface" stereotype.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers
{
	public class AssociationLinkCreatePerformer : Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.AssociationLinkCreatePerformer
	{
		public AssociationLinkCreatePerformer() : base()
		{
			// Records aggregation-link info for Node, with Node, Component and Object as the other
			// metaclasses, after the base constructor has run.
			AddAggregationLinkInfo("Node", "Node", "Component", "Object");
		}

		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			bool result = base.CanCreate(parent, childMetaclass, template, source, destination);
			if (!result)
			{
				return false;
			}
			
			// Plain associations keep the base result; only "aggregation" and "aggregationByValue"
			// templates reach the extra check.
			string val = getTemplateElementProperty(template, "@link");
			
			if ("aggregationByValue".Equals(val) || "aggregation".Equals(val))
			{
				Element parentEntity = ModelSearchHelper.GetEntity(parent);
				Element destEntity   = ModelSearchHelper.GetEntity(destination);
				
				// If the destination does not resolve to an element, the base result stands.
				if (destEntity != null)
				{
					string parentMetaclass = parentEntity.getUniqueName().getMetaclass();
					string destMetaclass = destEntity.getUniqueName().getMetaclass();
					string destStereotype = destEntity.getPropertyValue("@stereotype");
					
					// The check applies only when the parent is a Node and is not itself the
					// destination, so self-aggregation is not refused here.
					if ((object)parentEntity != (object)destEntity && "Node".Equals(parentMetaclass))
					{
						if ("Component".Equals(destMetaclass) && "interface".Equals(destStereotype))
						{
							result = false;
						}
					}
				}
				
			}
			
			return result;
		}
	}
}

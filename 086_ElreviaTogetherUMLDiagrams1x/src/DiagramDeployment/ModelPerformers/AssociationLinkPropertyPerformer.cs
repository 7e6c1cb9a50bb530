/*
 * Normalises and guards the properties of association links between deployment elements. GetValue
 * gives an empty @link the value "association" and folds @directed into "True" or "False".
 * CanSetValue lets the base class decide first. It then refuses aggregation kinds that do not fit
 * the metaclasses and stereotypes of the link's source and destination.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers
{
	public class AssociationLinkPropertyPerformer : DMLinkPropertyPerformer
	{
		protected override string GetValue(Element objElement, string sPropertyName) 
		{
			// An element that is not an Entity reads every property as an empty string.
			Entity entity = objElement as Entity;
			if (entity == null)
				return "";
			string PropValue = "";
			switch(sPropertyName)
			{
				case "@link":
					PropValue = base.GetValue(objElement, sPropertyName);
					// A null, empty or whitespace-only @link reads as "association".
					if ( PropValue == null || PropValue.Trim().Length == 0 )
						PropValue = "association";
					break;
				case "@directed":
					PropValue = base.GetValue(objElement, sPropertyName);
					// Only null, "False", "Undirected" and "Automatic" map to "False"; any other
					// stored value, for example "Directed" or "True", reads as "True".
					PropValue = (PropValue != null && PropValue != bool.FalseString && PropValue != "Undirected" && PropValue != "Automatic") ? bool.TrueString : bool.FalseString;
					break;
				default:
					PropValue = base.GetValue(objElement, sPropertyName);
					break;
			}
			return PropValue;
		}
		
		protected override bool CanSetValue(Element objElement, 
			string sPropertyName, string sPropValue, Element template) 
		{
			if(!base.CanSetValue(objElement, sPropertyName, sPropValue, template))
				return false;

			Link link = objElement as Link;

			bool bCanSetValue = true;

			switch(sPropertyName)
			{
				case "@link":
					// Only a change to an aggregation kind is checked here; other @link values and
					// all other properties stay allowed once the base accepts them.
					if("aggregationByValue".Equals(sPropValue) || "aggregation".Equals(sPropValue))
					{
						Element source = link.Source, destination = link.Destination;
						string sourceType  = source.getUniqueName().getMetaclass();
						string destType    = destination.getUniqueName().getMetaclass();
						string sourceStereotype = source.getPropertyValue("@stereotype");
						string destStereotype	= destination.getPropertyValue("@stereotype");
						// On a self-link, plain aggregation is allowed, but aggregationByValue is
						// refused for Component, Node and Object.
						if(source == destination)
						{
							if(("Component".Equals(sourceType) || "Node".Equals(sourceType) || "Object".Equals(sourceType)) && "aggregationByValue".Equals(sPropValue))
								bCanSetValue = false;
						}
						else
						{
							if("Component".Equals(sourceType))
							{
								// An interface Component passes this test only toward another
								// interface Component, but the check below refuses that pairing
								// too. As a result, any aggregation from an interface Component to
								// a different element ends false.
								if("interface".Equals(sourceStereotype))
								{
									if(!("Component".Equals(destType) && "interface".Equals(destStereotype)))
									{
										bCanSetValue = false;
										// The break leaves the switch at once with false.
										break;
									}
								}

								if("Node".Equals(destType))
								{
									bCanSetValue = false;
								}
								else if("Component".Equals(destType) && "interface".Equals(destStereotype))
								{
									bCanSetValue = false;
								}
							}
							else if("Node".Equals(sourceType))
							{
								// A Node source is refused only for an interface Component
								// destination, which matches
								// AssociationLinkCreatePerformer.CanCreate.
								if("Component".Equals(destType) && "interface".Equals(destStereotype))
								{
									bCanSetValue = false;
								}
							}
							else if("Object".Equals(sourceType))
							{
								// An Object source is refused when the destination is a Component
								// or a Node, so it may aggregate another Object.
								if("Component".Equals(destType) || "Node".Equals(destType))
								{
									bCanSetValue = false;
								}
							}
						}
					}
					break;
				}

			return bCanSetValue;
		}
	}
}

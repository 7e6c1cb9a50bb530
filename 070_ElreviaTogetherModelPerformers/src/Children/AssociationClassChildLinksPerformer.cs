/*
 * Builds the child links of an association class: it keeps every link the class performer finds,
 * adds one "AssociationClassConnectorAspect" link that names the class as both its ends, and keeps
 * association-end members out of ordinary association links.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Basics;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Children
{
	public class AssociationClassChildLinksPerformer : ClassChildLinksPerformer
	{
		protected override ICollection GetChildLinks(Entity parent, bool onlyNew)
		{
			// Copying the base result into a set lets the connector link be added next to the
			// inherited ones.
			Hashset set = new Hashset(base.GetChildLinks(parent, onlyNew));
			SciClass aClass = SciHelperAccess.SciHelper.FindSciElement(parent) as SciClass;
			if (aClass != null)
			{
				set.Add(SciUinDescriptorAdapter.CreateLinkUNDescriptor("AssociationClassConnectorAspect", aClass.Name, aClass, aClass));
			}
			return set;
		}

		protected override bool isSkipRequiredForAssociationLink_Resolve(SciElement parent, SciElement element, Element destination, bool onlyNew)
		{
			if (SciUtils.IsAssociationClass(parent) && SciUtils.IsAssociationEnd(element))
				return true;
			else
				return base.isSkipRequiredForAssociationLink_Resolve(parent, element, destination, onlyNew);
		}
	}
}

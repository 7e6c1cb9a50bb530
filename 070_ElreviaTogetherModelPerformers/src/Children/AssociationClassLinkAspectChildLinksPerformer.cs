/*
 * Builds the child links of an association class's link aspect: one "AssociationEnd" link for each
 * association-end member whose association resolves to both ends, running from that member to the
 * destination's code element. The links are gathered in a set and bound through the source-code
 * link binder.
 */
namespace Elrevia.Together.ModelPerformers.Children 
{
	using System;
	using System.Collections;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.SCI;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelBasics.DesignPerformers;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.SCI;

	public class AssociationClassLinkAspectChildLinksPerformer : SciChildEntitiesPerformer
	{
		protected override ICollection GetChildLinks(Entity parent, bool onlyNew)
		{
			SciClass sciClass = SciHelperAccess.SciHelper.FindSciElement(parent) as SciClass;
			Hashset set = new Hashset();
			if (sciClass != null)
			{
				FindAssociationEndLinks(parent, sciClass, set, onlyNew);
			}
			return set;
		}

		/// <summary>
		/// Members whose association does not resolve to both a source and a destination are passed
		/// over without a link.
		/// </summary>
		protected virtual void FindAssociationEndLinks(Entity entity, SciClass sciClass, Hashset undSet, bool onlyNew)
		{
			try
			{
				Entity source = null;
				Entity destination = null;
				IEnumerator enumMembers = sciClass.Members.GetEnumerator();
				while(enumMembers.MoveNext())
				{
					SciMember sciMember = enumMembers.Current as SciMember;
					if(SciUtils.IsAssociationEnd(sciMember))
					{
						// source and destination are both set anew for each member.
						SciUtils.resolveAssociationLink(sciMember, ref source, ref destination);
						if (destination != null && source != null)
						{
							SciElement dst = SciHelperAccess.SciHelper.FindSciElement(destination);
							string kind = "AssociationEnd";
							UniqueNameDescriptor undLink = SciUinDescriptorAdapter.CreateLinkUNDescriptor(kind, null, sciMember, dst);
							undSet.Add(undLink);
						}
					}
				}
			}
			catch(Exception ex)
			{
				// An exception ends the scan but keeps the links already added, so the caller gets
				// a partial set rather than nothing.
				GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
			}
		}

		protected override void bindModelElement(Entity entity)
		{
			SciUtils.BindLinkWithModel(entity);
		}
	}
}

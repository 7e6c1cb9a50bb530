/*
 * Resolves an association-end link's source to the association-class link aspect of the code class
 * that owns the link, and decides whether the link may be re-pointed. Re-pointing is allowed only
 * when the new destination is a different code element and its meta type is class, interface,
 * delegate or enum.
 */
using System;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Link; 

public class AssociationEndLinkPerformer : AssociationLinkPerformer
{
	protected override string GetSource(global::Elrevia.Together.OpenAPI3.Model.Elements.Element link)
	{
		string sourceUin = null;
		// If the link's parent has no code class behind it, the source stays null.
		SciClass sciClass = SciUtils.FindCodeElement((Element)link.getParent()) as SciClass;
		if (sciClass != null)
		{
			sourceUin = ((SciHelperEx)(object)SciHelperAccess.SciHelper).getAssociationClassLinkAspectUin(sciClass);
		}
		return sourceUin;
	}

	protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
	{
		bool b = false;
		SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination);
		SciElement sciElementNew = SciHelperAccess.SciHelper.FindSciElement((Element)newDest);
		// Reference comparison: re-pointing to the current destination's code element gives false,
		// and so does a new destination of meta type mt:Struct.
		if ((object)sciElementNew != (object)sciElement)
		{
			string s = MetaInfoUtils.GetMetaType(newDest);
			b = s == "mt:Class" || s == "mt:Interface" || s == "mt:Delegate" || s == "mt:Enum";
		}
		return b;
	}
}

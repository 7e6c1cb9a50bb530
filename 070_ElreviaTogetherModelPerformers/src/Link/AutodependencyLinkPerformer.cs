/*
 * Resolves both ends of dependency links for a design model, first from the AutodependencyCache
 * entry keyed by the link's uin, and otherwise from the base DMLinkPerformer lookup. After either
 * lookup, an end that turns out to be a reference collection with a $defaultDiagram property is
 * replaced by that collection's parent, so the returned uin is the parent's.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Link; 

public abstract class AutodependencyLinkPerformer : DMLinkPerformer
{
	protected AutodependencyLinkPerformer()
	{
	}

	protected override string GetSource(global::Elrevia.Together.OpenAPI3.Model.Elements.Element link)
	{
		string sourceUin = null;
		string uin = link.getUniqueName().getUin();
		// The cache is consulted on every call; only a missing entry falls back to the base class.
		AutodependencyCacheEntry data = AutodependencyCache.getAutodependency(uin);
		if (data != null)
		{
			sourceUin = SciHelperAccess.SciHelper.getUin(data.Source);
		}
		else
		{
			sourceUin = base.GetSource(link);
		}
		Element el = ModelAccess.getInstance().findElement(sourceUin);
		// Only reference collections that have the $defaultDiagram property are swapped for their
		// parent; others keep their own uin.
		if (el is ReferenceCollection && ((PropertyMap)el).hasProperty("$defaultDiagram"))
		{
			sourceUin = ((Element)el.getParent()).getUniqueName().getUin();
		}
		return sourceUin;
	}

	protected override string GetDestination(global::Elrevia.Together.OpenAPI3.Model.Elements.Element link)
	{
		string destUin = null;
		string uin = link.getUniqueName().getUin();
		AutodependencyCacheEntry data = AutodependencyCache.getAutodependency(uin);
		if (data != null)
		{
			// A cached entry without a destination yields a null uin rather than falling back to
			// the base lookup.
			destUin = ((data.Destination != null) ? SciHelperAccess.SciHelper.getUin(data.Destination) : null);
		}
		else
		{
			destUin = base.GetDestination(link);
		}
		Element el = ModelAccess.getInstance().findElement(destUin);
		if (el is ReferenceCollection && ((PropertyMap)el).hasProperty("$defaultDiagram"))
		{
			destUin = ((Element)el.getParent()).getUniqueName().getUin();
		}
		return destUin;
	}
}

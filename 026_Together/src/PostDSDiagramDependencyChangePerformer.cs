/*
 * Clears a model element's property cache after an entity is created or deleted. Both post
 * performers pass their entity, either the deleted one or the new child, to ClearCacheFor.
 * ClearCacheFor gets an id through ActionUtils._1, finds that element in the model and clears its
 * cache, unless the element is deleted or is not a PropertyCache.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Lookup;

internal class PropertyCacheClearer
{
	internal static void ClearCacheFor(Entity entity)
	{
		// Both values start at -1 and are filled by reference through ActionUtils._1.
		int accessId = -1;
		int puid = -1;

		Elrevia.Together.DiagramClass.Util.ActionUtils._1(entity, ref puid, ref accessId);

		Element e = ModelAccess.getInstance().findElement(puid);

		PropertyCache cache = e as PropertyCache;

		if(cache != null && !e.isDeleted())
		{
			cache.ClearPropertyCache(null, true);
		}
	}
}

class PostDeleteClearCachePerformer : BasicPostDeletePerformer
{
  protected override void PostDelete(Entity entity)  
	{
		PropertyCacheClearer.ClearCacheFor(entity);
	}
}

class PostCreateClearCachePerformer : BasicPostCreatePerformer
{
  protected override void PostCreate(Entity parent, Entity child)  
	{
		PropertyCacheClearer.ClearCacheFor(child);
	}
}

/*
 * Keeps one lazily created instance of each of four caches behind a single shared registry. Each
 * getter builds its cache on the first call and then returns that same object. ResetCaches drops
 * all four, so the next getter call starts a fresh, empty cache.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl.caches;
using System.Runtime.CompilerServices;

internal class CacheRegistry
{
    private NodeCache nodeCache = null;
    private LinkCache linkCache = null;
    private ReferenceCache referenceCache = null;
    private ElementCache elementCache = null;
    /// <summary>
    /// Created by the first Instance() call and reused by every later call.
    /// </summary>
    private static CacheRegistry instance = null;

    [SpecialName]
    internal static CacheRegistry Instance()
    {
        if (instance == null)
        {
            instance = new CacheRegistry();
        }
        return instance;
    }

    /// <summary>
    /// Only the registry's references are cleared. A caller that already holds a cache object keeps
    /// using that old object, while later getter calls receive new ones.
    /// </summary>
    internal void ResetCaches()
    {
        this.nodeCache = null;
        this.linkCache = null;
        this.referenceCache = null;
        this.elementCache = null;
    }

    internal NodeCache GetNodeCache()
    {
        if (this.nodeCache == null)
        {
            this.nodeCache = new NodeCache();
        }
        return this.nodeCache;
    }

    internal LinkCache GetLinkCache()
    {
        if (this.linkCache == null)
        {
            this.linkCache = new LinkCache();
        }
        return this.linkCache;
    }

    internal ReferenceCache GetReferenceCache()
    {
        if (this.referenceCache == null)
        {
            this.referenceCache = new ReferenceCache();
        }
        return this.referenceCache;
    }

    internal ElementCache GetElementCache()
    {
        if (this.elementCache == null)
        {
            this.elementCache = new ElementCache();
        }
        return this.elementCache;
    }
}

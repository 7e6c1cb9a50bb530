using Elrevia.Together.DesignModel;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.DesignModel.DSModel.Impl.caches;
using Elrevia.Together.DesignModel.DSModel.Impl.unified;
namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	/// <summary> 
	/// cache for all model entities at all levels
	/// </summary>
	internal class CacheManager
	{
		//cache for the dsModel
		private DSModelCacheImpl dsModel;
		//cache loaders
		private LoaderCache loaders;
		//to cache reference uins
		private ReferenceCache references;
		//to cache element with double keys: uin and id
		private DoubleCache hashmap;
		//to cache element with uins and file names
		private Uin2fileCache uin2file;
		//one cache process per VM
		private static CacheManager instance_;

		/// <summary> Gets single instance of this class.
		/// If not already created thefirst time it creates the single instance.
		/// </summary>
		/// <returns>the new instance of this class
		/// 
		/// </returns>
		internal static CacheManager getInstance()
		{
			// The check and assignment are not synchronized, so two threads arriving together can
			// each create an instance; callers are expected to use this from one thread.
			if (instance_ == null)
			{
				//only at first time
				instance_ = new CacheManager();
			}
			return instance_;
		}
		
		/// <summary>Clears all caches. Caches themself remains intact. 
		/// The next method invocation to a cache will load that cache with data.
		/// 
		/// </summary>
		internal void  clearCaches()
		{
			// Only the references are dropped; each getter below recreates an empty cache on next
			// use, so entries held in the old caches are gone rather than reloaded.
			dsModel = null;
			loaders = null;
			references = null;
			hashmap = null;
			uin2file = null;
		}
		
		/// <summary> getter for dsModel cache
		/// 
		/// </summary>
		/// <returns> DSModelCacheImpl the cache for dsmodel
		/// 
		/// </returns>
		internal static DSModelCacheImpl getDsModelCache()
		{
			// Static shortcuts all route through the singleton, so a clearCaches call is seen by
			// every later caller.
			return CacheManager.getInstance().getDsModelCacheI();
		}
		
		/// <summary> getter for loader cache
		/// 
		/// </summary>
		/// <returns> LoaderCache the cache for data loader
		/// 
		/// </returns>
		internal static LoaderCache getLoaderCache()
		{
			return CacheManager.getInstance().getLoaderCacheI();
		}
				
		/// <summary> getter for references cache
		/// 
		/// </summary>
		/// <returns> ReferencesCache the cache for model references
		/// 
		/// </returns>
		internal static ReferenceCache getReferenceCache()
		{
			return CacheManager.getInstance().getReferenceCacheI();
		}
		
		/// <summary> getter for tmp cache
		/// 
		/// </summary>
		/// <returns> DoubleCache the tmp cache for uins and ints
		/// 
		/// </returns>
		internal static DoubleCache getDoubleCache()
		{
			return CacheManager.getInstance().getDoubleCacheI();
		}
		
		/// <summary> getter for tmp cache
		/// 
		/// </summary>
		/// <returns> Uin2fileCache the tmp cache for uins and files
		/// 
		/// </returns>
		internal static Uin2fileCache getUin2fileCache()
		{
			return CacheManager.getInstance().getUin2fileCacheI();
		}
		
		/// <summary> lazy creation of the dsModel cache
		/// 
		/// </summary>
		/// <returns> DSModelCacheImpl
		/// 
		/// </returns>
		private DSModelCacheImpl getDsModelCacheI()
		{
			// Lazy creation is what lets clearCaches simply null the field: the next access builds
			// a fresh, empty cache.
			if (dsModel == null)
			{
				dsModel = new DSModelCacheImpl();
			}
			return dsModel;
		}
		
		/// <summary> lazy creation of the loader cache
		/// 
		/// </summary>
		/// <returns> LoaderCache
		/// 
		/// </returns>
		private LoaderCache getLoaderCacheI()
		{
			if (loaders == null)
			{
				loaders = new LoaderCache();
			}
			return loaders;
		}
		
		/// <summary> lazy creation of the reference cache
		/// 
		/// </summary>
		/// <returns> ReferenceCache
		/// 
		/// </returns>
		private ReferenceCache getReferenceCacheI()
		{
			if (references == null)
			{
				references = new ReferenceCache();
			}
			return references;
		}
		
		/// <summary> lazy creation of the hashmap
		/// 
		/// </summary>
		/// <returns> DoubleCache
		/// 
		/// </returns>
		private DoubleCache getDoubleCacheI()
		{
			if (hashmap == null)
			{
				hashmap = new DoubleCache();
			}
			return hashmap;
		}
		
		/// <summary> lazy creation of the hashmap
		/// 
		/// </summary>
		/// <returns> Uin2fileCache
		/// 
		/// </returns>
		private Uin2fileCache getUin2fileCacheI()
		{
			if (uin2file == null)
			{
				uin2file = new Uin2fileCache();
			}
			return uin2file;
		}

		internal static CacheManager Instance
		{
			get { return getInstance(); }
		}

		internal System.Collections.IEnumerable GetDiagrams() { return getDsModelCache().GetDiagrams(); }

		internal System.Collections.IEnumerable GetPackages() { return getDsModelCache().GetPackages(); }

		internal IDSElement FindByUid(string uid) { return getDsModelCache().FindByUid(uid); }

		internal IDSElement FindById(int nId) { return getDsModelCache().FindById(nId); }

		internal DSDiagram CreateDiagram(IDSPackage parent, string uid, string fileName, string metaclass)
		{
			return getDsModelCache().CreateDiagram(parent, uid, fileName, metaclass);
		}

		internal DSPackage CreatePackage(IDSPackage parent, string name, string uin, string projectName, bool isLibrary)
		{
			return getDsModelCache().CreatePackage(parent, name, uin, projectName, isLibrary);
		}

		internal void registerLoader(string puin, UnifiedDiagramDataLoader loader) { getLoaderCache().registerLoader(puin, loader); }

		internal UnifiedDiagramDataLoader getLoader(string puin) { return getLoaderCache().getLoader(puin); }

		internal UnifiedDiagramDataLoader getLoaderByPath(string path) { return getLoaderCache().getLoaderByPath(path); }

		internal void unregisterLoader(IDSStorage diagram) { getLoaderCache().unregisterLoader(diagram); }

		internal void unregisterLoader(string puin) { getLoaderCache().unregisterLoader(puin); }

		internal void unregisterLoaders(string folder) { getLoaderCache().unregisterLoaders(folder); }

		internal System.Collections.IEnumerable getByOrigin(string originUid) { return getReferenceCache().getByOrigin(originUid); }

		internal System.Collections.ICollection allReferences() { return getReferenceCache().allReferences(); }

		internal void remove(string originUid, string referenceUid) { getReferenceCache().remove(originUid, referenceUid); }

		internal void remove(string uid) { getDoubleCache().remove(uid); }

		internal void rehash(string uid) { getDoubleCache().rehash(uid); }

		internal void rehash(int id) { getDoubleCache().rehash(id); }

		/// <summary> the data file that holds the element with this uin </summary>
		internal string getDiagramFile(string uin) { return getUin2fileCache().get(uin); }

		internal void unregisterUin(string uin) { getUin2fileCache().remove(uin); }

		internal void removeProject(string projectName) { getUin2fileCache().clear(projectName); }
	}
}

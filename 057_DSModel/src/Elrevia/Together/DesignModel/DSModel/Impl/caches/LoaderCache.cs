using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.DesignModel.DSModel.Impl.unified;

namespace Elrevia.Together.DesignModel.DSModel.Impl.caches
{
	
	/// <summary>
	/// Two lookups for the same loader, by puin and by its file name; both tables must be updated
	/// together.
	/// </summary>
	internal class LoaderCache
	{
		
		/// <summary> register one new data loader with its fileName and puin
		/// 
		/// </summary>
		public virtual void  registerLoader(System.String puin, UnifiedDiagramDataLoader loader)
		{
			// Indexer assignment replaces an earlier loader for the same puin or path; the old
			// loader's path entry is left as it was.
			uin2loader[puin] = loader;
			path2loader[loader.FileName] = loader;
		}
		
		/// <summary> get the data loader by its puin
		/// 
		/// </summary>
		/// <returns> the correpsonding data loader
		/// 
		/// </returns>
		public virtual UnifiedDiagramDataLoader getLoader(System.String puin)
		{
			return uin2loader[puin] as UnifiedDiagramDataLoader;
		}
		
		/// <summary> get the data loader by its filename.
		/// 
		/// </summary>
		/// <returns> the correpsonding data loader.
		/// 
		/// </returns>
		public virtual UnifiedDiagramDataLoader getLoaderByPath(System.String path)
		{
			return path2loader[path] as UnifiedDiagramDataLoader;
		}
		
		
		/// <summary> unregister one data loader with its fileName and puin
		/// 
		/// </summary>
		public virtual void  unregisterLoader(IDSStorage diagram)
		{
			// The puin is recomputed from the diagram, so it must match the key used when the
			// loader was registered.
			System.String puin = DSUtils.UinHelper.getUin((IDSElement)diagram);
			UnifiedDiagramDataLoader ddloader = uin2loader[puin] as UnifiedDiagramDataLoader;
			
			if (ddloader != null)
			{
				//first remove loader then uin
				System.String pathName = ddloader.FileName;
				// Both entries are removed only when a loader is found under the puin; a path
				// entry alone is never cleaned here.
				path2loader.Remove(pathName);
				uin2loader.Remove(puin);
			}
		}
		
		
		/// <summary> unregister the loader registered under this puin </summary>
		public virtual void  unregisterLoader(System.String puin)
		{
			UnifiedDiagramDataLoader ddloader = uin2loader[puin] as UnifiedDiagramDataLoader;
			if (ddloader != null)
			{
				path2loader.Remove(ddloader.FileName);
				uin2loader.Remove(puin);
			}
		}

		/// <summary> unregister the loaders of the files under the folder (their paths change when it moves) </summary>
		public virtual void  unregisterLoaders(System.String folder)
		{
			foreach (System.String puin in new System.Collections.ArrayList(uin2loader.Keys))
			{
				UnifiedDiagramDataLoader ddloader = (UnifiedDiagramDataLoader)uin2loader[puin];
				if (ddloader.FileName != null && ddloader.FileName.StartsWith(folder, System.StringComparison.OrdinalIgnoreCase))
				{
					path2loader.Remove(ddloader.FileName);
					uin2loader.Remove(puin);
				}
			}
		}
		
		/// <summary>cache for data loader </summary>
		private System.Collections.Hashtable uin2loader;
		private System.Collections.Hashtable path2loader;
		
		/// <summary>constructor
		/// 
		/// </summary>
		public LoaderCache()
		{
			uin2loader = new System.Collections.Hashtable();
			path2loader = new System.Collections.Hashtable();
		}
		
	}
}

/*
 * Keeps lists of the diagrams and packages created through it and forwards uid and id lookups to
 * the shared DoubleCache. Handlers attached at creation keep the lists and caches in step when an
 * element is deleted or its id changes.
 */
using System;
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel.Impl.caches
{
	internal class DSModelCacheImpl
	{
		private ArrayList fileStorages_;
		private ArrayList packages_;
		
		public DSModelCacheImpl()
		{
			fileStorages_ = new ArrayList();
			packages_ = new ArrayList();
		}
		
		/// <summary>
		/// Returns a copy so callers can iterate while diagrams are added or removed.
		/// </summary>
		public System.Collections.IEnumerable GetDiagrams()
		{
			ArrayList al = new ArrayList(fileStorages_);
			return al;
		}
		
		public System.Collections.IEnumerable GetPackages()
		{
			return new ArrayList(packages_);
		}
		
		public DSModel.IDSElement FindByUid(String uid)
		{
			return CacheManager.getDoubleCache().findByUid(uid);
		}
		
		public DSModel.IDSElement FindById(int nId)
		{
			return CacheManager.getDoubleCache().findById(nId);
		}
		
		public DSDiagram CreateDiagram(DSModel.IDSPackage parent, String uid, String fileName, String metaclass)
		{
			DSDiagram dsDiagram 
				= new DSDiagram(parent as DSPackage, uid, fileName, metaclass);
			
			dsDiagram.OnDelete += new OnDeletedHandler(this.HandleDeletedDSDiagrams);
			dsDiagram.OnSetId += new OnSetIdHandler(this.HandleSetIdDSDiagrams);
			
			fileStorages_.Add(dsDiagram);
			// DoubleCache.add throws if the uid is already cached.
			CacheManager.getDoubleCache().add(dsDiagram);
			return dsDiagram;
		}

		public DSPackage CreatePackage(DSModel.IDSPackage parent,
									String name,
									String uin,
									String projectName,
									bool isLibrary)
		{
			DSPackage dsPackage = new DSPackage((DSPackage)parent, name,
												uin, projectName, isLibrary);
			dsPackage.OnDelete += new OnDeletedHandler(this.HandleDeletedDSDiagrams);
			dsPackage.OnSetId += new OnSetIdHandler(this.HandleSetIdDSDiagrams);
					
			packages_.Add(dsPackage);
			
			CacheManager.getDoubleCache().add(dsPackage);
			return dsPackage;
		}

		/// <summary>
		/// The same handler serves diagrams and packages, so it removes the element from both
		/// lists; removing an item that is absent from an ArrayList does nothing.
		/// </summary>
		private void HandleDeletedDSDiagrams(DSBaseElement diagramElt, bool registerFile)
		{	//Remove item from hashtable			
			CacheManager.getDoubleCache().remove((String)diagramElt.Uid);
			this.fileStorages_.Remove((object)(diagramElt));	
			//remove value directly.
			this.packages_.Remove((object)diagramElt);			
		}

		private void HandleSetIdDSDiagrams(DSBaseElement diagramElt)
		{
			// Reference elements skip the uin-to-file removal; every element is then re-keyed in
			// DoubleCache so that lookups by its new Id find it.
			if (!diagramElt.IsReference)
			{
				CacheManager.getUin2fileCache().remove(diagramElt.Uid);
			}
			
			CacheManager.getDoubleCache().rehash(diagramElt.Uid);
		}
	}
}

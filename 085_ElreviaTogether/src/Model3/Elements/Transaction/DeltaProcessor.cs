/*
 * Derives reference-collection IDs from the added, changed and deleted element containers of a
 * ModelTransaction. FindDeletedRefCollections gathers collections that were deleted directly, plus
 * every collection under each deleted entity, searching child entities recursively.
 * FindModifiedRefCollections gathers the collections that own added, changed or deleted
 * references, plus collections listed in those containers, and skips any collection that reports
 * itself deleted. Both methods return the IDs as an IdEnumeration.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	
	internal class DeltaProcessor
	{
		private ModelTransaction _objTransaction;
		
		public DeltaProcessor(ModelTransaction objTransaction)
		{
			this._objTransaction = objTransaction;
		}
		
		public IdEnumeration FindDeletedRefCollections()
		{
			ArrayList lstIds = new ArrayList();
			ElementContainerContent content = _objTransaction.DeletedElements.MakeContent();
			// Direct deletions go in first; the recursive walk below then adds only IDs not yet
			// listed.
			for (int i = 0; i < content.m_arrRefCollections.Count; i++)
			{
				ElementImpl objRefColl = content.m_arrRefCollections[i] as ElementImpl;
				if (objRefColl != null)
				{
					lstIds.Add(objRefColl.Id);
				}
			}
			
			for (int i = 0; i < content.m_arrNodes.Count; i++)
			{
				EntityImpl objEntity = content.m_arrNodes[i] as EntityImpl;
				if (objEntity != null)
				{
					AddChildReferenceCollections(objEntity, lstIds);
				}
			}
			return EnumerationConverter.CreateIdEnumeration(lstIds);
		}
		
		public IdEnumeration FindModifiedRefCollections()
		{
			ArrayList lstIds = new ArrayList();
			AddReferenceCollectionsToList(_objTransaction.AddedElements, lstIds);
			AddReferenceCollectionsToList(_objTransaction.ChangedElements, lstIds);
			// A deleted reference still leads to its owning collection, which is kept only if that
			// collection is not itself deleted.
			AddReferenceCollectionsToList(_objTransaction.DeletedElements, lstIds);
			return EnumerationConverter.CreateIdEnumeration(lstIds);
		}
		
		private void  AddReferenceCollectionsToList(ElementContainer container, ArrayList lstIds)
		{
			ElementContainerContent content = container.MakeContent();
			for (int i = 0; i < content.m_arrReferences.Count; i++)
			{
				ReferenceImpl reference_Renamed = content.m_arrReferences[i] as ReferenceImpl;
				if (reference_Renamed != null)
				{
					ReferenceCollectionImpl owner = reference_Renamed.getParentReferenceCollection();
					AddToList(owner, lstIds);
				}
			}
			for (int i = 0; i < content.m_arrRefCollections.Count; i++)
			{
				ReferenceCollectionImpl refCollection = content.m_arrRefCollections[i] as ReferenceCollectionImpl;
				AddToList(refCollection, lstIds);
			}
		}
		
		private void  AddToList(ReferenceCollectionImpl refCollection, ArrayList lstIds)
		{
			// Null owners and deleted collections are dropped, and the IndexOf check keeps each ID
			// once. For example, two changed references in collection 12 add 12 only once.
			if (refCollection == null || refCollection.isDeleted())
				return ;
			int id = refCollection.Id;
			if (lstIds.IndexOf(id) < 0)
			{
				lstIds.Add(id);
			}
		}
		
		private void  AddChildReferenceCollections(EntityImpl objEntity, ArrayList lstIds)
		{
			ReferenceCollectionEnumeration children = objEntity.childReferenceCollections();
			while (children.hasMoreElements())
			{
				// The linear IndexOf lookup makes the cost grow with the number of IDs already
				// found.
				int id = ((Element) children.next()).getUniqueName().getID();
				if (lstIds.IndexOf(id) < 0)
				{
					lstIds.Add(id);
				}
			}
			
			// Recursion covers every level of nested entities; children that are not EntityImpl
			// are skipped.
			EntityEnumeration childEntities = objEntity.childEntities();
			while (childEntities.hasMoreElements())
			{
				EntityImpl objChildren = childEntities.next() as EntityImpl;
				if (objChildren != null)
				{
					AddChildReferenceCollections(objChildren, lstIds);
				}
			}
		}
	}
}

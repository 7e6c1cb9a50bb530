/*
 * Static lookups over the model's cached reference collections. They gather the references that
 * show given origin entities on every diagram, and they collect the reference collections affected
 * by a transaction's deletions. The collections found are put in an ElementContainer, which drops
 * repeated ids.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	internal class DeltaHelper
	{
		/// <summary>
		/// Queries every cached collection for the origin id with no filter and appends all
		/// matches; the ArrayList keeps duplicates.
		/// </summary>
		public static ICollection FindReferencesOnAllDiagrams(IModelEx model, int originId)
		{
			ArrayList references = new ArrayList();

			foreach (ReferenceCollectionImpl currRefColl in model.GetCachedReferenceCollections())
			{
				ReferenceEnumeration refEnum = currRefColl.FindReferencesForOrigin(originId, null);
				while (refEnum.hasMoreElements())
				{
					references.Add(refEnum.next());
				}
			}
			
			return references;
		}

		public static ICollection FindReferencesOnAllDiagrams(IModelEx model, Entity origin)
		{
			// Resolves the entity to its unique-name id and uses the id overload.
			return FindReferencesOnAllDiagrams(model, origin.getUniqueName().getID());
		}

		public static ICollection FindReferencesOnAllDiagrams(IModelEx model, EntityEnumeration originEnum)
		{
			ArrayList references = new ArrayList();

			// The enumeration is read into a list first because it can be consumed only once,
			// while each collection needs every origin: 3 collections and 2 origins make 6
			// lookups.
			ArrayList origins = new ArrayList();
			while (originEnum.hasMoreElements())
			{
				origins.Add(originEnum.next());
			}
			
			foreach (ReferenceCollectionImpl currRefColl in model.GetCachedReferenceCollections())
			{
				foreach (Entity origin in origins)
				{
					ReferenceEnumeration refEnum = currRefColl.FindReferencesForOrigin(origin, null);
					while (refEnum.hasMoreElements())
					{
						references.Add(refEnum.next());
					}
				}
			}

			return references;
		}

		public DeltaHelper()
		{
		}

		/// <summary>
		/// Deleted collections are added as they are. A deleted non-link entity adds the
		/// collections under it and under its child entities. Links and other elements add nothing.
		/// </summary>
		public static ElementContainer FindDeletedRefCollections(ModelTransaction transaction)
		{
			ElementContainer deletedRefCollections = new ElementContainer();

			IElementEnumerator enumer = transaction.GetDeletedElements();
			while (enumer.MoveNext())
			{
				Element elem = enumer.CurrentElement;
				if (elem is ReferenceCollection)
				{
					deletedRefCollections.Add(elem);
				}
				else if(elem is Entity)
				{
					Entity entity=(Entity)elem;
					if (!LinkHelper.IsLink(entity)) 
					{
						FindReferenceCollectionsForParentOrigin(entity, deletedRefCollections);
					}
				}
			}

			return deletedRefCollections;
		}

		static void FindReferenceCollectionsForParentOrigin(Entity origin, ElementContainer deletedRefCollections)
		{
			// Walks the entity's cached child collections, then recurses depth first into cached
			// child entities, skipping null children.
			ReferenceCollectionEnumeration currEnum = ((EntityImpl)origin).cachedChildReferenceCollections();
			while (currEnum.hasMoreElements())
			{
				deletedRefCollections.Add(currEnum.next());
			}

			EntityEnumeration childEnum = ((EntityImpl)origin).cachedChildEntities();
			while(childEnum.hasMoreElements())
			{
				Entity child = childEnum.next();
				if (child != null)
				{
					FindReferenceCollectionsForParentOrigin(child, deletedRefCollections);
				}
			}
		}
	}
}

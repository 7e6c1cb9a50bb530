using System;
using DSModel = Elrevia.Together.DesignModel.DSModel;
namespace Elrevia.Together.DesignModel.DSModel.Impl.caches
{
	
	using IDSElement = Elrevia.Together.DesignModel.DSModel.IDSElement;
	
	/// <since>         1.0
	/// 
	/// It is time to rewrite the whole model container and all internal iterface
	/// boundaries. The interface is not good and the implementation too.
	/// Code has become spaghetti.
	/// 
	/// </since>
	internal class DoubleCache
	{
		/// <summary> Find a ds-element by its uin
		/// 
		/// </summary>
		/// <param name="uin">
		/// </param>
		/// <returns>the stored value or null if not in cache
		/// 
		/// </returns>
		public virtual DSModel.IDSElement findByUid(System.String uid)
		{
			// A null uid has no entry, so it answers null instead of letting the Hashtable indexer
			// throw on a null key.
			if (uid == null)
			{
				return null;
			}
			System.String uin = uid;
			DSModel.IDSElement elm = null;
			//check first with hash
			System.Object v = htByUin[(Object)uin];
            // A missing key gives null from the Hashtable, which fails the type test, so the
            // result stays null.
            if (v is Item)
            {
                Item item = (Item)v;
                if (item != null)
                {
                    elm = (DSModel.IDSElement)item.dsElement;
                }
            }
			return elm;
		}
		
		/// <summary> Find a ds-element by its int id
		/// 
		/// </summary>
		/// <returns> DSElement the stored value or null if not in cache
		/// 
		/// </returns>
		public virtual DSModel.IDSElement findById(int id)
		{
			DSModel.IDSElement elm = null;
			//check first with hash
			System.Object v = htById[(Object)(int) id];
			if (v is Item)
			{
				Item item = (Item) v;
				if (item != null)
				{
					elm = (DSModel.IDSElement) item.dsElement;
				}
			}
			return elm;
		}
		
		/// <summary> Store a key with its value
		/// 
		/// </summary>
		/// <param name="uin">the key
		/// </param>
		/// <param name="value">   the value associated with the key
		/// </param>
		public virtual void  add(DSModel.IDSElement dsElement)
		{
			System.String uid = dsElement.Uid;
			int nId = dsElement.Id;

			// An element is cacheable with either key; only when both are absent is it rejected.
			if (uid == null && nId < 0)
			{
				throw new System.ArgumentException("Given dsElement has no uid and no id, can't cache it");
			}

			Item item = new Item();
			item.dsElement = dsElement;
			// An empty uid is recorded as null in the item, yet a non-null empty uid is still
			// added to htByUin below.
			item.uid = uid != null && uid.Length > 0?uid:null;
			// Ids of zero or below are treated as "no id" and stored as -1, so they never enter
			// htById.
			item.id = nId > 0?nId:- 1;
			if (uid != null)
			{
				// Hashtable.Add throws on a duplicate key, so adding a second element with the
				// same uid or id fails instead of replacing.
				htByUin.Add(uid, item);
			}
			if (nId > 0)
			{
				htById.Add((int) nId, item);
			}
		}

		public virtual void  rehash(System.String uid)
		{
			System.String uin = uid;

			Item item = (Item) htByUin[uin];
			rehashItem(item);
		}

		public virtual void  rehash(int id)
		{
			Item item = (Item) htById[id];
			rehashItem(item);
		}

		/// <summary>
		/// Re-keys an item after its element's id or uid changed: the old keys stored in the item
		/// are removed and the element's current keys inserted, keeping both tables pointing at the
		/// same item.
		/// </summary>
		private void  rehashItem(Item item)
		{
			if (item != null)
			{
				DSModel.IDSElement elt = item.dsElement;

				//remove old id
				if (item.id != - 1)
				{
					htById.Remove(item.id);
				}
				//set new id
				int newId = elt.Id;
				item.id = newId;
				if (newId != - 1)
				{
					htById.Add(newId, item);
				}

				//remove old uin
				if (item.uid != null)
				{
					htByUin.Remove(item.uid);
				}
				//set new uin
				System.String newUin = elt.Uid;
				item.uid = newUin;
				// Indexer assignment overwrites any entry already under the new uid instead of
				// throwing.
				htByUin[item.uid] = item;
			}
		}

		/// <summary> Remove a key with its value, if it exists
		/// 
		/// </summary>
		/// <param name="uin">the key to be removed
		/// </param>
		public virtual void  remove(System.String uid)
		{
			System.String uin = uid;

			Item item = (Item) htByUin[uin];
			if (item != null)
			{
				int nId = item.id;
				// Removes the matching id entry first so the two tables stay in step; an id of -1
				// was never added, and removing an absent key is a no-op.
				htById.Remove(nId);
			}
			htByUin.Remove(uin);
		}
		
		/// <summary> Remove a key with its value, if it exists
		/// 
		/// </summary>
		/// <param name="uin">the key to be removed
		/// </param>
		public virtual void  remove(int id)
		{
			Item item = (Item) htById[(int) id];
			if (item != null)
			{
				System.String uin = item.uid;
				// Removing a null uid key from a Hashtable throws, so items without a uid skip
				// this step.
				if (uin != null)
					htByUin.Remove(uin);
			}
			htById.Remove((int) id);
		}

		/// <summary> Remove all keys from table
		/// 
		/// 
		/// </summary>
		public virtual void  clear()
		{
			htById.Clear();
			htByUin.Clear();
		}
		
		//the hashtable to hold ds elements by their ids
		private System.Collections.Hashtable htById = new System.Collections.Hashtable();
		//the hasctable to hold ds elements by their uins
		private System.Collections.Hashtable htByUin = new System.Collections.Hashtable();
		
		/// <summary> store the ds element itself and its key
		/// </summary>
		/// <since>         1.0
		/// </since>
		private class Item
		{
			public DSModel.IDSElement dsElement;
			public System.String uid;
			public int id;
		}
	}
}

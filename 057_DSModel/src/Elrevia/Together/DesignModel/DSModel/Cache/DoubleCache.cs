using System;
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Stores model data and indexes them by full-qualified name and id.
	/// </summary>
	internal class DoubleCache
	{
		/// <summary>
		/// Mapping from full qualified name of element to an FQNItem.
		/// </summary>
		private Hashtable m_fqnCache;

		/// <summary>
		/// Mapping from numeric id of element to an IDItem.
		/// </summary>
		private Hashtable m_idCache;

		/// <summary>
		/// Mapping from element's UID to an element's object.
		/// </summary>
		private Hashtable m_uidCache;

		/// <summary>
		/// Creates cache.
		/// </summary>
		public DoubleCache()
		{
			// Three indexes over the same objects: FQName to item, numeric id to item, and uid to
			// object. An element gets an id entry only after SetId or SetIdByUid.
			m_fqnCache = new Hashtable();
			m_idCache = new Hashtable();
			m_uidCache = new Hashtable();
		} // end DoubleCache

		/// <summary>
		/// find element by its full qualified name
		/// </summary>
		/// <param name="sFQName">full qualified name</param>
		/// <returns>found element</returns>
		public Object FindByFQN(string sFQName)
		{
			Object result = null;
			FQNItem fqn = (FQNItem) m_fqnCache[sFQName];
			if (fqn != null)
			{
				result = fqn.m_objData;
			}
			return result;
		} // end FindByFQN

		/// <summary>
		/// find element by its numeric id
		/// </summary>
		/// <param name="nId">numeric id</param>
		/// <returns>found element</returns>
		public Object FindByID(int nId)
		{
			Object result = null;
			IDItem id = (IDItem) m_idCache[nId];
			if (id != null)
			{
				result = id.m_objData;
			}
			return result;
		} // end FindByID


        /// <summary>
        /// find element by its Uid  
        /// </summary>
        /// <param name="uid">string</param>
        /// <returns>found element</returns>
        public Object FindByUid(String uid)
        {
            Object obj=null;
            if (uid != null) 
			{
                obj=m_uidCache[uid];
            }
            return obj;            
        } // end FindByUid

        /// <summary>
        /// stores an element mapped by full qualified name and, if it has one, by uid 
        /// </summary>
        /// <param name="sFQName">full qualified name</param>
        /// <param name="objElement">the element to cache</param>
        public void Add(String sFQName, Object objElement)
		{
			// The first element added under an FQName wins; later additions under the same FQName
			// are ignored, including their uid entry.
			if (m_fqnCache.Contains(sFQName))
			{
				return;
			}

			FQNItem fqn = new FQNItem();
			// -1 means no id has been assigned yet.
			fqn.m_nId = -1;
			fqn.m_objData = objElement;
			m_fqnCache.Add(sFQName, fqn);

            // Despite its name, DoAddToUid only reads the uid. Elements that are not IDSElement,
            // or have a null uid, are not indexed by uid.
            String uid=DoAddToUid(objElement);
            if (uid!=null)
                m_uidCache[uid]=objElement;
		} // end Add

        /// <summary>
        /// stores an element mapped by uid 
        /// </summary>
        /// <param name="uid">string</param>
        /// <param name="element">the element to cache</param>
        public void AddByUid(string uid, object element)
        {
            // The first element added under a uid wins; later ones are ignored.
            if (m_uidCache.Contains(uid))
            {
                return;
            }
            m_uidCache.Add(uid, element);
        } // end AddByUid

        public void SetId(string sFQName, int nId)
		{
			FQNItem fqn = (FQNItem) m_fqnCache[sFQName];
			if (fqn != null)
			{
				fqn.m_nId = nId;
				// An id that is already taken keeps its old item, so the FQN entry can then record
				// an id that points to another element.
				if (!m_idCache.Contains(nId))
				{
					IDItem id = new IDItem();
					id.m_sFQN = sFQName;
					id.m_objData = fqn.m_objData;
					m_idCache.Add(nId, id);
				}
			}
		} // end SetId

        /// <summary>
        /// set the item cache by uid to the specified id
        /// </summary>
        /// <param name="uid">unique ID of the item</param>
        /// <param name="id">the new id</param>
        public void SetIdByUid(string uid, int id)
        {
            object element = m_uidCache[uid];
            if (element != null)
            {
                IDItem id_item = new IDItem();
                id_item.m_objData = element;
                id_item.m_sFQN = null;
                // Overwrites any existing entry for this id. With no FQN recorded, RemoveById
                // cannot clear an FQN entry for this element.
                m_idCache[id] = id_item;
            }
        } // end SetIdByUid
		
		public void RemoveByFQN(string sFQName)
		{
			FQNItem fqn = (FQNItem) m_fqnCache[sFQName];
			if (fqn != null)
			{
				// When no id was ever assigned this removes key -1, which does nothing unless
				// something was stored under -1.
				m_idCache.Remove(fqn.m_nId);
                String uid=DoAddToUid(fqn.m_objData);
                if (uid!=null)
                    m_uidCache.Remove(uid);
			}

			m_fqnCache.Remove(sFQName);
		} // end RemoveByFQN

		public void RemoveById(int nId)
		{
			IDItem id = (IDItem) m_idCache[nId];
			if (id != null && id.m_sFQN != null)
			{
				m_fqnCache.Remove(id.m_sFQN);
			}

			// The id entry is removed even if it was never present, which Hashtable allows.
			m_idCache.Remove(nId);

			if (id != null)
			{
                String uid=DoAddToUid(id.m_objData);
                if (uid!=null)
                    m_uidCache.Remove(uid);
			}
		} // end RemoveById

        /// <summary>
        /// remove item from cache by uid
        /// </summary>
        /// <param name="uid">unique ID of the item</param>
        public void RemoveByUid(String uid)
        {
            m_uidCache.Remove(uid);
        } // end RemoveByUid

        public void Rename(string sOldFQN, string sNewFQN)
		{
			FQNItem fqn = (FQNItem) m_fqnCache[sOldFQN];
			if (fqn != null)
			{
				// Hashtable.Add throws if the new FQN is already present; the old key is removed
				// only after the add succeeds, so the item stays under its old name.
				if (sOldFQN != sNewFQN)
				{
					m_fqnCache.Add(sNewFQN, fqn);
					m_fqnCache.Remove(sOldFQN);
				}

				IDItem id = (IDItem) m_idCache[fqn.m_nId];
				if (id != null)
				{
					id.m_sFQN = sNewFQN;
				}
			}
		} // end Rename

		
		public void Clear()
		{
			m_fqnCache.Clear();
			m_idCache.Clear();
            m_uidCache.Clear();
		} // end Clear

        /// <summary>
        /// returns Unique ID of an object, which is a IDSElement 
        /// </summary>
        /// <param name="element">if element is derivative of IDSElement returns uid</param>
        /// <returns>UID of the element</returns>
        private String DoAddToUid(object element) 			
        {
            String result=null;
            if ( element is IDSElement ) 
			{
                result = ((IDSElement)element).getUid();
            }
			return result;
        }


		private class FQNItem
		{
			public int m_nId;
			public object m_objData;
		}

		private class IDItem
		{
			public string m_sFQN;
			public object m_objData;
		}		

	} // end DoubleCache
}

using System;
using System.Collections;

namespace Elrevia.Together.Model3.Utils
{
	/// <summary>
	/// Summary description for IndexedHashtable.
	/// </summary>
	internal class IndexedHashtable
	{
		/// <summary>
		/// Default initializing
		/// </summary>
		public IndexedHashtable() { }

		private Hashtable m_htKeys = new Hashtable();
		private ArrayList m_alObjects = new ArrayList();

		/// <summary>
		/// Keys numering
		/// </summary>
		public IEnumerator Keys 
		{
			get
			{
				return m_htKeys.Keys.GetEnumerator();
			}
		}
		
		/// <summary>
		/// Values numering
		/// </summary>
		public IEnumerator Values 
		{
			get
			{
				// Values are enumerated in insertion order, while Keys follow the hash table's own
				// order.
				return m_alObjects.GetEnumerator();
			}
		}

		/// <summary>
		/// AL with keys from hashtable
		/// </summary>
		public ArrayList KeyList
		{
			get
			{
				ArrayList savedKeys = new ArrayList();
				IDictionaryEnumerator enumer = m_htKeys.GetEnumerator();
				while(enumer.MoveNext())
				{
					savedKeys.Add(enumer.Key);
				}
				return savedKeys;
			}
		}

		/// <summary>
		/// Value from list
		/// </summary>
		public ArrayList List 
		{
			get
			{
				// This returns the internal list itself, so changes made through it bypass the key
				// indices.
				return m_alObjects;
			}
		}

		/// <summary>
		/// Length of list
		/// </summary>
		public int Count 
		{
			get
			{
				return m_alObjects.Count;
			}
		}

		/// <summary>
		/// Get and set data in list
		/// </summary>
		public object this[int nIdx]
		{
			get
			{
				return (object)(m_alObjects[nIdx]);
			}
			set
			{
				m_alObjects[nIdx] = value;
			}
		}

		/// <summary>
		/// Get data from hashtable
		/// </summary>
		/// <param name="objKey">Key for hash table element</param>
		/// <returns>Data</returns>
		public object Get( object objKey )
		{
			object objValue = null;
			if(this.m_htKeys.ContainsKey(objKey))
			{
				int nIndex = (int)this.m_htKeys[objKey];
				// The range check guards against an index that is out of step with the list.
				if((nIndex >= 0) && (nIndex < this.m_alObjects.Count))
				{
					objValue = this.m_alObjects[nIndex];
				}
			}
			return objValue;
		}

		/// <summary>
		/// Adding and applying changes
		/// </summary>
		/// <param name="objKey">Key</param>
		/// <param name="objValue">Data</param>
		public void Set( object objKey, object objValue )
		{
			if(this.m_htKeys.ContainsKey(objKey))
			{
				int nIndex = (int)this.m_htKeys[objKey];
				this.m_alObjects[nIndex] = objValue;
			}
			else
			{
				// A new key's index is the list position returned by Add, which is the count
				// before the add.
				int nIndex = this.m_alObjects.Add( objValue );
				this.m_htKeys[objKey] = nIndex;
			}
		}

		/// <summary>
		/// Key delete
		/// </summary>
		/// <param name="objKey">Key for deletion</param>
		public void Remove( object objKey )
		{
			if(this.m_htKeys.ContainsKey(objKey))
			{
				int nIndex = (int)this.m_htKeys[objKey];
				this.m_htKeys.Remove( objKey );

				if((nIndex >= 0) && (nIndex < this.m_alObjects.Count))
				{
					// Removing from the list moves every later value down by one place.
					this.m_alObjects.RemoveAt( nIndex );
				}

				// Need also to update index for other children
				// for Folder: remove Folder and other child elements
				// children list must be: { ev1, ev2, ev3, op1, op2 }
				// after remove ev2 must be: { ev1, ev3, op1, op2 }

				ArrayList lstChangedKeys = new ArrayList();
				ArrayList lstChangedValues = new ArrayList();

				IDictionaryEnumerator enumer = m_htKeys.GetEnumerator();
				while(enumer.MoveNext())
				{
					object child_key = enumer.Key;
					int child_value = (int)enumer.Value;

					// Indices above the removed one are decremented. For example, removing index 1
					// of five turns indices 2, 3, 4 into 1, 2, 3.
					if(child_value > nIndex)
					{
						lstChangedKeys.Add( child_key );
						child_value--;
						lstChangedValues.Add( child_value );
					}
				}

				// Changes are collected and applied after the enumeration, because changing the
				// table while enumerating it throws.
				int nKeyCount = lstChangedKeys.Count;
				for(int nKeyCounter=0; nKeyCounter<nKeyCount; nKeyCounter++)
				{
					m_htKeys[lstChangedKeys[nKeyCounter]] = lstChangedValues[nKeyCounter];
				}
			}
		}

		/// <summary>
		/// Clean hashtable
		/// </summary>
		public void Clear()
		{
			this.m_htKeys.Clear();
			this.m_alObjects.Clear();
		}
	}
}

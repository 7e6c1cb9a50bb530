/*
 * Indexes registry entries three ways at once, by numeric id, by uin string and by registry item,
 * with all three tables pointing at the same Entry. bind keeps the tables in step by removing a
 * displaced entry before storing its replacement, and it reports a displaced id through staleId.
 * Removal by any one key drops the entry from all three tables.
 */
#region Using directives

using System;
using System.Collections;

#endregion

namespace Elrevia.Together.Model3.Uniquename.Registry
{
	public class TriHash
	{
		private Hashtable _idHash = new Hashtable();
		private Hashtable _strHash = new Hashtable();
		private Hashtable _ptrHash = new Hashtable();
		public TriHash()
		{}

		class Entry
		{
			private int _id;
			private string _uin;
			private IUINRegistryItem _registryItem;

			public Entry(int id, string uin, IUINRegistryItem registryItem)
			{
				_id = id;
				_uin = uin;
				_registryItem = registryItem;
			}
			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}
			public string Uin
			{
				get
				{
					return _uin;
				}
				set
				{
					_uin = value;
				}
			}
			public IUINRegistryItem RegistryItem
			{
				get
				{
					return _registryItem;
				}
			}
		}
		/// <summary>
		/// Example: with "A" bound to id 5, bind(7, "A", item) removes entry 5 from all tables,
		/// sets staleId to 5 and stores the new entry. bind(5, "A", sameItem) changes nothing and
		/// leaves staleId at -1.
		/// </summary>
		public void bind(int id, string uin, IUINRegistryItem registryItem, out int staleId)
		{
			staleId = -1;

			Entry existing = _strHash[uin] as Entry;
			bool changed = true;

			if (existing != null)
			{
				if (existing.Id == id && existing.RegistryItem.Equals(registryItem))
					changed = false;
			}
			else
			{
				// try to find old entry that matches this item
				existing = _idHash[id] as Entry;
				if (existing == null)
					existing = _ptrHash[registryItem] as Entry;
			}
			if (changed)
			{
				// remove old entry canceling the old entry
				if (existing != null)
				{
					removeEntry(existing);
					if (id != existing.Id)
						staleId = existing.Id;
				}

				// add new entry
				Entry entry = new Entry(id, uin, registryItem);

				_idHash[id] = entry;
				_strHash[uin] = entry;
				_ptrHash[registryItem] = entry;
			}
		}


		public string getUin(int id)
		{
			Entry e = (Entry)_idHash[id];
			if (e != null)
				return (e.Uin);
			return (null);
		}

		public IUINRegistryItem getRegistryItem(int id)
		{
			Entry e = (Entry)_idHash[id];
			if (e != null)
				return (e.RegistryItem);
			return (null);
		}

		public IUINRegistryItem getRegistryItem(string uin)
		{
			// Hashtable rejects a null key, so a null uin is logged with the current stack trace
			// and answered with null.
			if (uin == null)
			{
                var st = new System.Diagnostics.StackTrace(true);
                Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.Trace(90,
                    "Logic error", "Model",
                        this,
                        "Attempt to get RegistryItem by NULL uin, see stack in details",
                        st.ToString());
				return null;
			}
			Entry e = (Entry)_strHash[uin];
			if (e != null)
				return (e.RegistryItem);
			return (null);
		}

		public void removeAll()
		{
			_idHash.Clear();
			_strHash.Clear();
			_ptrHash.Clear();
		}

		private void removeEntry(Entry e)
		{
			// Removing an absent key from a Hashtable does nothing, and a remove call whose lookup
			// found nothing ends at this null guard.
			if (e == null)
				return;

			_idHash.Remove(e.Id);
			_strHash.Remove(e.Uin);
			_ptrHash.Remove(e.RegistryItem);
		}

		public void remove(int id)
		{
			removeEntry((Entry)_idHash[id]);
		}

		public void remove(string uin)
		{
			removeEntry((Entry)_strHash[uin]);
		}

		public void remove(IUINRegistryItem registryItem)
		{
			removeEntry((Entry)_ptrHash[registryItem]);
		}
	}
}

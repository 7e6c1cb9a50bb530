/*
 * Keeps model events in insertion order without duplicates, using ModelEvent's value equality. A
 * Hashtable index mirrors the list and is rebuilt from the list on first lookup, so Clear and
 * CopyFrom only need to drop it.
 */
using System.Collections;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	internal class ModelEventContainer
	{
		private ArrayList _events = new ArrayList();
		private Hashtable _hashEvents = null; //hash table for faster lookup
		
		public ModelEventContainer()
		{
		}
		public int Count
		{
			get
			{
				return _events.Count;
			}
			
		}
		
		public ModelEvent getEventAt(int nIndex)
		{
			return (ModelEvent) _events[nIndex];
		}
		
		public void  Add(ModelEvent objEvent)
		{
			// The duplicate check relies on ModelEvent.Equals and GetHashCode; an event added
			// again keeps its first position.
			if (HashTable[objEvent] == null)
			{
				_events.Add(objEvent);
				HashTable[objEvent] = objEvent;
			}
		}
		
		public void  Clear()
		{
			_events.Clear();
			_hashEvents = null;
		}
		
		public ModelEventContainer Copy()
		{
			ModelEventContainer objNew = new ModelEventContainer();
			objNew.CopyFrom(this);
			return objNew;
		}
		
		public void  CopyFrom(ModelEventContainer objSource)
		{
			int nCount = objSource.Count;
			_events.Clear();
			_hashEvents = null;
			// Copies the event references into this list; the index is rebuilt from the list on
			// the next Add.
			_events.Capacity = objSource.Count;
			for (int i = 0; i < nCount; i++)
			{
				_events.Add(objSource.getEventAt(i));
			}
		}
		
		private System.Collections.Hashtable HashTable
		{
			get
			{
				if (_hashEvents == null)
				{
					int c = _events.Count;
					_hashEvents = new Hashtable(c);
					for (int i = 0; i < c; i++)
					{
						object l = _events[i];
						_hashEvents[l] = l;
					}
				}
				return _hashEvents;
			}
			
		}
	}
}

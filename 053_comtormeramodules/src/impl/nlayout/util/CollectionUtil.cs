using System;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout.util
{
	
	public abstract class CollectionUtil
	{
        /// <summary>
        /// Shared empty list whose add methods ignore the element, so callers of EMPTY_LIST cannot
        /// fill it through these calls.
        /// </summary>
        private class EmptyList : java.util.ArrayList
        {
            override public bool add(Object o)
            {
                return false;
            }
            override public void  add(int index, Object element)
            {
            }
            override public bool addAll(java.util.Collection c)
            {
                return false;
            }
            override public bool addAll(int index, java.util.Collection c)
            {
                return false;
            }
        }
        private class EmptyIterator : java.util.Iterator
        {
            public virtual bool hasNext()
            {
                return false;
            }
            /// <summary>
            /// Returns null instead of throwing, so a caller that skips hasNext() gets null here.
            /// </summary>
            public virtual System.Object next()
            {
                return null;
            }
            public virtual void remove()
            {
            }
        }
        private class EmptyEnumeration : java.util.Enumeration
        {
            public virtual bool hasMoreElements()
            {
                return false;
            }
            public virtual System.Object nextElement()
            {
                return null;
            }
        }
        private class BackIterator : java.util.Iterator
        {
            /// <summary>
            /// Index of the element the next call to next() returns; it goes below zero once the
            /// first element has been returned.
            /// </summary>
            private int ind;
            public virtual bool hasNext()
            {
                return ind >= 0;
            }
            public virtual System.Object next()
            {
                return list.get(ind--);
            }
            public virtual void remove()
            {
                // The last returned element sits one above ind, since next() post-decrements;
                // removing it leaves the lower indices unchanged.
                list.remove(ind + 1);
            }
            public readonly java.util.List list;
            internal BackIterator(java.util.List list)
            {
                this.list = list;
                ind = this.list.size() - 1;
            }
        }
        private class PartialIterator : java.util.Iterator
        {
            public virtual bool hasNext()
            {
                // The range is exhausted once the cursor passes endIndex or lies on the wrong side
                // of it for the direction; for start 2, end 4 the loop yields 2, 3, 4 and stops
                // when curIndex reaches 5.
                if (curIndex == endIndex + increment || com.tormera.modules.nlayout.geometry.GraphicalUtil.sign(endIndex - curIndex) != increment)
                {
                    return false;
                }
                return true;
            }
            public virtual Object next()
            {
                Object result = list.get(curIndex);
                curIndex += increment;
                return result;
            }
            virtual public void  remove()
            {
                // The element returned by the last next() sits one step behind the cursor in the
                // current direction.
                list.remove(curIndex - increment);
                // Only a forward walk shifts the cursor and the end back, because removing behind
                // a descending cursor leaves the lower indices unchanged.
                curIndex -= java.lang.Math.max(increment, 0);
                endIndex -= java.lang.Math.max(increment, 0);
            }
            private int curIndex;
            private int increment;
            private int endIndex;
            public readonly java.util.List list;
            public readonly int end;
            public readonly int start;
            override public System.String ToString()
            {
                return "PartialIterator: [" + "start=" + start + ", end=" + end + ", internEnd=" + endIndex + ", " + "curInd=" + curIndex + ", increment=" + increment + "]";
            }
            internal PartialIterator(int start, int end, java.util.List list)
            {
                this.start = start;
                this.end = end;
                this.list = list;
                curIndex = start;
                // A start equal to end counts as descending, so a one-element range still yields
                // exactly that element once.
                increment = (start >= end)?- 1:1;
                // endIndex is kept one step past the inclusive end; for start 5, end 2 it becomes
                // 1 and the iterator yields 5, 4, 3, 2.
                endIndex = end + increment;
            }
        }
        public static readonly java.util.ArrayList EMPTY_LIST = new EmptyList();
        public static readonly java.util.Iterator EMPTY_ITERATOR = new EmptyIterator();
        public static readonly java.util.Enumeration EMPTY_ENUMERATION = new EmptyEnumeration();
		
		/// <summary> Returns an iteration over the list or <code>EMPTY_ITERATOR</code> if the list is <code>null</code>.</summary>
		public static java.util.Iterator getNonNullIterator(java.util.List list)
		{
			return (list == null)?EMPTY_ITERATOR:list.iterator();
		}
		
		/// <summary> Returns a back iterator for the list. The iterator goes over the list
		/// from end to start. 
		/// 
		/// </summary>
		/// <param name="array">the list over which the back iterator must be created
		/// </param>
		/// <returns> the back iterator or <code>null</code> if the passed list is <code>null</code>
		/// </returns>
		public static java.util.Iterator getBackIterator(java.util.List array)
		{
			if (array == null)
			{
				return null;
			}
			return new BackIterator(array);
		}
		
		/// <summary> Returns a partial iterator for the list. The iterator goes over the list
		/// from the start index to the end index. 
		/// 
		/// </summary>
		/// <param name="array">the list over which the partial iterator must be created
		/// </param>
		/// <param name="startIndex">index of the first object from the list. If this value is not within the
		/// bounds of the list, it adjusted to fit the list.
		/// </param>
		/// <param name="endIndex">index of the last object from the list. If this value is not within the
		/// bounds of the list, it adjusted to fit the list.
		/// </param>
		/// <returns> the partial iterator or <code>null</code> if the passed list is <code>null</code>
		/// </returns>
		public static java.util.Iterator getPartialIterator(java.util.List array, int startIndex, int endIndex)
		{
			if (array == null)
			{
				return null;
			}
			int size = array.size();
			// Both bounds below zero or both at or past the end means the range misses the list
			// entirely; otherwise each bound is clamped, so for size 5 the bounds -3 and 9 become
			// 0 and 4.
			if ((startIndex < 0 && endIndex < 0) || (startIndex >= size && endIndex >= size) || size == 0)
			{
				return EMPTY_ITERATOR;
			}
			int start = java.lang.Math.min(java.lang.Math.max(0, startIndex), size - 1);
			int end = java.lang.Math.min(java.lang.Math.max(0, endIndex), size - 1);
			return new PartialIterator(start, end, array);
		}
		
		/// <summary> Appends special objects to a list.
		/// 
		/// </summary>
		/// <param name="list">list to be filled
		/// </param>
		/// <param name="iterator">iterator that provide the special objects. Is iterator is <code>null</code>
		/// the method retruns immidiatly.
		/// 
		/// </param>
		public static void  appendToList(java.util.List list, java.util.Iterator iterator)
		{
			if (iterator == null || list == null)
			{
				return ;
			}
			while (iterator.hasNext())
			{
				list.add(iterator.next());
			}
		}
		
		/// <summary> Appends retrieved data to a list.
		/// 
		/// </summary>
		/// <param name="list">list whose objects are passed to the data retriever
		/// </param>
		/// <param name="datas">list to be filled with retrieved data
		/// </param>
		/// <param name="dataRetriever">used to retrieve data from objects in <code>list</code>
		/// </param>
		public static void  appendRetrievedDataToList(java.util.List list, java.util.List datas, com.tormera.modules.impl.nlayout.graph.GraphElementProcessor.DataRetriever dataRetriever)
		{
			if (list == null || datas == null || dataRetriever == null)
			{
				return ;
			}
			System.Object obj;
			for (int i = 0; i < list.size(); i++)
			{
				obj = list.get(i);
				datas.add(dataRetriever.retrieveData(obj));
			}
		}
		
		/// <summary> Removes the last occurence of the given object from the list.
		/// 
		/// </summary>
		/// <param name="list">list to be modified
		/// </param>
		/// <param name="obj">object to be removed from the list. Uses the <code>equals</code> method of the object
		/// to compare the items in the list.
		/// 
		/// </param>
		public static System.Object removeFromEnd(java.util.List list, System.Object obj)
		{
			if (list == null || obj == null)
			{
				return null;
			}
			System.Object o;
			// Walks from the end so that the last equal element is found and removed, and the
			// removed element is returned; null is returned when nothing matches or either
			// argument is null.
			for (int i = list.size() - 1; i > - 1; i--)
			{
				
				o = list.get(i);
				if (obj.Equals(o))
				{
					// remove o
					return list.remove(i);
				}
			}
			return null;
		}
		
		/// <summary> Fills an existing array with a value.
		/// 
		/// </summary>
		/// <param name="array">the array to be filled
		/// </param>
		/// <param name="value">the value with which to fill the array
		/// </param>
		public static void  fillArray(double[] array, double value)
		{
			if (array == null)
			{
				return ;
			}
			for (int index = 0; index < array.Length; index++)
			{
				array[index] = value;
			}
		}
		
		/// <summary> Determines wheter a list is null or empty.
		/// 
		/// </summary>
		/// <param name="array">list to be verified
		/// </param>
		/// <returns> <code>true</code> if the passed list is null or has no items.
		/// </returns>
		public static bool listIsEmpty(java.util.List array)
		{
			return (array == null || array.size() == 0);
		}
		
		/// <summary> Determines wheter a map is null or empty.
		/// 
		/// </summary>
		/// <param name="map">map to be verified
		/// </param>
		/// <returns> <code>true</code> if the passed map is null or has no entries.
		/// </returns>
		public static bool mapIsEmpty(java.util.Map map)
		{
			return (map == null || map.size() == 0);
		}
		
		/// <summary> Creates a string with the items of the iterator, one following the other.
		/// 
		/// </summary>
		/// <param name="iterator">the iterator over the objects to be printed
		/// </param>
		/// <param name="printer">used to print each object; the default printer is used when <code>null</code>
		/// 
		/// </param>
		/// <returns> a string containing the printed objects, or "null" when the iterator is <code>null</code>.
		/// </returns>
		public static System.String printIterator(java.util.Iterator iterator, ObjectPrinter printer)
		{
			if (iterator == null)
			{
				return "null";
			}
			if (printer == null)
			{
				printer = ObjectPrinter.DefaultPrinter.getPrinter();
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			// The buffer comes from the shared object manager and is handed back after use, so it
			// must not be kept or used after addObject.
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			while (iterator.hasNext())
			{
				buffer.append(printer.print(iterator.next()));
			}
			// The text is taken before the buffer is returned, because once handed back the buffer
			// may be reused elsewhere.
			System.String result = buffer.ToString();
            objectManager.addObject(buffer);
			return result;
		}
		
		/// <summary> Creates a string with the items of the list, one following the other.
		/// 
		/// </summary>
		/// <param name="list">the list of objects to be printed
		/// </param>
		/// <param name="printer">used to print each object in the collection
		/// 
		/// </param>
		/// <returns> a string containing the printed objects of the list.
		/// 
		/// <p> When the list is <code>null</code>, the returned string is "null" and
		/// when the list is empty the result is "empty".</p>
		/// </returns>
		public static System.String printList(java.util.List list, ObjectPrinter printer)
		{
			if (list == null)
			{
				return "null";
			}
			if (list.size() == 0)
			{
				return "empty";
			}
			return printIterator(list.iterator(), printer);
		}
		
		/// <summary> Prints the elements of an array.
		/// 
		/// </summary>
		/// <param name="array">the array to print
		/// </param>
		/// <param name="separator">the string to be placed after the print of each element
		/// 
		/// </param>
		/// <returns> the elements of the array printed one following the other and separated by
		/// the given string
		/// </returns>
		public static System.String printArray(float[] array, System.String separator)
		{
			if (array == null)
			{
				return "null";
			}
			if (array.Length == 0)
			{
				return "empty";
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			for (int i = 0; i < array.Length; i++)
			{
				
				float element = array[i];
				// The separator is appended after every element, including the last, so {1, 2}
				// with " " gives "1 2 ".
				buffer.append(element);
				buffer.append(separator);
			}
			System.String result = buffer.ToString();
			objectManager.addObject(buffer);
			return result;
		}
		
		/// <summary> Prints the elements of an array.
		/// 
		/// </summary>
		/// <param name="array">the array to print
		/// </param>
		/// <param name="separator">the string to be placed after the print of each element
		/// 
		/// </param>
		/// <returns> the elements of the array printed one following the other and separated by
		/// the given string
		/// </returns>
		public static System.String printArray(int[] array, System.String separator)
		{
			if (array == null)
			{
				return "null";
			}
			if (array.Length == 0)
			{
				return "empty";
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			int element;
			for (int i = 0; i < array.Length; i++)
			{
				
                element = array[i];
				buffer.append(element);
				buffer.append(separator);
			}
			System.String result = buffer.ToString();
            objectManager.addObject(buffer);
            return result;
		}
		
		/// <summary> Prints the elements of an array.
		/// 
		/// </summary>
		/// <param name="array">the array to print
		/// </param>
		/// <param name="separator">the string to be placed after the print of each element
		/// 
		/// </param>
		/// <returns> the elements of the array printed one following the other and separated by
		/// the given string
		/// </returns>
		public static System.String printArray(System.Object[] array, System.String separator)
		{
			if (array == null)
			{
				return "null";
			}
			if (array.Length == 0)
			{
				return "empty";
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			for (int i = 0; i < array.Length; i++)
			{
				buffer.append(array[i]);
				buffer.append(separator);
			}
			System.String result = buffer.ToString();
			objectManager.addObject(buffer);
			return result;
		}
		
		/// <summary> Prints the elements of an array.
		/// 
		/// </summary>
		/// <param name="array">the array to print
		/// </param>
		/// <param name="separator">the string to be placed after the print of each element
		/// 
		/// </param>
		/// <returns> the elements of the array printed one following the other and separated by
		/// the given string
		/// </returns>
		public static System.String printArray(bool[] array, System.String separator)
		{
			if (array == null)
			{
				return "null";
			}
			if (array.Length == 0)
			{
				return "empty";
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
            bool element;
			for (int i = 0; i < array.Length; i++)
			{
                element = array[i];
				buffer.append(element);
				buffer.append(separator);
			}
			System.String result = buffer.ToString();
            objectManager.addObject(buffer);
			return result;
		}
		
		/// <summary> Prints the items of an array one following the other.
		/// The elements of the array are printed using a given printer.</summary>
		public static System.String printArray(System.Object[] array, ObjectPrinter printer)
		{
			if (array == null)
			{
				return "null";
			}
			if (array.Length == 0)
			{
				return "empty";
			}
			if (printer == null)
			{
				printer = ObjectPrinter.DefaultPrinter.getPrinter();
			}
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			for (int i = 0; i < array.Length; i++)
			{
				
				buffer.append(printer.print(array[i]));
			}
			System.String result = buffer.ToString();
			objectManager.addObject(buffer);
			return result;
		}
		
		
		/// <summary> Prints the entries of a map like this:<br>
		/// [entry_1] [entry_2] ... [entry_n]</br>
		/// Each entry has the form <code><open>key<separator>value<close>"</code>. The key and the value
		/// are printed using the given printers.</summary>
		public static System.String printMap(java.util.Map map, ObjectPrinter keyPrinter, ObjectPrinter objPrinter)
		{
			if (map == null)
			{
				return "null";
			}
			if (map.size() == 0)
			{
				return "empty";
			}
			if (keyPrinter == null)
			{
				keyPrinter = ObjectPrinter.DefaultPrinter.getPrinter();
			}
			if (objPrinter == null)
			{
				objPrinter = ObjectPrinter.DefaultPrinter.getPrinter();
			}
            ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.lang.StringBuffer buffer = (java.lang.StringBuffer)objectManager.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			System.Object key, value;
			// Entries follow the key set's order; each value is looked up again by its key.
			java.util.Iterator iter = map.keySet().iterator();
			while (iter.hasNext())
			{
                key = iter.next();
				value = map.get(key);
				buffer.append(open);
				buffer.append(keyPrinter.print(key));
				buffer.append(separator);
				buffer.append(objPrinter.print(value));
				buffer.append(close);
			}
			// The map dump always ends with a newline, unlike the list and array dumps.
			buffer.append("\n");
			System.String result = buffer.ToString();
            objectManager.addObject(buffer);
			return result;
		}
		
		/// <summary> Sets the textual attributes used in the printing of a map entry.
		/// 
		/// </summary>
		/// <param name="open">disqualifier for the first key mentioned in printing
		/// </param>
		/// <param name="separator">disqualifier for each key that is mentioned
		/// </param>
		/// <param name="close">disqualifier for the last key mentioned in printing
		/// 
		/// </param>
		public static void  setMapEntryPrintingAttributes(System.String open, System.String separator, System.String close)
		{
			// A null argument keeps the current value, so one attribute can be changed alone; the
			// values are static and shared by every later printMap call.
			if (open != null)
			{
				CollectionUtil.open = open;
			}
			if (separator != null)
			{
				CollectionUtil.separator = separator;
			}
			if (close != null)
			{
				CollectionUtil.close = close;
			}
		}
		
		/// <summary> Determines the canonic list to work with. If named list is <code>null</code>,
		/// then the canonic empty list is returned.</summary>
		public static java.util.List getNonNullList(java.util.List array)
		{
			// Callers get the shared EMPTY_LIST instance, which must not be relied on to hold
			// added elements.
			return (array != null)?array:EMPTY_LIST;
		}
		
		/// <summary> Returns a shallow copy of the passed list.
		/// 
		/// </summary>
		/// <returns>the shallow copy or <code>null</code> if the passed list is <code>null</code>
		/// </returns>
		public static java.util.List getShallowCopy(java.util.List list)
		{
			if (list == null)
			{
				return null;
			}
			
			// The copy comes from the shared object manager rather than a fresh allocation.
			java.util.List result = (java.util.List)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
            
			for (int i = 0; i < list.size(); i++)
			{
				result.add(list.get(i));
			}
			return result;
		}
		/// <summary>
		/// Defaults give entries like "[key; value]".
		/// </summary>
		private static System.String open = "[";
		private static System.String separator = "; ";
		private static System.String close = "]";
	}
}

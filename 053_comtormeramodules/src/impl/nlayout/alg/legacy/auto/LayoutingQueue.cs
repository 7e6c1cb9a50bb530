/*
 * Keeps a work queue of Processible objects ordered by pairwise precedence constraints. It holds a
 * not-processed list, whose head is the next item, and a processed list kept in processing order.
 * setOrder records each constraint both as direct neighbour vectors and as transitive closure
 * sets, and rejects any pair that would close a cycle. It then repositions the affected
 * unprocessed items with sortedAdd so each sits after its queued predecessors. process moves the
 * head to the processed list, while unprocess and unprocessAll send items back through the same
 * sorted insertion; freeze suspends repositioning and processing until melt re-sorts the whole
 * unprocessed list.
 */
using System;
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	[com.ms.vjsharp.cor.JavaFlags(0x30)]
	public sealed class LayoutingQueue
	{
		/// <summary>
		/// The head is what current returns and process consumes; items put in through either add
		/// overload skip sortedAdd and are not ordered.
		/// </summary>
		private java.util.LinkedList myNotProcessedList;
		/// <summary>
		/// Items in the order process handled them; unprocessAll walks it from the tail.
		/// </summary>
		private java.util.LinkedList myProcessedList;
		/// <summary>
		/// Direct successors: key first maps to a Vector of every second passed with it to
		/// setOrder, read back by afterObjects.
		/// </summary>
		private java.util.HashMap myFromMap;
		/// <summary>
		/// Direct predecessors, the mirror of myFromMap, read back by beforeObjects.
		/// </summary>
		private java.util.HashMap myToMap;
		/// <summary>
		/// Transitive successors of each key as a HashSet; getOrder returns 1 when the second
		/// object is in the first one's set.
		/// </summary>
		private java.util.HashMap myAllFromMap;
		/// <summary>
		/// Transitive predecessors of each key; sortedAdd uses these to find the insertion point.
		/// </summary>
		private java.util.HashMap myAllToMap;
		/// <summary>
		/// While true, setOrder only updates the maps, and current, process, unprocess and
		/// unprocessAll throw.
		/// </summary>
		private bool myFrozen;

		/// <summary>
		/// Marks the object unprocessed and pushes it at the head without consulting any order, so
		/// it becomes current at once.
		/// </summary>
		public void add(Processible obj)
		{
			obj.unprocess();
			myNotProcessedList.addFirst(obj);
		}

		/// <summary>
		/// Both queues must be in the same frozen state. putAll replaces entries for keys both
		/// queues share, so such an object's sets then come wholly from the other queue. The other
		/// queue's items are appended after this queue's items without re-sorting.
		/// </summary>
		public void add(LayoutingQueue queue)
		{
			if (myFrozen != queue.myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			myFromMap.putAll(queue.myFromMap);
			myToMap.putAll(queue.myToMap);
			myAllFromMap.putAll(queue.myAllFromMap);
			myAllToMap.putAll(queue.myAllToMap);
			java.util.Iterator iter = ((java.util.AbstractSequentialList) queue.myNotProcessedList).iterator();
			while (iter.hasNext())
			{
				myNotProcessedList.addLast(iter.next());
			}
			iter = ((java.util.AbstractSequentialList) queue.myProcessedList).iterator();
			while (iter.hasNext())
			{
				myProcessedList.addLast(iter.next());
			}
		}

		/// <summary>
		/// Returns the live list, so changes made through it bypass sortedAdd.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		public java.util.LinkedList getNotProcessedList()
		{
			return this.myNotProcessedList;
		}

		public java.util.Iterator begin()
		{
			return ((java.util.AbstractSequentialList) myNotProcessedList).iterator();
		}

		/// <summary>
		/// Throws if already frozen, so freeze and melt must alternate.
		/// </summary>
		public void freeze()
		{
			if (myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			myFrozen = true;
		}

		/// <summary>
		/// Throws unless frozen. Feeds the old items, in their current order, one at a time through
		/// sortedAdd into a fresh list; the fresh list is needed because sortedAdd scans and
		/// inserts into myNotProcessedList itself.
		/// </summary>
		public void melt()
		{
			LayoutingQueue _this = this;
			if (!myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			java.util.LinkedList tempList = this.myNotProcessedList;
			this.myNotProcessedList = new java.util.LinkedList();
			java.util.Iterator iter = ((java.util.AbstractSequentialList) tempList).iterator();
			while (iter.hasNext())
			{
				_this.sortedAdd(iter.next());
			}
			myFrozen = false;
		}

		/// <summary>
		/// Records that first must come before second. Returns false, leaving everything unchanged,
		/// when second is already a transitive predecessor of first, and returns true at once when
		/// the order is already implied.
		/// </summary>
		public bool setOrder(Processible first, Processible second)
		{
			LayoutingQueue _this = this;
			int relation = this.getOrder(first, second);
			if (relation < 0)
			{
				// вообще-то, это - не ошибка, а признак обнаружения цикла
				return false;
			}
			if (relation > 0)
			{
				return true;
			}
			// явные связи
			_this.getFromVector(first).addElement(second);
			// Direct links are written only when no relation was known, so setOrder never stores
			// the same pair twice.
			_this.getToVector(second).addElement(first);
			// создаем или получаем массивы множеств объектов
			java.util.HashSet firstToSet = _this.getAllFromSet(first);
			java.util.HashSet secondFromSet = _this.getAllToSet(second);
			// неявные связи, вытекающие из транзитивности
			firstToSet.@add(second);
			secondFromSet.@add(first);
			// Every successor of second becomes a successor of first, and first joins that
			// object's predecessor set. Example: with B before C already known, setOrder(A, B)
			// adds C to A's successors and A to C's predecessors.
			java.util.HashSet secondToSet = (java.util.HashSet) this.myAllFromMap.@get(second);
			if (secondToSet != null)
			{
				java.util.Iterator iter = secondToSet.iterator();
				while (iter.hasNext())
				{
					object tmp = iter.next();
					if (!firstToSet.contains(tmp))
					{
						firstToSet.@add(tmp);
						java.util.HashSet tmpFromSet = _this.getAllToSet(tmp);
						tmpFromSet.@add(first);
					}
				}
			}
			// Mirror step: every predecessor of first becomes a predecessor of second, and second
			// joins that object's successor set.
			java.util.HashSet firstFromSet = (java.util.HashSet) this.myAllToMap.@get(first);
			if (firstFromSet != null)
			{
				java.util.Iterator iter = firstFromSet.iterator();
				while (iter.hasNext())
				{
					object tmp = iter.next();
					if (!secondFromSet.contains(tmp))
					{
						secondFromSet.@add(tmp);
						java.util.HashSet tmpToSet = _this.getAllFromSet(tmp);
						tmpToSet.@add(second);
					}
				}
			}
			// если оба multiSet не пусты, выясняем более сложные
			// взаимозависимости между ними
			if (secondToSet != null && firstFromSet != null)
			{
				// Each predecessor of first gains each successor of second; for X before A and C
				// after B, setOrder(A, B) records X before C.
				java.util.Iterator iterFirstFrom = firstFromSet.iterator();
				while (iterFirstFrom.hasNext())
				{
					object firstFrom = iterFirstFrom.next();
					java.util.HashSet firstFromToSet = _this.getAllFromSet(firstFrom);
					java.util.Iterator iterSecondTo = secondToSet.iterator();
					while (iterSecondTo.hasNext())
					{
						object secondTo = iterSecondTo.next();
						if (!firstFromToSet.contains(secondTo))
						{
							firstFromToSet.@add(secondTo);
							java.util.HashSet secondToFromSet = _this.getAllToSet(secondTo);
							secondToFromSet.@add(firstFrom);
						} // if
					} // loop iterSecondTo
				} // loop iterFirstFrom
			} // if
			// в последнюю очередь переставляем объекты необработанного
			// списка (чтобы можно было откатиться, если был обнаружен цикл)
			if (!myFrozen)
			{
				// Both items leave the list before either is reinserted, and first goes back
				// before second, so second's scan finds first already queued and lands after it.
				if (!first.isProcessed())
				{
					myNotProcessedList.remove(first);
				}
				if (!second.isProcessed())
				{
					myNotProcessedList.remove(second);
				}
				if (!first.isProcessed())
				{
					_this.sortedAdd(first);
				}
				if (!second.isProcessed())
				{
					_this.sortedAdd(second);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns 1 if obj2 is a transitive successor of obj1, -1 if it is a predecessor, and 0 if
		/// no order is known; throws when the two are equal.
		/// </summary>
		public int getOrder(Processible obj1, Processible obj2)
		{
			if (obj1.Equals(obj2))
			{
				throw new java.lang.RuntimeException();
			}
			java.util.HashSet firstToSet = (java.util.HashSet) this.myAllFromMap.@get(obj1);
			if (firstToSet != null)
			{
				if (firstToSet.contains(obj2))
				{
					return 1;
				}
			} // if
			java.util.HashSet firstFromSet = (java.util.HashSet) this.myAllToMap.@get(obj1);
			if (firstFromSet != null)
			{
				if (firstFromSet.contains(obj2))
				{
					return -1;
				}
			} // if
			return 0;
		}

		/// <summary>
		/// Returns the live Vector of direct predecessors, or null if obj never appeared as second
		/// in setOrder.
		/// </summary>
		public java.util.Vector beforeObjects(Processible obj)
		{
			java.util.Vector toVector = (java.util.Vector) this.myToMap.@get(obj);
			if (toVector != null)
			{
				return toVector;
			}
			return null;
		}

		/// <summary>
		/// Returns the live Vector of direct successors, or null if obj never appeared as first in
		/// setOrder.
		/// </summary>
		public java.util.Vector afterObjects(Processible obj)
		{
			java.util.Vector fromVector = (java.util.Vector) this.myFromMap.@get(obj);
			if (fromVector != null)
			{
				return fromVector;
			}
			return null;
		}

		/// <summary>
		/// Iterator over transitive predecessors, or null when obj has no set yet.
		/// </summary>
		public java.util.Iterator allBeforeObjects(Processible obj)
		{
			java.util.HashSet toSet = (java.util.HashSet) this.myAllToMap.@get(obj);
			if (toSet != null)
			{
				return toSet.iterator();
			}
			return null;
		}

		/// <summary>
		/// Iterator over transitive successors, or null when obj has no set yet.
		/// </summary>
		public java.util.Iterator allAfterObjects(Processible obj)
		{
			java.util.HashSet fromSet = (java.util.HashSet) this.myAllFromMap.@get(obj);
			if (fromSet != null)
			{
				return fromSet.iterator();
			}
			return null;
		}

		/// <summary>
		/// Returns the head without removing it, or null when nothing is left to process.
		/// </summary>
		public Processible current()
		{
			if (myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			if (!myNotProcessedList.isEmpty())
			{
				return (Processible) myNotProcessedList.getFirst();
			}
			return null;
		}

		/// <summary>
		/// Requires a non-empty list, because getFirst on an empty java.util.LinkedList throws.
		/// </summary>
		public void process()
		{
			if (myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			Processible current = (Processible) myNotProcessedList.getFirst();
			myNotProcessedList.removeFirst();
			current.process();
			myProcessedList.add(current);
		}

		/// <summary>
		/// Removes obj from the processed list and re-queues it after its queued predecessors.
		/// </summary>
		public void unprocess(Processible obj)
		{
			LayoutingQueue _this = this;
			if (myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			myProcessedList.remove(obj);
			obj.unprocess();
			_this.sortedAdd(obj);
		}

		// откат всех преобразований, произведенных объектами
		// из списка обработанных
		public void unprocessAll()
		{
			LayoutingQueue _this = this;
			if (myFrozen)
			{
				throw new java.lang.RuntimeException();
			}
			// Pops from the tail so items are undone in reverse processing order, each re-queued
			// by sortedAdd.
			while (myProcessedList.size() != 0)
			{
				Processible current = (Processible) myProcessedList.getLast();
				myProcessedList.removeLast();
				current.unprocess();
				_this.sortedAdd(current);
			}
		}

		public int processedObjectCount()
		{
			return myProcessedList.size();
		}

		/// <summary>
		/// Counts only unprocessed items.
		/// </summary>
		public int size()
		{
			return myNotProcessedList.size();
		}

		/// <summary>
		/// Inserts just after the last queued object that is a transitive predecessor, or at the
		/// head when there is none. Example: list [A, B, C] with predecessors {A, B} gives index 2,
		/// so the result is [A, B, obj, C]. Successors are not consulted.
		/// </summary>
		private void sortedAdd(object tempObj)
		{
			java.util.HashSet tempSet2 = (java.util.HashSet) this.myAllToMap.@get(tempObj);
			if (tempSet2 == null)
			{
				myNotProcessedList.addFirst(tempObj);
			}
			else
			{
				int steps2 = 0;
				int pos2 = 0;
				java.util.Iterator iter = ((java.util.AbstractSequentialList) myNotProcessedList).iterator();
				while (iter.hasNext())
				{
					if (tempSet2.contains(iter.next()))
					{
						steps2 = pos2 + 1;
					}
					pos2++;
				}
				myNotProcessedList.add(steps2, tempObj);
			}
		}

		/// <summary>
		/// Get-or-create accessor: an unseen key gets an empty collection stored for it, so callers
		/// never receive null.
		/// </summary>
		private java.util.Vector getFromVector(object tempObj)
		{
			java.util.Vector retObj = (java.util.Vector) this.myFromMap.@get(tempObj);
			if (retObj == null)
			{
				retObj = new java.util.Vector();
				this.myFromMap.put(tempObj, retObj);
			}
			return retObj;
		}

		private java.util.Vector getToVector(object tempObj)
		{
			java.util.Vector retObj = (java.util.Vector) this.myToMap.@get(tempObj);
			if (retObj == null)
			{
				retObj = new java.util.Vector();
				this.myToMap.put(tempObj, retObj);
			}
			return retObj;
		}

		/// <summary>
		/// Get-or-create accessor for the transitive sets, same pattern as getFromVector.
		/// </summary>
		private java.util.HashSet getAllFromSet(object tempObj)
		{
			java.util.HashSet retObj = (java.util.HashSet) this.myAllFromMap.@get(tempObj);
			if (retObj == null)
			{
				retObj = new java.util.HashSet(47, 0.75f);
				this.myAllFromMap.put(tempObj, retObj);
			}
			return retObj;
		}

		private java.util.HashSet getAllToSet(object tempObj)
		{
			java.util.HashSet retObj = (java.util.HashSet) this.myAllToMap.@get(tempObj);
			if (retObj == null)
			{
				retObj = new java.util.HashSet(47, 0.75f);
				this.myAllToMap.put(tempObj, retObj);
			}
			return retObj;
		}

		public override string ToString()
		{
			return new java.lang.StringBuffer().append("LayoutingQueue ( myNotProcessedList = ").append(this.myNotProcessedList).append(", ").append("myProcessedList = ").append(this.myProcessedList).append(", ").append("myFromMap = ").append(this.myFromMap).append(", ").append("myToMap = ").append(this.myToMap).append(", ").append("myAllFromMap = ").append(this.myAllFromMap).append(", ").append("myAllToMap = ").append(this.myAllToMap).append(" )").ToString();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		public LayoutingQueue()
		{
			myNotProcessedList = new java.util.LinkedList();
			myProcessedList = new java.util.LinkedList();
			myFromMap = new java.util.HashMap();
			myToMap = new java.util.HashMap();
			myAllFromMap = new java.util.HashMap();
			myAllToMap = new java.util.HashMap();
			myFrozen = false;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}

/*
 * Static helpers over java.util.List that return false instead of acting when either list is null.
 * Removal goes one first match at a time by index. Insertion at a position keeps the added
 * elements in their own order.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;

namespace com.tormera.modules.nlayout.geometry
{
	public abstract class ListUtil
	{
		/// <summary>
		/// Removes only the first element equal to the object. The result is true only when an
		/// element was found and the element removed is non-null.
		/// </summary>
		public static bool remove(List list, object @object)
		{
			bool result;
			if (list == null || @object == null)
			{
				result = false;
			}
			else
			{
				int num = list.indexOf(@object);
				bool flag = num >= 0 && num < list.size();
				if (flag)
				{
					result = (list.remove(num) != null);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Adds every element even after one add fails; the result is true only if every add
		/// returned true.
		/// </summary>
		public static bool addAll(List listToReplenished, List addition)
		{
			bool result;
			if (listToReplenished == null || addition == null)
			{
				result = false;
			}
			else
			{
				bool flag = true;
				for (int i = 0; i < addition.size(); i++)
				{
					bool flag2 = listToReplenished.add(addition.get(i));
					flag = (flag && flag2);
				}
				result = flag;
			}
			return result;
		}

		/// <summary>
		/// A negative index is clamped to 0. Elements are inserted back to front at the same index
		/// so they end up in order: [a,b] with index 1 and [x,y] becomes [a,x,y,b]. An index at or
		/// past the end appends instead.
		/// </summary>
		public static bool addAll(List listToBeReplenished, int index, List addition)
		{
			bool result;
			if (listToBeReplenished == null || addition == null)
			{
				result = false;
			}
			else
			{
				index = System.Math.Max(0, index);
				bool flag = index >= 0 && index < listToBeReplenished.size();
				if (flag)
				{
					for (int i = addition.size() - 1; i > -1; i--)
					{
						listToBeReplenished.add(index, addition.get(i));
					}
					result = true;
				}
				else
				{
					result = ListUtil.addAll(listToBeReplenished, addition);
				}
			}
			return result;
		}

		/// <summary>
		/// Each element of listToRemove removes at most one occurrence; the result is true if any
		/// removal succeeded.
		/// </summary>
		public static bool removeAll(List listToRemoveFrom, List listToRemove)
		{
			bool result;
			if (listToRemoveFrom == null || listToRemove == null)
			{
				result = false;
			}
			else
			{
				bool flag = false;
				for (int i = 0; i < listToRemove.size(); i++)
				{
					bool flag2 = ListUtil.remove(listToRemoveFrom, listToRemove.get(i));
					flag = (flag || flag2);
				}
				result = flag;
			}
			return result;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

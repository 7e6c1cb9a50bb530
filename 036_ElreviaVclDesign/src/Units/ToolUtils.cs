/*
 * Helpers for interface lists that treat null entries as free slots. AddToList fills the first
 * hole before growing the list, and ForEach skips holes while calling an event on each live item
 * with a shared parameter.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Studio.ToolsAPI;



namespace Elrevia.Vcl.Design.Units
{
	public sealed class ToolUtils
	{
		static ToolUtils()
		{
			InitializeToolUtils();
		}
		public static void InitializeToolUtils() {}


		/// <summary>
		/// Returns the index used. For example, with [a, null, b] the item goes to index 1; with no
		/// null slot it is appended and the index from Add is returned.
		/// </summary>
		public static int AddToList([In]IInterfaceList List, [IInterface]object Item)
		{
			int I = 0;
			int _val1 = 0;
			int _val2 = List.GetCount() - 1;
			int J = _val1;
			if (J <= _val2)
			{
				int _val3 = _val2 + 1;
				do
				{
					if (ReferenceEquals(List.Get(J), null))
					{
						List.Put(J, Item);
						I = J;
						return I;
					}
					J++;
				} while (J != _val3);
			}
			I = List.Add(Item);
		return I;
		}


		public static void ForEach([In]IInterfaceList InterfaceList, TIInterfaceEvent Event, [In][IInterface]object UnkParam)
		{
			if (!Object.ReferenceEquals(Event, null) && (!Object.ReferenceEquals(InterfaceList, null)))
			{
				int _val1 = 0;
				// Count is read once, so items added during the callbacks are not visited.
				int _val2 = InterfaceList.GetCount() - 1;
				int I = _val1;
				if (I <= _val2)
				{
					int _val3 = _val2 + 1;
					do
					{
						object O = InterfaceList.Get(I);
						if (!Object.ReferenceEquals(O, null))
						{
							Event(O, UnkParam);
						}
						O = null;
						I++;
					} while (I != _val3);
				}
			}
		}


	}  // end ToolUtils
}  // End of namespace Elrevia.Vcl.Design.Units

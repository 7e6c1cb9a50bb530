/*
 * Helpers over an IInterfaceList that treat null entries as free slots. AddToList fills the first
 * hole before it appends, and ForEach passes each non-null entry, together with one shared
 * parameter, to a TIInterfaceEvent.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    public sealed class ToolUtils
    {
        static ToolUtils()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolUtils).TypeHandle);
            InitializeToolUtils();
        }

        /// <summary>
        /// Returns the index that was used. E.g. with [A, null, B] the item goes to index 1 and the
        /// length stays 3; with no holes the item is appended.
        /// </summary>
        public static int AddToList([System.Runtime.InteropServices.In] IInterfaceList List, [Elrevia.Delphi.IInterface] object Item)
        {
            int count = List.GetCount();
            for (int i = 0; i < count; i++)
            {
                if (List.Get(i) == null)
                {
                    List.Put(i, Item);
                    return i;
                }
            }
            return List.Add(Item);
        }

        /// <summary>
        /// Does nothing when Event or the list is null. The count is read once, so entries that a
        /// callback appends are not visited.
        /// </summary>
        public static void ForEach([System.Runtime.InteropServices.In] IInterfaceList InterfaceList, TIInterfaceEvent Event, [System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object UnkParam)
        {
            if (Event != null && InterfaceList != null)
            {
                int count = InterfaceList.GetCount();
                for (int index = 0; index < count; index++)
                {
                    object obj = InterfaceList.Get(index);
                    if (obj != null)
                    {
                        Event(obj, UnkParam);
                    }
                    obj = null;
                }
            }
        }

        public static void InitializeToolUtils()
        {
        }
    }
}

/*
 * Helpers for interface lists: one stores an item in the first empty slot or appends it, the other
 * calls an event for each non-null entry with a shared parameter. The static constructor runs the
 * dependency units' constructors before the empty InitializeUnit hook.
 */
namespace Elrevia.Vcl.Design.ToolUtils
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Classes;

    public class Unit
    {
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Returns the index where Item was stored. Example: for a list holding a, null and c, Item
        /// goes into slot 1 and 1 is returned; an empty list or one without nulls appends and
        /// returns what Add reports.
        /// </summary>
        public static int AddToList([In] IInterfaceList List, object Item)
        {
            int AddToList__result = 0;
            int Index = 0;
            {
                int stop_1 = (int)(List.GetCount() - 1);
                for (Index = (int)(0); (Index <= stop_1); ++Index)
                {
                    if (List.Get(Index) == null)
                    {
                        List.Put(Index, Item);
                        return (int)(Index);
                    }
                }
            }

            AddToList__result = List.Add(Item);
            return AddToList__result;
        }

        /// <summary>
        /// Does nothing when Event or the list is null. The count is read once before the loop, so
        /// entries appended by the callback are not visited; null entries are skipped.
        /// </summary>
        public static void ForEach([In] IInterfaceList InterfaceList, TIInterfaceEvent Event, [In] object UnkParam)
        {
            if ((Event != null) && (InterfaceList != null))
            {
                int LCV = 0;
                int stop_1 = (int)(InterfaceList.GetCount() - 1);
                for (LCV = (int)(0); (LCV <= stop_1); ++LCV)
                {
                    object Inst = InterfaceList.Get(LCV);
                    if (Inst != null)
                    {
                        Event.Invoke(Inst, UnkParam);
                    }

                    Inst = null;
                }
            }
        }

        public static void InitializeUnit()
        {
        }
    }
}

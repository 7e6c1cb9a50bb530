using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ListActns
{
    /// <summary>Called with the control an action's item was selected in.</summary>
    public delegate void TItemSelectedEvent(object Sender, TControl Control);

    /// <summary>Orders two items of a list: below zero, zero or above zero as Item1 goes first, ties or goes last.</summary>
    public delegate int TListCompareEvent(TListControlItems List, TListControlItem Item1, TListControlItem Item2);

    /// <summary>Orders the items at two positions of a list, as TListCompareEvent orders two items.</summary>
    public delegate int TListItemsCompare(TListControlItems List, int Index1, int Index2);

    // The class-reference alias of TListControlItem: moved out of the flat Elrevia.Vcl.ClassReferencesFlatCopy.cs.
    [TClassRef(typeof(TListControlItem))]
    public class TListControlItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TListControlItem.me);
        }
    }

    public partial class TListControlItem
    {
        /// <summary>TListControlItem's class reference: the lists make their items through it.</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class me : TCollectionItem.MetaTCollectionItem
        {
            public static readonly me crb = new me();
            public me() { FInstanceTypeHandle = typeof(TListControlItem).TypeHandle; }
            public override object __Create(TCollection Collection) { return new TListControlItem(Collection); }
        }
    }

    public partial class TListControlItems
    {
        partial class mf { internal static mf crc; }
    }
}

/*
 * Holds list control items in an owned collection and sorts them in place. Items are ordered
 * either by an OnCompare handler or by caption; SortType gates sorting, so CustomSort does nothing
 * while it is stNone, and switching SortType to another value re-sorts at once. QuickSort works on
 * positions, passing indexes to the comparer and swapping items by moving their Index values.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ListActns 
{
  public partial class TListControlItems : TOwnedCollection
  {
    /// <summary>
    /// An assigned OnCompare handler takes priority; only without one are captions compared, with
    /// AnsiCompareStr when CaseSensitive and AnsiCompareText otherwise.
    /// </summary>
    protected internal virtual int CompareItems(TListControlItem I1, TListControlItem I2)
    {
      if (get_OnCompare() != null)
        return get_OnCompare()(this, I1, I2);
      else
        if (this.CaseSensitive)
          return
            global::Elrevia.Vcl.Units.SysUtils.AnsiCompareStr(I1.Caption, I2.Caption);
        else
          return
            global::Elrevia.Vcl.Units.SysUtils.AnsiCompareText(I1.Caption, I2.Caption);
    }

    public TListControlItem Add()
    {
      TListControlItem ret;
      ret = ((Object) (base.Add())) as TListControlItem;
      ret.a = this;
      return ret;
    }

    protected override void Update(TCollectionItem Item)
    {
      base.Update(Item);
    }

    /// <summary>
    /// Starts case-insensitive with SortType stNone, so nothing is sorted until a sort type other
    /// than stNone is chosen.
    /// </summary>
    public TListControlItems(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass)
    {
      bba = false;
      bbb = global::Elrevia.Vcl.ListActns.TListItemsSortType.stNone;
    }

    [IndexerName("Items"), Browsable(false)]
    public TListControlItem this[[In]int Index]
    {
      get { return GetListItem(Index); }
    }

    [Browsable(true), DefaultValue((short)0)]
    public bool CaseSensitive
    {
      get { return bba; }
      set { bba = value; }
    }

    [Browsable(true), DefaultValue((short)0)]
    public TListItemsSortType SortType
    {
      get { return bbb; }
      set { SetSortType(value); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TListCompareEvent get_OnCompare()
    {
      return bbc;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCompare(TListCompareEvent Value)
    {
      bbc = Value;
    }

    /// <summary>
    /// Holds one handler only: add replaces any earlier handler, and remove clears it only when
    /// given the very delegate now stored.
    /// </summary>
    public event global::Elrevia.Vcl.ListActns.TListCompareEvent OnCompare
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnCompare(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnCompare() == value) set_OnCompare(null); }
    }

    public void Sort()
    {
      CustomSort(new global::Elrevia.Vcl.ListActns.TListItemsCompare(Unit.CompareListItems));
    }

    /// <summary>
    /// With SortType stNone or fewer than two items this returns without calling Compare at all.
    /// </summary>
    public void CustomSort(TListItemsCompare Compare)
    {
      if (SortType != TListItemsSortType.stNone && Count > 1)
        QuickSort(0, Count - 1, Compare);
    }

    static TListControlItems() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    [ComVisible(false), CLSCompliant(false)]
    public partial class mf : TOwnedCollection.MetaTOwnedCollection
    {
      public override Object Create(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass)
      {
        return new TListControlItems(AOwner, ItemClass);
      }
      public mf()
      {
        FInstanceTypeHandle = typeof(TListControlItems).TypeHandle;
        FClassParent = TOwnedCollection.MetaTOwnedCollection.Instance;
      }
      static mf()
      {
        crc = new Elrevia.Vcl.ListActns.TListControlItems.mf();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlItems).TypeHandle);
      }
    } // mf

    /// <summary>
    /// Both positions are read before either move, so the second assignment still uses the first
    /// item's original place; equal indexes leave the order unchanged.
    /// </summary>
    internal void ExchangeItems(int Index1, int Index2)
    {
      TListControlItem item1 = this[Index1];
      TListControlItem item2 = this[Index2];
      int pos1 = this[Index1].Index;
      int pos2 = this[Index2].Index;
      item1.Index = pos2;
      item2.Index = pos1;
    }

    internal TListControlItem GetListItem([In]int Index)
    {
      return GetItem(Index) as TListControlItem;
    }

    /// <summary>
    /// Partitions around the middle index, recursing into the left part and looping with Lo=i on
    /// the right. Example: Lo=0, Hi=5 gives pivot (0+5)&gt;&gt;&gt;1 = 2. Because the pivot is
    /// tracked by position, when a swap moves the pivot item from i to j, or j to i, the pivot
    /// index follows it.
    /// </summary>
    internal void QuickSort(int Lo, int Hi, TListItemsCompare Compare)
    {
      int i;
      do {
        i = Lo;
        int j = Hi;
        int pivot = Lo + Hi >>> 1;
        do {
          while (Compare(this, i, pivot) < 0) i++;
          while (Compare(this, j, pivot) > 0) j--;
          if (i <= j)
          {
            ExchangeItems(i, j);
            if (pivot == i) 
              pivot = j;
            else
              if (pivot == j) pivot = i;
            i++;
            j--;
          }
        } while (i <= j);
        if (Lo < j) QuickSort(Lo, j, Compare);
        Lo = i;
      } while ( !(i >= Hi));
    }

    /// <summary>
    /// Re-sorts only when the value actually changes to something other than stNone; assigning the
    /// same type again or stNone leaves the order as it is.
    /// </summary>
    internal void SetSortType([In]TListItemsSortType Value)
    {
      if (bbb != Value)
      {
        bbb = Value;
        if (Value != TListItemsSortType.stNone) CustomSort(new TListItemsCompare(Unit.CompareListItems));
      }
    }
  } // TListControlItems
}

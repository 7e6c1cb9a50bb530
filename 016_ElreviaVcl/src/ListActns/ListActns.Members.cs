using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ListActns
{
    // The ListActns unit's fields under the hashed names its members use, and the virtual list
    // action, which no file held: written from their callers (TListActionLink.RefreshControl asks
    // a virtual action for each item up to Count).
    public partial class TListControlItem
    {
        /// <summary>The list that made the item (TListControlItems.Add).</summary>
        internal TListControlItems a;
    }

    public partial class TListControlItems
    {
        internal bool bba;
        internal TListItemsSortType bbb;
        internal TListCompareEvent bbc;

        /// <summary>An item's change told to its list, which tells its owner.</summary>
        internal void UpdateItem(TCollectionItem Item) => Update(Item);

        partial class mf { }
    }

    public partial class TStaticListItems
    {
        /// <summary>The static list action that owns the items.</summary>
        internal TCustomStaticListAction FAction;
        internal TCustomStaticListAction a { get => FAction; set => FAction = value; }

        partial class mk { internal static mk crh; }
    }

    public partial class TCustomListAction
    {
        /// <summary>The images, and those given while loading (applied by Loaded).</summary>
        internal TCustomImageList bbe, bbf;
        internal TItemSelectedEvent bbh;
    }

    public partial class TCustomStaticListAction
    {
        internal TStaticListItems bbj;
    }

    /// <summary>A list action whose items are asked for one at a time: OnGetItemCount gives how
    /// many, OnGetItem fills each (caption, image, data). Without an OnGetItem handler no item is
    /// given.</summary>
    public class TVirtualListAction : TCustomListAction
    {
        internal TGetVirtualItemEvent FOnGetItem;

        public TVirtualListAction(Component AOwner) : base(AOwner) { }

        static TVirtualListAction() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        protected internal bool GetItem(int Index, ref string Value, ref int ImageIndex, ref object Data)
        {
            if (FOnGetItem == null) return false;
            FOnGetItem(this, Index, ref Value, ref ImageIndex, ref Data);
            return true;
        }

        public event TGetVirtualItemEvent OnGetItem
        {
            add { FOnGetItem = value; }
            remove { if (FOnGetItem == value) FOnGetItem = null; }
        }

        public new event TGetItemCountEvent OnGetItemCount
        {
            add { set_OnGetItemCount(value); }
            remove { if (get_OnGetItemCount() == value) set_OnGetItemCount(null); }
        }
    }
}

namespace Elrevia.Vcl.ListActns
{
    internal partial class TCustomListViewClass
    {
        protected internal partial class nf { internal static nf csb; }
    }
}

/*
 * Holds the child items of one action client and pushes collection-wide display settings down the
 * tree. The CaptionOptions, SmallIcons and HideUnused setters act only on a real change, then walk
 * the items and recurse into sub-collections, with alignment suspended on the parent bar where one
 * exists. Notify keeps the UI in step with membership: an added item rethinks the parent
 * collection's hotkeys and gets a control on the parent's bar, while removal posts a message to
 * the parent's child bar window. The nested am class is the metaclass whose Create builds
 * instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ActnMan {
    public partial class TActionClients : TActionClientsCollection {
        internal TActionClientItem GetClientItem([In] int Index) => base[Index] as TActionClientItem;
        internal void SetClientItem([In] int Index, [In] TActionClientItem Value) => SetItem(Index, Value);
        /// <summary>
        /// DisableAlign and EnableAlign bracket the walk in try/finally, so alignment stays
        /// suspended while every control recalculates its bounds and is re-enabled even if one of
        /// them throws.
        /// </summary>
        internal void SetCaptionOptions([In] TCaptionOptions Value) {
            if (fv != Value) {
                fv = Value;
                if (ParentItem != null && ParentItem.ActionBar != null) {
                    ParentItem.ActionBar.DisableAlign();
                    try {
                        IterateClients(this, new TActionProc(DoShowCaptions));
                    } finally {
                        ParentItem.ActionBar.EnableAlign();
                    }
                } else IterateClients(this, new TActionProc(DoShowCaptions));
            }
        }
        /// <summary>
        /// fz is the field behind ParentItem, so this is the same parent-bar check as in
        /// SetCaptionOptions; here an explicit DoRequestAlign is issued before alignment is
        /// re-enabled.
        /// </summary>
        internal void SetSmallIcons([In] bool Value) {
            if (fw != Value) {
                fw = Value;
                if (fz != null && fz.ActionBar != null) {
                    fz.ActionBar.DisableAlign();
                    try {
                        ToggleSmallIcons(this, Value);
                        fz.ActionBar.DoRequestAlign();
                    } finally {
                        fz.ActionBar.EnableAlign();
                    }
                } else ToggleSmallIcons(this, Value);
            }
        }
        internal void SetHideUnused([In] bool Value) {
            if (fx != Value) {
                fx = Value;
                // While the ActionManager is still loading, only the flag is stored; no item is
                // marked and no sub-collection is updated.
                if ((TComponentHelper.get_ComponentState(ActionManager)&TComponentState.csLoading) == 0) IterateClients(this, new TActionProc(DoHideUnused));
            }
        }
        /// <summary>
        /// Marks each item to check its use and hands the collection's hide-unused flag down to its
        /// sub-collection, which recurses through SetHideUnused. Entries that are not
        /// TActionClientItem are skipped.
        /// </summary>
        protected internal void DoHideUnused(TActionClient AClient) {
            if (AClient is TActionClientItem) {
                TActionClientItem item = (TActionClientItem)AClient;
                item.fCheckUnused = true;
                if (item.fr != null) item.Items.HideUnused = fx;
            }
        }
        protected internal void DoShowCaptions(TActionClient AClient) {
            if (AClient is TActionClientItem) {
                TActionClientItem item = (TActionClientItem)AClient;
                if (item.Control != null) item.Control.CalcBounds();
            }
        }
        /// <summary>
        /// Sets each control's SmallIcon. For items with sub-items it also sets the
        /// sub-collection's SmallIcons property, which runs that collection's own setter, and then
        /// recurses into it, so every level of the tree ends up with the same size.
        /// </summary>
        protected internal void ToggleSmallIcons(TActionClients Clients, bool Small) {
            if (Clients != null) {
                int count = Clients.Count;
                for (int i = 0; i < count; i++) {
                    if (Clients[i].Control != null) Clients[i].Control.SmallIcon = Small;
                    if (Clients[i].HasItems) {
                        Clients[i].Items.SmallIcons = Small;
                        ToggleSmallIcons(Clients[i].Items, Small);
                    }
                }
            }
        }
        protected override void Notify(TCollectionItem Item, TCollectionNotification Action) {
            base.Notify(Item, Action);
            TActionClientItem extractingItem, deletingItem;
            switch (Action) {
                case TCollectionNotification.cnAdded:
                    TCustomActionBar actionBar;
                    // Only collections with a ParentItem react to additions; a top-level
                    // collection gets just the base handling.
                    if (ParentItem != null) {
                        if (ParentItem != null) ParentItem.OwningCollection.InternalRethinkHotkeys(true);
                        actionBar = null;
                        // Prefers the parent's own ActionBar and falls back to its ChildActionBar;
                        // with neither, actionBar stays null and no control is made.
                        if (ParentItem.ActionBar != null) actionBar = ParentItem.ActionBar;
                        else if (ParentItem.ChildActionBar != null) actionBar = ParentItem.ChildActionBar;
                        // No control is created during a batch update (UpdateCount above zero) or
                        // before the bar has a window handle.
                        if (UpdateCount == 0 && actionBar?.HandleAllocated() == true) actionBar.CreateControl(Item as TActionClientItem);
                    }
                    break;
                case TCollectionNotification.cnExtracting:
                    if (Item is TActionClientItem) {
                        extractingItem = (TActionClientItem)Item;
                        // The message is posted asynchronously, and only when the parent's child
                        // bar already has a window handle.
                        if (extractingItem.ParentItem != null && extractingItem.ParentItem.ChildActionBar != null && extractingItem.ParentItem.ChildActionBar.HandleAllocated()) Windows.Unit.PostMessage(extractingItem.ParentItem.ChildActionBar.Handle, 5, 0, 0);
                    }
                    break;
                // On deletion the item's children are freed first, and then the parent's child bar
                // gets the same posted message as on extraction.
                case TCollectionNotification.cnDeleting:
                    (Item as TActionClient).FreeChildren();
                    if (Item is TActionClientItem) {
                        deletingItem = (TActionClientItem)Item;
                        if (deletingItem.ParentItem != null && deletingItem.ParentItem.ChildActionBar != null && deletingItem.ParentItem.ChildActionBar.HandleAllocated()) Windows.Unit.PostMessage(deletingItem.ParentItem.ChildActionBar.Handle, 5, 0, 0);
                    }
                    break;
            }
        }
        /// <summary>
        /// Defaults are written straight to the fields, so none of the setters' side effects run
        /// during construction; fy is the field behind the base AutoHotKeys property.
        /// </summary>
        public TActionClients(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) {
            fv = TCaptionOptions.coSelective;
            fw = true;
            fx = true;
            fy = true;
        }
        [System.Runtime.CompilerServices.IndexerName("ActionClients")]
        [BrowsableAttribute(false)]
        public TActionClientItem this[[In] int Index] {
            get => GetClientItem(Index);
            [param: In]
            set => SetClientItem(Index, value);
        }
        public TActionClientItem Add() => base.Add() as TActionClientItem;
        [BrowsableAttribute(false)]
        public TCustomActionManager ActionManager => GetActionManager();
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool AutoHotKeys {
            get => base.AutoHotKeys;
            [param: In]
            set => base.AutoHotKeys = value;
        }
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool Customizable {
            get => base.Customizable;
            set => base.Customizable = value;
        }
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool HideUnused {
            get => fx;
            [param: In]
            set => SetHideUnused(value);
        }
        [BrowsableAttribute(true), DefaultValue((short)1)]
        public TCaptionOptions CaptionOptions {
            get => fv;
            [param: In]
            set => SetCaptionOptions(value);
        }
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool SmallIcons {
            get => fw;
            [param: In]
            set => SetSmallIcons(value);
        }
        /// <summary>
        /// Copies through the public setters, so each change triggers the same hotkey rethink and
        /// item walks as a manual assignment. A source that is not a TActionClients gets only the
        /// base copy.
        /// </summary>
        public override void Assign(MarshalByRefObject Source) {
            base.Assign(Source);
            if (Source is TActionClients) {
                AutoHotKeys = ((TActionClients)Source).AutoHotKeys;
                Customizable = ((TActionClients)Source).Customizable;
                HideUnused = ((TActionClients)Source).HideUnused;
                CaptionOptions = ((TActionClients)Source).CaptionOptions;
                SmallIcons = ((TActionClients)Source).SmallIcons;
            }
        }
        /// <summary>
        /// Counts the items whose Visible is true; an empty collection yields 0.
        /// </summary>
        public int VisibleCount() {
            int visible = 0;
            int count = Count;
            for (int i = 0; i < count; i++) {
                if (this[i].Visible) visible++;
            }
            return visible;
        }
        static TActionClients() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        [CLSCompliant(false), ComVisible(false)]
        public partial class am : TActionClientsCollection.an
        {
            /// <summary>
            /// Points this metaclass at TActionClients and chains it to the
            /// TActionClientsCollection metaclass instance stored in ka.
            /// </summary>
            public am()
            {
                FInstanceTypeHandle = typeof(TActionClients).TypeHandle;
                FClassParent = TActionClientsCollection.an.ka;
            }
            static am()
            {
                jz = new TActionClients.am();
                RuntimeHelpers.RunClassConstructor(typeof(TActionClients).TypeHandle);
            }
            public override object Create(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) => new TActionClients(AOwner, ItemClass);
        }
    }
}

/*
 * Base collection for action clients. It tracks an optional parent client, walks a tree of clients
 * with IterateClients, and assigns menu-style hotkeys to item captions. InternalRethinkHotkeys
 * keeps explicit hotkeys that are still free and strips taken ones. It then retries
 * letter-by-letter assignment for the rest over several attempts, keeping the attempt that labeled
 * the most items, and repeats the work in sub-collections that have AutoHotKeys set. TakeHotkey
 * and SaveBest carry one shared state record through that search by reference.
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
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ActnMan {
    public partial class TActionClientsCollection : TOwnedCollection {
        internal TActionClient GetActionClient([In] int Index) => base[Index] as TActionClient;
        internal void SetActionClient([In] int Index, [In] TActionClient Value) => SetItem(Index, Value);
        /// <summary>
        /// Any change to the flag forces a full rethink; with the flag off, InternalRethinkHotkeys
        /// does nothing, so existing captions keep their markers.
        /// </summary>
        internal void SetAutoHotKeys([In] bool Value) {
            if (fy != Value) {
                fy = Value;
                InternalRethinkHotkeys(true);
            }
        }
        protected internal TCustomActionManager GetActionManager() => (TActionManager)Owner();
        /// <summary>
        /// Returns true only when a forced rethink produced a non-empty result list; without
        /// ForceRethink, only the sub-collections are processed.
        /// </summary>
        protected internal bool InternalRethinkHotkeys(bool ForceRethink) {
            w state = default;
            bool result = false;
            if (AutoHotKeys) {
                if (ForceRethink) {
                    state.Available = Menus.Unit.ValidMenuHotkeys;
                    state.Did = new TStringList();
                    state.Doing = new TStringList();
                    TStringList pending = new TStringList();
                    state.Best = new TStringList();
                    state.BestCount = 0;
                    try {
                        int clientCount = Count;
                        for (int i = 0; i < clientCount; i++) {
                            // Hidden items, separators ("-") and empty captions keep their
                            // captions and take no part in the assignment.
                            if (this[i].Visible && this[i].fo != "-" && !string.IsNullOrEmpty(this[i].fo)) {
                                string hotkey = Elrevia.Vcl.Units.SysUtils.UpperCase(Menus.Unit.GetHotkey(this[i].fo));
                                // InsertObject at 0 leaves pending in reverse collection order,
                                // which the backward loop over Doing turns back into collection
                                // order. An explicit hotkey that is valid but already taken by an
                                // earlier item is stripped, and that item is queued for a new one;
                                // a hotkey outside ValidMenuHotkeys is left as written.
                                if (string.IsNullOrEmpty(hotkey)) pending.InsertObject(0, this[i].fo, base[i]);
                                else if (Elrevia.Delphi.Units.System.Pos(hotkey, Menus.Unit.ValidMenuHotkeys) != 0 && !TakeHotkey(ref state, hotkey)) {
                                    this[i].fo = Menus.Unit.StripHotkey(this[i].fo);
                                    pending.InsertObject(0, this[i].fo, base[i]);
                                }
                            }
                        }
                        string savedAvailable = state.Available;
                        // Each attempt restarts from the same set of available letters, and there
                        // are at most as many attempts as queued items.
                        int attempts = pending.Count;
                        for (int attempt = 0; attempt < attempts; attempt++) {
                            state.Available = savedAvailable;
                            state.Doing.Assign(pending);
                            state.Did.Clear();
                            for (int i = state.Doing.Count - 1; i >= 0; i--) {
                                string caption = state.Doing.get_Strings(i);
                                // Takes the first letter of the caption that is still available
                                // and puts the marker before it. Example: with O and P available
                                // and Open queued before Options, Open becomes &Open and uses O,
                                // and Options becomes O&ptions at position 2 (index 1).
                                for (int position = 1; position <= (caption?.Length ?? 0); position++) {
                                    string letter = Elrevia.Vcl.Units.SysUtils.UpperCase(caption.Substring(position - 1, 1));
                                    if (TakeHotkey(ref state, letter)) {
                                        if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast) InsertHotkey(ref caption, letter, position);
                                        else caption = caption.Insert(position - 1, "&");
                                        state.Did.AddObject(caption, state.Doing.get_Objects(i));
                                        state.Doing.Delete(i);
                                        break;
                                    }
                                }
                            }
                            // Keeps the attempt that labeled the most items; on a tie, the earlier
                            // attempt stays.
                            if (state.Did.Count > state.BestCount) SaveBest(ref state);
                            if (state.Doing.Count <= 0) break;
                            int doingCount = state.Doing.Count;
                            // Items left without a hotkey move to the end of pending, which the
                            // backward loop visits first, so on the next attempt they choose
                            // before the items that succeeded.
                            for (int i = 0; i < doingCount; i++) {
                                int index = pending.IndexOfObject(state.Doing.get_Objects(i));
                                pending.Move(index, pending.Count - 1);
                            }
                        }
                        // This also covers an empty queue, where no attempt ran and Best ends up
                        // empty, so the result is false.
                        if (state.BestCount == 0) SaveBest(ref state);
                        result = state.Best.Count > 0;
                        int bestCount = state.Best.Count;
                        // Writes each chosen caption back into its client; items that got no
                        // hotkey are written back with their unmarked caption.
                        for (int i = 0; i < bestCount; i++) {
                            string caption = state.Best.get_Strings(i);
                            if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && Elrevia.Delphi.Units.System.Pos("&", caption) == 0 && !string.IsNullOrEmpty(state.BestAvailable) && Elrevia.Delphi.Units.System.Pos("&", caption) == 0) {
                                InsertHotkey(ref caption, state.BestAvailable.Substring(state.BestAvailable.Length - 1, 1), 0);
                                state.BestAvailable = state.BestAvailable.Remove(state.BestAvailable.Length - 1, 1);
                            }
                            (state.Best.get_Objects(i) as TActionClient).fo = caption;
                        }
                    }
                    finally {
                        // Freed in finally, so all four lists are released even if a caption
                        // operation throws.
                        state.Best.Free();
                        pending.Free();
                        state.Doing.Free();
                        state.Did.Free();
                    }
                }
                // Runs whether or not ForceRethink was set, and the nested rethink is always
                // forced.
                int count = Count;
                for (int i = 0; i < count; i++) {
                    if (this[i].fr != null && this[i].fr.AutoHotKeys) this[i].fr.InternalRethinkHotkeys(true);
                }
            }
            return result;
        }
        [System.Runtime.CompilerServices.IndexerName("ActionClients")]
        protected internal TActionClient this[[In] int Index] {
            get => this.GetActionClient(Index);
            [param: In]
            set => this.SetActionClient(Index, value);
        }
        protected internal TActionClient ParentItem {
            get => fz;
            set => fz = value;
        }
        public TActionClientsCollection(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) => b = true;
        /// <summary>
        /// Visits every client depth-first. An item with sub-items is handled before its children,
        /// and its bar is resized after them. With a null ActionProc, each client's Refresh runs
        /// instead, and a null Clients does nothing.
        /// </summary>
        public void IterateClients(TActionClientsCollection Clients, TActionProc ActionProc) {
            if (Clients != null) {
                int count = Clients.Count;
                for (int i = 0; i < count; i++) {
                    if (Clients[i].HasItems) {
                        if (ActionProc != null) ActionProc.Invoke(Clients[i]);
                        else Clients[i].Refresh();
                        IterateClients(Clients[i].Items, ActionProc);
                        ResizeClientBar(Clients[i]);
                    }
                    else if (Clients[i].ActionBar != null) {
                        if (ActionProc != null) ActionProc.Invoke(Clients[i]);
                        else Clients[i].Refresh();
                        ResizeClientBar(Clients[i]);
                    }
                    else {
                        if (ActionProc != null) ActionProc.Invoke(Clients[i]);
                        else Clients[i].Refresh();
                        ResizeClientBar(Clients[i]);
                    }
                }
            }
        }
        [BrowsableAttribute(false)]
        public TCustomActionManager ActionManager => GetActionManager();
        [BrowsableAttribute(false)]
        public bool AutoHotKeys {
            get => fy;
            [param: In]
            set => this.SetAutoHotKeys(value);
        }
        [BrowsableAttribute(false)]
        public bool Customizable {
            get => b;
            set => b = value;
        }
        static TActionClientsCollection() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /// <summary>
        /// Pos is 1-based and returns 0 when the letter is absent, so a found letter is removed at
        /// position - 1 and cannot be taken twice in the same attempt.
        /// </summary>
        private static bool TakeHotkey([In] ref w state, [In] string hotkey) {
            int position = Elrevia.Delphi.Units.System.Pos(hotkey, state.Available);
            bool found = position != 0;
            if (found) state.Available = state.Available.Remove(position - 1, 1);
            return found;
        }
        /// <summary>
        /// Snapshots the current attempt: Best gets the labeled captions from Did, followed by the
        /// still-unlabeled Doing items with their current captions, and BestAvailable records the
        /// letters left over.
        /// </summary>
        private static void SaveBest([In] ref w state) {
            state.Best.Assign(state.Did);
            state.BestCount = state.Did.Count;
            int count = state.Doing.Count;
            for (int i = 0; i < count; i++) {
                state.Best.AddObject((state.Doing.get_Objects(i) as TActionClient).fo, state.Doing.get_Objects(i));
            }
            state.BestAvailable = state.Available;
        }
        /// <summary>
        /// Uses 1-based positions like Pos; a position of 0 leaves the caption unchanged.
        /// </summary>
        private static void InsertHotkey(ref string caption, [In] string hotkey, int position) {
            if (position != 0) caption = caption.Insert(position - 1, "&");
        }
        /// <summary>
        /// Only a client with sub-items can trigger DoResize, and only when that sub-collection's
        /// ParentItem has an ActionBar.
        /// </summary>
        private static void ResizeClientBar(TActionClient client) {
            if (client.Items.Count != 0) {
                TActionClients clients = client.Items;
                if (clients.ParentItem != null && clients.ParentItem.ActionBar != null) clients.ParentItem.ActionBar.DoResize();
            }
        }
        [CLSCompliant(false), ComVisible(false)]
        public partial class an : TOwnedCollection.MetaTOwnedCollection
        {
            /// <summary>
            /// Ties this metaclass to TActionClientsCollection, with the generic owned-collection
            /// metaclass as its parent.
            /// </summary>
            public an()
            {
                FInstanceTypeHandle = typeof(TActionClientsCollection).TypeHandle;
                FClassParent = TOwnedCollection.MetaTOwnedCollection.Instance;
            }
            static an()
            {
                ka = new TActionClientsCollection.an();
                RuntimeHelpers.RunClassConstructor(typeof(TActionClientsCollection).TypeHandle);
            }
            public override object Create(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) => new TActionClientsCollection(AOwner, ItemClass);
        }
    }
}

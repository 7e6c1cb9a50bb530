/*
 * Wraps the collection of action bar entries so that bar-wide settings reach every bar. Changing
 * ShowHints walks all entries through IterateClients and sets each attached bar's ShowHint.
 * HintShortCuts reads and writes the global Application object instead of any value held here.
 * Deleting an entry clears its bar's link back to that entry, and the nested ap class is the
 * metaclass whose Create builds new instances.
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
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ActnMan {
    public partial class TActionBars : TActionClientsCollection {
        /// <summary>
        /// Returns null instead of throwing when the entry at Index is not a TActionBarItem; range
        /// checking is left to the base indexer.
        /// </summary>
        internal TActionBarItem GetActionBar([In] int Index) => base[Index] as TActionBarItem;
        internal void SetShowHints([In] bool Value) {
            // Only a real change triggers the walk over all entries, so setting the same value
            // again does no work.
            if (Value != gs) {
                gs = Value;
                IterateClients(this, new TActionProc(DoShowHint));
            }
        }
        internal void SetHintShortCuts([In] bool Value) {
            // With no Application the value is dropped, and the getter then reports false.
            if (Forms.Unit.Application != null) Forms.Unit.Application.HintShortCuts = Value;
        }
        internal bool GetHintShortCuts() {
            bool result = false;
            if (Forms.Unit.Application != null) result = Forms.Unit.Application.HintShortCuts;
            return result;
        }
        protected internal void DoShowHint(TActionClient AClient) {
            if (AClient is TActionBarItem && ((TActionBarItem)AClient).ActionBar != null) {
                TActionBarItem item = (TActionBarItem)AClient;
                item.ActionBar.ShowHint = gs;
            }
        }
        protected override void Notify(TCollectionItem Item, TCollectionNotification Action) {
            base.Notify(Item, Action);
            // After the base handling, a TActionBarItem that is being deleted has its bar's
            // FActionClient cleared, so the bar is not left pointing at a removed entry.
            if (Action == TCollectionNotification.cnDeleting && Item is TActionBarItem) {
                TActionBarItem item = (TActionBarItem)Item;
                if (item.fActionBar != null) item.fActionBar.FActionClient = null;
            }
        }
        public TActionBars(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) {
            gr = 0;
            // These go through the property setters, so building a collection also sets the global
            // Application.HintShortCuts to true.
            ShowHints = true;
            HintShortCuts = true;
        }
        [System.Runtime.CompilerServices.IndexerName("ActionBars")]
        [BrowsableAttribute(false)]
        public TActionBarItem this[[In] int Index] {
            get => GetActionBar(Index);
        }
        public TActionBarItem Add() => base.Add() as TActionBarItem;
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool Customizable {
            get => base.Customizable;
            set => base.Customizable = value;
        }
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool HintShortCuts {
            get => GetHintShortCuts();
            [param: In]
            set => SetHintShortCuts(value);
        }
        [BrowsableAttribute(true), DefaultValue(0)]
        public int SessionCount {
            get => gr;
            set => gr = value;
        }
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool ShowHints {
            get => gs;
            [param: In]
            set => SetShowHints(value);
        }
        static TActionBars() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        [CLSCompliant(false), ComVisible(false)]
        public partial class ap : TActionClientsCollection.an
        {
            public ap()
            {
                // Ties this metaclass to TActionBars and chains it to the TActionClientsCollection
                // metaclass instance that an's static constructor stores in ka.
                FInstanceTypeHandle = typeof(TActionBars).TypeHandle;
                FClassParent = TActionClientsCollection.an.ka;
            }
            static ap()
            {
                kc = new TActionBars.ap();
                RuntimeHelpers.RunClassConstructor(typeof(TActionBars).TypeHandle);
            }
            /// <summary>
            /// Builds a TActionBars from the same owner and item class arguments as the public
            /// constructor.
            /// </summary>
            public override object Create(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) => new TActionBars(AOwner, ItemClass);
        }
    }
}

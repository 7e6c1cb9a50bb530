/*
 * Typed collection of action list items owned by an action manager, exposed through a ListItems
 * indexer; the nested at class is the metaclass whose Create builds new instances.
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
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.ActnMan {
    public partial class TActionListCollection : TOwnedCollection {
        /// <summary>
        /// The as cast yields null when the owner is not a TCustomActionManager.
        /// </summary>
        internal TCustomActionManager GetActionManager() => Owner() as TCustomActionManager;
        internal TActionListItem GetListItem(int Index) => base[Index] as TActionListItem;
        /// <summary>
        /// Setting an index copies Value's contents into the existing item through Assign instead
        /// of replacing the object, so references held to that item stay valid.
        /// </summary>
        internal void SetListItem(int Index, [In] TActionListItem Value) => this[Index].Assign(Value);
        [BrowsableAttribute(false)]
        public TCustomActionManager ActionManager => GetActionManager();
        [System.Runtime.CompilerServices.IndexerName("ListItems")]
        [BrowsableAttribute(false)]
        public TActionListItem this[int Index] {
            get => GetListItem(Index);
            [param: In]
            set => SetListItem(Index, value);
        }
        /// <summary>
        /// Runs Unit's static constructor before this type is first used.
        /// </summary>
        static TActionListCollection() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TActionListCollection(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) {
        }
        [CLSCompliant(false), ComVisible(false)]
        public partial class at : TOwnedCollection.MetaTOwnedCollection
        {
            /// <summary>
            /// Points this metaclass at TActionListCollection and chains it to the generic
            /// owned-collection metaclass.
            /// </summary>
            public at()
            {
                FInstanceTypeHandle = typeof(TActionListCollection).TypeHandle;
                FClassParent = TOwnedCollection.MetaTOwnedCollection.Instance;
            }
            static at()
            {
                kf = new TActionListCollection.at();
                RuntimeHelpers.RunClassConstructor(typeof(TActionListCollection).TypeHandle);
            }
            public override object Create(MarshalByRefObject AOwner, [TAliasTypeAttribute(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass) => new TActionListCollection(AOwner, ItemClass);
        }
    }
}

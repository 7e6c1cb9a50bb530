/*
 * Keeps the collection of button categories that belongs to a TCategoryButtons control and ties
 * its changes back to that control. Items come from the control's category class, are placed by
 * AddItem and are reached through the typed indexer. When the collection reports a change, the
 * control is resized and its buttons redrawn, unless an update batch is open or the control's
 * FIgnoreUpdate flag is set. BeginUpdate records the selected item's ID when a batch starts.
 */
namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("Elrevia.Vcl.CategoryButtons")]
    public partial class TButtonCategories : TCollection {
        /// <summary>
        /// The base item is cast with as, so an item that is not a TButtonCategory comes back as
        /// null.
        /// </summary>
        internal  TButtonCategory GetItem(int  Index)
        {
            var Result =  base.GetItem(Index) as TButtonCategory;
            return Result;
        }
        internal  void SetItem(int  Index, TButtonCategory  Value)
        {
            base.SetItem(Index, Value);
        }
        internal  int GetUpdateCount()
        {
            var Result =  base.UpdateCount;
            return Result;
        }
        /// <summary>
        /// The owner is the control passed to the constructor.
        /// </summary>
        protected internal override MarshalByRefObject GetOwner()
        {
            var Result =  FButtonGroup as MarshalByRefObject;
            return Result;
        }
        protected internal  override void Update(TCollectionItem  Item)
        {
            base.Update(Item);
            // Both conditions must hold, so changes made inside an open BeginUpdate batch do not
            // resize the control once per change.
            if ((UpdateCount == 0) && !FButtonGroup.FIgnoreUpdate)
            {
                FButtonGroup.Resize();
                FButtonGroup.UpdateAllButtons();
            }
        }
        protected internal  int UpdateCount
        {
            get
            {
                var Result =  GetUpdateCount();
                return Result;
            }
        }
        public TButtonCategories(TCategoryButtons  ButtonGroup) : base((TCollectionItem.MetaTCollectionItem) ButtonGroup.GetButtonCategoryClass())
        {
            FButtonGroup = ButtonGroup;
            // -1 marks that no selection ID has been recorded, the same value BeginUpdate stores
            // when nothing is selected.
            FOriginalID = -1;
        }
        public TButtonCategory Add()
        {
            var Result =  base.Add() as TButtonCategory;
            return Result;
        }
        public TButtonCategory AddItem(TButtonCategory  Item, int  Index)
        {
            TButtonCategory  Result;
            if (Item == null)
            {
                // With no item given, a new one is made through the control's category class, with
                // this collection passed in.
                Result = FButtonGroup.GetButtonCategoryClass().__n44d8890f883820620ec58307(this) as TButtonCategory;
            }
            else
            {
                Result = Item;
            }
            if (Result != null)
            {
                Result.Collection = this;
                // A negative Index is resolved from Count after Collection is assigned: with four
                // items counted, the category goes to position 3.
                if (Index < 0)
                {
                    Index = Count - 1;
                }
                Result.Index = Index;
            }
            return Result;
        }
        public override void BeginUpdate()
        {
            // The ID is taken only while UpdateCount is zero, before base.BeginUpdate runs, so
            // nested calls keep the outermost call's ID.
            if (UpdateCount == 0)
            {
                if (FButtonGroup.SelectedItem != null)
                {
                    FOriginalID = FButtonGroup.SelectedItem.ID;
                }
                else
                {
                    FOriginalID = -1;
                }
            }
            base.BeginUpdate();
        }
        public TButtonCategory Insert(int  Index)
        {
            var Result =  AddItem(null, Index);
            return Result;
        }
        /// <summary>
        /// Returns the position of the first category whose Caption matches under
        /// SysUtils.CompareText, or -1 when none does, which includes an empty collection.
        /// </summary>
        public int IndexOf(string  Caption)
        {
            bool  Result;
            int  i;
            int  j;
            var Result_ = -1;
            for (i = 0, j = Count - 1; i <= j; i++)
            {
                var S = this[i].Caption;
                Result = SysUtils.CompareText(S, Caption) == 0;
                if (Result)
                {
                    Result_ = i;
                    break;
                }
            }
            return Result_;
        }
        /// <summary>
        /// Runs the class constructor of the CategoryButtons unit type before this class is used.
        /// </summary>
        static TButtonCategories()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
        }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aas : TCollection.MetaTCollection
        {
            /// <summary>
            /// bed is assigned before TButtonCategories' class constructor is run.
            /// </summary>
            static aas()
            {
                bed = new aas();
                RuntimeHelpers.RunClassConstructor(typeof(TButtonCategories).TypeHandle);
            }
            public aas()
            {
                FInstanceTypeHandle = typeof(TButtonCategories).TypeHandle;
                FClassParent = TCollection.MetaTCollection.Instance;
            }
            /// <summary>
            /// Returns a new TButtonCategories owned by the given control.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TCategoryButtons  ButtonGroup)
            {
                var Result =  new TButtonCategories(ButtonGroup) as object;
                return Result;
            }
            public static readonly aas bed;
        }
        [IndexerName("Items")]
        [Browsable(false)]
        public TButtonCategory this[int  Index]
        {
            get
            {
                var Result =  GetItem(Index);
                return Result;
            }
            set
            {
                SetItem(Index, value);
            }
        }
        [Browsable(false)]
        public TCategoryButtons  ButtonGroup
        {
            get
            {
                var Result =  FButtonGroup;
                return Result;
            }
        }
    }
}

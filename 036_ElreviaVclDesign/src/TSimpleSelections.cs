/*
 * Keeps an ordered set of selected designer items with no duplicates and tells registered
 * listeners when the set changes. Every change (Add, Remove, Clear, Toggle) goes through Modified.
 * Outside a batch, Modified notifies listeners at once. While BeginSelections/EndSelections
 * brackets are open, it only marks the set dirty, and the closing EndSelections then sends a
 * single notification. The item list is created on the first Add and set back to null by Clear, so
 * the readers treat a null list as empty. The explicit ISelections members just forward to the
 * protected internal implementations.
 */
namespace Elrevia.Vcl.Design {
    using Elrevia.Vcl.Design.Units;
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.Designer")]
    public partial class TSimpleSelections : Elrevia.Vcl.Design.ISelections
    {
        #region Fields

        /// <summary>
        /// Listeners notified by SelectionChanged; created in the constructor, so AddListener and
        /// RemoveListener rely on it being non-null.
        /// </summary>
        internal IInterfaceList FListenerList;
        /// <summary>
        /// Selected items in selection order. It is null until the first Add and again after Clear,
        /// which GetCount, GetItems and Remove(int) check for.
        /// </summary>
        internal IInterfaceList FList;
        /// <summary>
        /// Nesting depth of BeginSelections calls; notifications are held back while it is
        /// non-zero.
        /// </summary>
        internal int FBeginCount;
        /// <summary>
        /// Set when a change happens during a batch, so EndSelections knows whether closing the
        /// outermost level must notify.
        /// </summary>
        internal bool FDirty;

        #endregion

        #region Methods

        /// <summary>
        /// Linear search that compares with Designer.SameItem rather than by reference. It returns
        /// the position of the first equivalent item, or -1 when none matches. A null list also
        /// gives -1, since GetCount yields 0 and the loop body never runs.
        /// </summary>
        protected internal int IndexOf([In] IItem Item)
        {
            int result;
            int i;
            int i2;
            result = -1;
            i2 = GetCount() - 1;
            for (i = 0; (i <= i2); i++)
            {
                if (Designer.SameItem(Item, (IItem)FList.Get(i)))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Change hook called after every mutation; decides between notifying now and deferring to
        /// EndSelections.
        /// </summary>
        protected internal void Modified()
        {
            if (FBeginCount == 0)
            {
                // Outside any batch, the flag is cleared and listeners are notified immediately,
                // with this instance as the selections.
                FDirty = false;
                SelectionChanged(this);
            }
            else
            {
                // Inside a batch, only the change is remembered; EndSelections delivers it.
                FDirty = true;
            }
        }
        
        protected internal int GetCount()
        {
            int result;
            if (FList != null)
            {
                result = FList.GetCount();
            }
            else
            {
                result = 0;
            }
            return result;
        }
        
        int Elrevia.Vcl.Design.ISelections.GetCount()
        { 
            return GetCount();
        }
        
        /// <summary>
        /// Returns null for any index when no list exists; otherwise the index goes to FList.Get as
        /// given.
        /// </summary>
        protected internal IItem GetItems(int Index)
        {
            IItem result;
            if (FList != null)
            {
                result = (IItem)FList.Get(Index);
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        IItem Elrevia.Vcl.Design.ISelections.GetItems(int Index)
        { 
            return GetItems(Index);
        }
        
        /// <summary>
        /// Reports the current batch depth, which is zero when no BeginSelections is open.
        /// </summary>
        protected internal int GetSelectionLevel()
        {
            int result;
            result = FBeginCount;
            return result;
        }
        
        int Elrevia.Vcl.Design.ISelections.GetSelectionLevel()
        { 
            return GetSelectionLevel();
        }
        
        protected internal void AddListener([In] ISelectionsListener Listener)
        {
            FListenerList.Add(Listener);
        }
        
        void Elrevia.Vcl.Design.ISelections.AddListener(Elrevia.Vcl.Design.ISelectionsListener Listener)
        { 
            AddListener(Listener);
        }
        
        protected internal void RemoveListener([In] ISelectionsListener Listener)
        {
            FListenerList.Remove(Listener);
        }
        
        void Elrevia.Vcl.Design.ISelections.RemoveListener(Elrevia.Vcl.Design.ISelectionsListener Listener)
        { 
            RemoveListener(Listener);
        }
        
        /// <summary>
        /// Calls each listener's SelectionChanged in list order with the given selections; does
        /// nothing if the listener list is null.
        /// </summary>
        protected internal void SelectionChanged([In] ISelections Selections)
        {
            int i;
            int i2;
            if (FListenerList != null)
            {
                i2 = FListenerList.GetCount() - 1;
                for (i = 0; (i <= i2); i++)
                {
                    ((ISelectionsListener)FListenerList.Get(i)).SelectionChanged(Selections);
                }
            }
        }
        
        /// <summary>
        /// Opens a batch. Calls may nest, and each must be matched by EndSelections before
        /// listeners hear of the changes.
        /// </summary>
        protected internal void BeginSelections()
        { 
            FBeginCount++;
        }
        
        void Elrevia.Vcl.Design.ISelections.BeginSelections()
        { 
            BeginSelections();
        }
        
        /// <summary>
        /// Adds only items that IndexOf does not find, so an item already selected (by SameItem) is
        /// ignored and no notification is sent.
        /// </summary>
        protected internal void Add([In] IItem Item)
        {
            if (IndexOf(Item) < 0)
            {
                if (FList == null)
                {
                    // The list is created here, so it exists only once something has been
                    // selected.
                    FList = new TInterfaceList();
                }
                FList.Add(Item);
                Modified();
            }
        }
        
        void Elrevia.Vcl.Design.ISelections.Add(Elrevia.Vcl.Design.IItem Item)
        { 
            Add(Item);
        }
        
        /// <summary>
        /// Drops the whole list and notifies, even when nothing was selected.
        /// </summary>
        protected internal void Clear()
        {
            FList = null;
            Modified();
        }
        
        void Elrevia.Vcl.Design.ISelections.Clear()
        { 
            Clear();
        }
        
        /// <summary>
        /// Closes one batch level. Example: Begin, Add A, Add B, End. Both Adds run Modified at
        /// depth 1, which only sets FDirty. End then takes the depth to 0 and, since FDirty is set,
        /// Modified sends one notification.
        /// </summary>
        protected internal void EndSelections()
        {
            FBeginCount--;
            if (FBeginCount == 0 && FDirty)
            {
                Modified();
            }
        }
        
        void Elrevia.Vcl.Design.ISelections.EndSelections()
        { 
            EndSelections();
        }
        
        /// <summary>
        /// Looks the item up by SameItem and removes that position; an item that is not selected is
        /// ignored and no notification is sent.
        /// </summary>
        protected internal void Remove([In] IItem Item)
        {
            int Index;
            Index = IndexOf(Item);
            if (Index >= 0)
            {
                Remove(Index);
            }
        }
        
        void Elrevia.Vcl.Design.ISelections.Remove(Elrevia.Vcl.Design.IItem Item)
        { 
            Remove(Item);
        }
        
        /// <summary>
        /// Deletes by position and notifies; when no list exists, nothing happens.
        /// </summary>
        protected internal void Remove(int Index)
        {
            if (FList != null)
            {
                FList.Delete(Index);
                Modified();
            }
        }
        
        void Elrevia.Vcl.Design.ISelections.Remove(int Index)
        { 
            Remove(Index);
        }
        
        protected internal bool Selected([In] IItem Item)
        {
            bool result;
            result = IndexOf(Item) >= 0;
            return result;
        }
        
        bool Elrevia.Vcl.Design.ISelections.Selected(Elrevia.Vcl.Design.IItem Item)
        { 
            return Selected(Item);
        }
        
        /// <summary>
        /// Flips membership: a selected item is removed at its found index, and any other item is
        /// added. Either way the change notifies through Modified.
        /// </summary>
        protected internal void Toggle([In] IItem Item)
        {
            int Index;
            Index = IndexOf(Item);
            if (Index >= 0)
            {
                Remove(Index);
            }
            else
            {
                Add(Item);
            }
        }
        
        void Elrevia.Vcl.Design.ISelections.Toggle(Elrevia.Vcl.Design.IItem Item)
        { 
            Toggle(Item);
        }
        
        /// <summary>
        /// Only the listener list is created here; the item list waits for the first Add.
        /// </summary>
        public TSimpleSelections()
        {
            FListenerList = new TInterfaceList();
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(SimpleSelectionsRef Self)
        {
            string result;
            result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(SimpleSelectionsRef Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(SimpleSelectionsRef Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(SimpleSelectionsRef Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(SimpleSelectionsRef Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(SimpleSelectionsRef Self, [In]
            string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(SimpleSelectionsRef Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion

        /// <summary>
        /// Runs the class constructor of Elrevia.Vcl.Design.Units.Designer before this type's
        /// members are used.
        /// </summary>
        static TSimpleSelections()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Designer).TypeHandle);
        }

    }
}

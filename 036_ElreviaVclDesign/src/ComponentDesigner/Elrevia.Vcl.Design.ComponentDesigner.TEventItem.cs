/*
 * Holds the event data a component designer works with. TEventItem pairs an event method member
 * with a name, TEvents owns a list of those pairs, and TDesignSurfaceOptions carries grid and hint
 * display settings. TEvents.Add builds each item itself and Dispose frees each one, so items
 * fetched through the indexer are valid only until the collection is disposed.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    public partial class TEventItem {
        
        /// <summary>
        /// Handler the item started with; NewValue holds the one currently chosen.
        /// </summary>
        public MemberInfo Value;
        
        public string Name;
        
        /// <summary>
        /// Set once in the constructor, so comparing it with Name shows whether the handler was
        /// renamed after the item was built.
        /// </summary>
        public string OriginalName;
        
        public MemberInfo NewValue;
        
        /// <summary>
        /// Both pairs start equal, so an item that has not been edited reports Value equal to
        /// NewValue and Name equal to OriginalName.
        /// </summary>
        public TEventItem([In()] MemberInfo AValue, [In()] string AName) {
            this.Value = AValue;
            this.NewValue = AValue;
            this.Name = AName;
            this.OriginalName = AName;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public System.Type ClassType() {
            return this.ClassTypeIgnoringDisposed();
        }
        
        public static string ClassName(Meta Self) {
            return Self.ClassNameIgnoringDisposed();
        }
        
        public static bool ClassNameIs(Meta Self, [In()] string Name) {
            return Self.ClassNameIsIgnoringDisposed(Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static System.Type ClassParent(Meta Self) {
            return Self.ClassParentIgnoringDisposed();
        }
        
        public static System.Type ClassInfo(Meta Self) {
            return Self.ClassInfoIgnoringDisposed();
        }
        
        public static bool InheritsFrom(Meta Self, System.Type AClass) {
            return Self.InheritsFromIgnoringDisposed(AClass);
        }
        
        public static MemberInfo MethodAddress(Meta Self, [In()] string AName) {
            return Self.MethodAddressIgnoringDisposed(AName);
        }
        
        public static string MethodName(Meta Self, MemberInfo ACode) {
            return Self.MethodNameIgnoringDisposed(ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    
    public partial class TEvents : IDisposable {
        
        /// <summary>
        /// Untyped list; Add is the only member here that inserts, and it always inserts a
        /// TEventItem, which is what GetItem's cast relies on.
        /// </summary>
        internal TList FList;
        
        protected internal bool Disposed_;
        
        internal int GetCount() {
            return this.FList.Count;
        }
        
        /// <summary>
        /// Index is passed straight to the list, so range checking is whatever TList does.
        /// </summary>
        internal TEventItem GetItem(int Index) {
            return ((TEventItem)(this.FList[Index]));
        }
        
        public TEvents() {
            this.FList = new TList();
        }
        
        public virtual void Dispose() {
            if ((this.Disposed_ == false)) {
                int First = 0;
                int Last = (this.Count - 1);
                int I = First;
                if ((Last >= I)) {
                    Last = (Last + 1);
                    do {
                        this[I].Free();
                        I = (I + 1);
                    }
                    while ((I != Last));
                }
                this.FList.Free();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Each call appends a new item even if MethodName is already present, so duplicates are
        /// kept in insertion order.
        /// </summary>
        public void Add([In()] MemberInfo Value, string MethodName) {
            this.FList.Add(new TEventItem(Value, MethodName));
        }
        
        [Browsable(false)]
        public int Count {
            get {
                return this.GetCount();
            }
        }
        
        [Browsable(false)]
        [IndexerName("Items")]
        public TEventItem this[int Index] {
            get {
                return this.GetItem(Index);
            }
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public System.Type ClassType() {
            return this.ClassTypeIgnoringDisposed();
        }
        
        public static string ClassName(Meta Self) {
            return Self.ClassNameIgnoringDisposed();
        }
        
        public static bool ClassNameIs(Meta Self, [In()] string Name) {
            return Self.ClassNameIsIgnoringDisposed(Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static System.Type ClassParent(Meta Self) {
            return Self.ClassParentIgnoringDisposed();
        }
        
        public static System.Type ClassInfo(Meta Self) {
            return Self.ClassInfoIgnoringDisposed();
        }
        
        public static bool InheritsFrom(Meta Self, System.Type AClass) {
            return Self.InheritsFromIgnoringDisposed(AClass);
        }
        
        public static MemberInfo MethodAddress(Meta Self, [In()] string AName) {
            return Self.MethodAddressIgnoringDisposed(AName);
        }
        
        public static string MethodName(Meta Self, MemberInfo ACode) {
            return Self.MethodNameIgnoringDisposed(ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    
    /// <summary>
    /// Auto layout lets the runtime order the fields, so this struct has no fixed layout for
    /// passing to unmanaged code by value.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TDesignSurfaceOptions {
        
        public bool DisplayGrid;
        
        public Elrevia.Vcl.Types.TPoint GridSize;
        
        public bool ShowComponentCaptions;
        
        public bool ShowDesignerHints;
        
        public bool ShowNonVisualComponents;
        
        public bool ShowExtendedControlHints;
    }
}

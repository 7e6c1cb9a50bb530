/*
 * Wraps a designer selection list so clients see the selected objects directly and get a change
 * notification. The constructor registers as a listener on the given list. Each SelectionChanged
 * callback raises OnChanged with this wrapper as sender, until Dispose removes the listener. Items
 * are read through their IPersistentItem interface, and FindItemFor maps an object back to the
 * selection entry that holds it.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.Designer;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    public partial class TSelections : Elrevia.Vcl.Design.Designer.ISelectionsListener, IDisposable {
        
        internal Elrevia.Vcl.Design.Designer.ISelections FSelections;
        
        /// <summary>
        /// A single handler slot: OnChanged holds at most one delegate at a time.
        /// </summary>
        internal Elrevia.Vcl.Classes.TNotifyEvent FOnChanged;
        
        protected internal bool Disposed_;

        /// <summary>
        /// The Selections argument is ignored; handlers receive this wrapper and read the current
        /// state through it.
        /// </summary>
        internal void SelectionChanged([In()] Elrevia.Vcl.Design.Designer.ISelections Selections) {
            if ((this.FOnChanged != null)) {
                this.FOnChanged(this);
            }
        }

        void Elrevia.Vcl.Design.Designer.ISelectionsListener.SelectionChanged(Elrevia.Vcl.Design.Designer.ISelections Selections) {
            this.SelectionChanged(Selections);
        }
        
        internal int GetCount() {
            return this.FSelections.Count;
        }
        
        internal MarshalByRefObject GetPersistent(int Index) {
            // Returns the object behind the entry rather than the entry itself; FindItemFor and
            // the Persistents indexer both rely on this.
            return (this.FSelections[Index] as IPersistentItem).GetItem();
        }
        
        public TSelections([In()] Elrevia.Vcl.Design.Designer.ISelections Selections) {
            this.FSelections = Selections;
            this.FSelections.AddListener(this);
            // GetIUnknownForObject adds a reference to this object's COM-callable wrapper,
            // creating the wrapper if needed. Release drops that reference, so the net count is
            // unchanged.
            Marshal.Release(Marshal.GetIUnknownForObject(this));
        }
        
        /// <summary>
        /// Unregisters from the list but neither clears nor frees it. Disposed_ keeps a second call
        /// from removing the listener again.
        /// </summary>
        public virtual void Dispose() {
            if ((this.Disposed_ == false)) {
                if ((this.FSelections != null)) {
                    this.FSelections.RemoveListener(this);
                }
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Linear search using object.Equals on each entry's object. The first match wins, and null
        /// is returned when nothing matches or the list is empty. For entries holding X, Y and Z,
        /// passing Y returns the second entry.
        /// </summary>
        public Elrevia.Vcl.Design.Designer.IItem FindItemFor([In()] MarshalByRefObject Obj) {
            int First = 0;
            int I;
            int Last = (this.FSelections.Count - 1);
            I = First;
            if ((Last >= I)) {
                Last = (Last + 1);
                do {
                    if (object.Equals(this.GetPersistent(I), Obj)) {
                        return this.FSelections[I];
                    }
                    I = (I + 1);
                }
                while ((I != Last));
            }
            return null;
        }
        
        [Browsable(false)]
        public int Count {
            get {
                return this.GetCount();
            }
        }
        
        [Browsable(false)]
        public Elrevia.Vcl.Design.Designer.ISelections Items {
            get {
                return this.FSelections;
            }
        }
        
        [Browsable(false)]
        [IndexerName("Persistents")]
        public MarshalByRefObject this[int Index] {
            get {
                return this.GetPersistent(Index);
            }
        }
        
        /// <summary>
        /// Synchronized locks on this instance, so these accessors and the event's add and remove
        /// do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnChanged() {
            return this.FOnChanged;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChanged(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            this.FOnChanged = Value;
        }
        
        [Browsable(false)]
        public event Elrevia.Vcl.Classes.TNotifyEvent OnChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // Adding replaces any existing handler instead of combining with it, so a second
                // subscriber displaces the first.
                set_OnChanged(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Removal clears the slot only when value is the handler currently held; removing
                // any other delegate does nothing.
                if ((this.get_OnChanged() == value)) {
                    this.set_OnChanged(null);
                }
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
}

namespace Elrevia.Vcl.Design {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Studio.ToolsAPI;
    using System.Reflection;
    
    
    /// This type is derived from TObject.
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TEventItem {
        
        /// Parameter:
        ///   AValue: MemberInfo
        ///   AName: string
        public TEventItem([In()] MemberInfo AValue, [In()] string AName) {
            // Value and NewValue start as the same member, and Name and OriginalName start as the
            // same text. Until one member of a pair is reassigned, comparing the pair shows no
            // change.
            Value = AValue;
            NewValue = AValue;
            Name = AName;
            OriginalName = AName;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string ClassName(TEventItem.EventItemClassRef Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        ///   Name: string
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TEventItem.EventItemClassRef Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(TEventItem.EventItemClassRef Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        /// Return Type: Type
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TEventItem.EventItemClassRef Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        ///   AClass: ClassReference
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TEventItem.EventItemClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        ///   AName: string
        /// Return Type: MemberInfo
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TEventItem.EventItemClassRef Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEventItem
        ///   ACode: MemberInfo
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string MethodName(TEventItem.EventItemClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   AName: string
        /// Return Type: object
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Message: object VAR
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// This runs the ComponentDesigner unit's class constructor first, so that unit's
        /// initialization is complete before any static use of this type. Every type in this unit
        /// makes the same call.
        /// </summary>
        static TEventItem() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
        public MemberInfo Value;
        public string Name;
        public string OriginalName;
        public MemberInfo NewValue;
    }
    
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TEvents : System.IDisposable {
        /// <summary>
        /// Owns its TEventItem entries. Dispose frees each one and then the list itself.
        /// </summary>
        internal TList FList;
        protected internal bool Disposed_;
        
        /// Return Type: int
        internal int GetCount() {
            int Result_ = default(int);
            Result_ = FList.Count;
            return Result_;
        }
        
        /// Parameter:
        ///   Index: int
        /// Return Type: TEventItem
        internal TEventItem GetItems(int Index) {
            TEventItem Result_ = default(TEventItem);
            // The cast assumes every entry was put there by Add, since nothing else here adds to
            // FList.
            Result_ = ((TEventItem)(FList[Index]));
            return Result_;
        }
        
        public TEvents() {
            FList = new TList();
        }
        
        /// <summary>
        /// Items are freed before FList because Count and the indexer both read through FList, so
        /// reversing the two steps would walk a freed list. Disposed_ makes a second call do
        /// nothing.
        /// </summary>
        public virtual void Dispose() {
            if ((!Disposed_)) {
                int I;
                for (I = 0; (I <= (Count - 1)); I++) {
                    this[I].Free();
                }
                FList.Free();
                Disposed_ = true;
            }
        }
        
        /// Parameter:
        ///   Value: MemberInfo
        ///   MethodName: string
        public void Add([In()] MemberInfo Value, string MethodName) {
            // There is no duplicate check. Adding the same member and name twice yields two
            // entries, and both are freed on Dispose.
            FList.Add(new TEventItem(Value, MethodName));
        }
        
        /// Property: Integer
        /// Represents the get accessor for the property.
        /// Return Type: int
        [System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                int Result_ = default(int);
                Result_ = GetCount();
                return Result_;
            }
        }
        
        /// Property: TEventItem
        /// Represents the get accessor for the property.
        /// Parameter:
        ///   Index: int
        [System.ComponentModel.Browsable(false)]
        [IndexerName("Items")]
        public TEventItem this[int Index] {
            get {
                TEventItem Result_ = default(TEventItem);
                Result_ = GetItems(Index);
                return Result_;
            }
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string ClassName(TEvents.EventsClassRef Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        ///   Name: string
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TEvents.EventsClassRef Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(TEvents.EventsClassRef Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        /// Return Type: Type
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TEvents.EventsClassRef Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        ///   AClass: ClassReference
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TEvents.EventsClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        ///   AName: string
        /// Return Type: MemberInfo
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TEvents.EventsClassRef Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TEvents
        ///   ACode: MemberInfo
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string MethodName(TEvents.EventsClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   AName: string
        /// Return Type: object
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Message: object VAR
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// This is the same unit-initialization call as in TEventItem.
        /// </summary>
        static TEvents() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
    
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [StructLayout(LayoutKind.Auto)]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public struct TDesignSurfaceOptions {
        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order in memory. This struct therefore
        /// has no fixed layout and cannot be marshaled to unmanaged code.
        /// </summary>
        public bool DisplayGrid;
        public TPoint GridSize;
        public bool ShowComponentCaptions;
        public bool ShowDesignerHints;
        public bool ShowNonVisualComponents;
        public bool ShowExtendedControlHints;
        static TDesignSurfaceOptions() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
    
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TSelections : ISelectionsListener, System.IDisposable {
        /// <summary>
        /// Wraps the designer's ISelections and raises OnChanged, with this wrapper as sender,
        /// whenever the selection source calls SelectionChanged. It registers itself as a listener
        /// on creation and unregisters in Dispose.
        /// </summary>
        internal ISelections FSelections;
        internal TNotifyEvent FOnChanged;
        protected internal bool Disposed_;
        
        /// Return Type: int
        internal int GetCount() {
            int Result_ = default(int);
            Result_ = FSelections.Count;
            return Result_;
        }
        
        /// Parameter:
        ///   Index: int
        /// Return Type: MarshalByRefObject
        internal MarshalByRefObject GetPersistents(int Index) {
            MarshalByRefObject Result_ = default(MarshalByRefObject);
            // Each entry must implement IPersistentItem. Any other entry makes this cast throw
            // InvalidCastException.
            Result_ = ((IPersistentItem)(FSelections[Index])).GetItem();
            return Result_;
        }
        
        /// <summary>
        /// The Selections argument is not used. Handlers receive this wrapper and read the current
        /// state through Count and the indexer. Nothing happens when no handler is set.
        /// </summary>
        protected internal void SelectionChanged([In()] ISelections Selections) {
            if ((FOnChanged != null)) {
                FOnChanged(this);
            }
        }
        
        void ISelectionsListener.SelectionChanged(ISelections Selections) {
            this.SelectionChanged(Selections);
        }
        
        /// Parameter:
        ///   Selections: ISelections
        public TSelections([In()] ISelections Selections) {
            // Only Dispose undoes the AddListener registration made here, so it must be called
            // when the wrapper is no longer wanted.
            FSelections = Selections;
            FSelections.AddListener(this);
            // GetIUnknownForObject adds a reference to this object's COM wrapper and returns its
            // pointer. Releasing it at once leaves the count as it was, so the only lasting effect
            // is that the wrapper now exists.
            Marshal.Release(Marshal.GetIUnknownForObject(this));
        }
        
        public virtual void Dispose() {
            if ((!Disposed_)) {
                // The null test covers a wrapper whose field was never set. Disposed_ keeps
                // RemoveListener from running twice.
                if ((FSelections != null)) {
                    FSelections.RemoveListener(this);
                }
                Disposed_ = true;
            }
        }
        
        /// Parameter:
        ///   Obj: MarshalByRefObject
        /// Return Type: IItem
        public IItem FindItemFor([In()] MarshalByRefObject Obj) {
            int I;
            // This is a linear scan where the first match wins, and it returns null when nothing
            // matches. object.Equals treats two nulls as equal, so a null Obj matches an entry
            // whose item is null.
            for (I = 0; (I <= (FSelections.Count - 1)); I++) {
                if (object.Equals(((object)(GetPersistents(I))), ((object)(Obj)))) {
                    return FSelections[I];
                }
            }
            return null;
        }
        
        /// Property: Integer
        /// Represents the get accessor for the property.
        /// Return Type: int
        [System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                int Result_ = default(int);
                Result_ = GetCount();
                return Result_;
            }
        }
        
        /// Property: ISelections
        /// Represents the get accessor for the property.
        /// Return Type: ISelections
        [System.ComponentModel.Browsable(false)]
        public ISelections Items {
            get {
                ISelections Result_ = default(ISelections);
                Result_ = FSelections;
                return Result_;
            }
        }
        
        /// Property: MarshalByRefObject
        /// Represents the get accessor for the property.
        /// Parameter:
        ///   Index: int
        /// Return Type: MarshalByRefObject
        [System.ComponentModel.Browsable(false)]
        [IndexerName("Persistents")]
        public MarshalByRefObject this[int Index] {
            get {
                MarshalByRefObject Result_ = default(MarshalByRefObject);
                Result_ = GetPersistents(Index);
                return Result_;
            }
        }
        
        /// Property: OnChanged
        /// Represents the add accessor for the event.
        /// Return Type: TNotifyEvent
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnChanged {
            // Add replaces the handler rather than combining delegates, so only one handler is
            // kept and adding a second drops the first. Synchronized locks this instance, the same
            // lock used by remove, get_OnChanged and set_OnChanged.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                FOnChanged = value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // The handler is cleared only when it is the one currently set. Removing any other
                // delegate does nothing.
                if ((FOnChanged == value)) {
                    FOnChanged = null;
                }
            }
        }
        
        /// Property: OnChanged
        /// Represents the get accessor for the property.
        /// Return Type: TNotifyEvent
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChanged() {
            TNotifyEvent Result_ = default(TNotifyEvent);
            Result_ = FOnChanged;
            return Result_;
        }
        
        /// Property: OnChanged
        /// Represents the set accessor for the property.
        /// Parameter:
        ///   Value: TNotifyEvent
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChanged(TNotifyEvent Value) {
            // This follows the same single-handler rule as the event's add accessor. Passing null
            // clears the handler.
            FOnChanged = Value;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string ClassName(TSelections.SelectionsClassRef Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        ///   Name: string
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TSelections.SelectionsClassRef Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(TSelections.SelectionsClassRef Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        /// Return Type: Type
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TSelections.SelectionsClassRef Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        ///   AClass: ClassReference
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TSelections.SelectionsClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        ///   AName: string
        /// Return Type: MemberInfo
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TSelections.SelectionsClassRef Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TSelections
        ///   ACode: MemberInfo
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string MethodName(TSelections.SelectionsClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   AName: string
        /// Return Type: object
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Message: object VAR
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TSelections() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
    
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TRenames : System.IDisposable {
        /// <summary>
        /// Owns its TRenameItem entries and, as TEvents does, frees them before the list in
        /// Dispose.
        /// </summary>
        internal TList FList;
        protected internal bool Disposed_;
        
        /// Return Type: int
        internal int GetCount() {
            int Result_ = default(int);
            Result_ = FList.Count;
            return Result_;
        }
        
        /// Parameter:
        ///   Index: int
        /// Return Type: TRenameItem
        internal TRenameItem GetItems(int Index) {
            TRenameItem Result_ = default(TRenameItem);
            Result_ = ((TRenameItem)(FList[Index]));
            return Result_;
        }
        
        public TRenames() {
            FList = new TList();
        }
        
        public virtual void Dispose() {
            if ((!Disposed_)) {
                int I;
                for (I = 0; (I <= (Count - 1)); I++) {
                    this[I].Free();
                }
                FList.Free();
                Disposed_ = true;
            }
        }
        
        /// Parameter:
        ///   Source: string
        ///   Target: string
        public void Add(string Source, string Target) {
            // Entries keep their insertion order, and Rename takes the first Source that matches.
            // An earlier entry for a name therefore shadows a later one with the same Source.
            FList.Add(new TRenameItem(Source, Target));
        }
        
        /// Parameter:
        ///   Name: string VAR
        public void Rename(ref string Name) {
            // The comparison ignores case, and the loop makes a single pass, stops at the first
            // match and does not chain renames. With entries (A, B) and (B, C), Rename turns "a"
            // into "B", not "C". A name with no entry is left unchanged.
            int I;
            for (I = 0; (I <= (Count - 1)); I++) {
                if ((Elrevia.Vcl.Units.SysUtils.CompareText(this[I].Source, Name) == 0)) {
                    Name = this[I].Target;
                    break;
                }
            }
        }
        
        /// Property: Integer
        /// Represents the get accessor for the property.
        /// Return Type: int
        [System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                int Result_ = default(int);
                Result_ = GetCount();
                return Result_;
            }
        }
        
        /// Property: TRenameItem
        /// Represents the get accessor for the property.
        /// Parameter:
        ///   Index: int
        [System.ComponentModel.Browsable(false)]
        [IndexerName("Items")]
        public TRenameItem this[int Index] {
            get {
                TRenameItem Result_ = default(TRenameItem);
                Result_ = GetItems(Index);
                return Result_;
            }
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string ClassName(TRenames.RenamesClassRef Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        ///   Name: string
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TRenames.RenamesClassRef Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(TRenames.RenamesClassRef Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        /// Return Type: Type
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TRenames.RenamesClassRef Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        ///   AClass: ClassReference
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TRenames.RenamesClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        ///   AName: string
        /// Return Type: MemberInfo
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TRenames.RenamesClassRef Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenames
        ///   ACode: MemberInfo
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string MethodName(TRenames.RenamesClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   AName: string
        /// Return Type: object
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Message: object VAR
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TRenames() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
    
    /// This type is derived from TObject.
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TRenameItem {
        
        /// Parameter:
        ///   ASource: string
        ///   ATarget: string
        public TRenameItem([In()] string ASource, [In()] string ATarget) {
            // Holds a single rename from Source to Target. TRenames compares Source without regard
            // to case.
            Source = ASource;
            Target = ATarget;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string ClassName(TRenameItem.RenameItemClassRef Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        ///   Name: string
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TRenameItem.RenameItemClassRef Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        /// Return Type: ClassReference
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(TRenameItem.RenameItemClassRef Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        /// Return Type: Type
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TRenameItem.RenameItemClassRef Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        ///   AClass: ClassReference
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TRenameItem.RenameItemClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        ///   AName: string
        /// Return Type: MemberInfo
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TRenameItem.RenameItemClassRef Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: TRenameItem
        ///   ACode: MemberInfo
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string MethodName(TRenameItem.RenameItemClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   AName: string
        /// Return Type: object
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Message: object VAR
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TRenameItem() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
        public string Source;
        public string Target;
    }

    
    /// This type is derived from TStream.
    /// UnitName("Elrevia.Vcl.Design.ComponentDesigner")
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public class TUCOMIStreamAdapter : TStream {
        
        /// <summary>
        /// Adapts a COM UCOMIStream to TStream. UCOMIStream.Read and Write take no offset into the
        /// array and report the byte count through an unmanaged pointer, which is why the temporary
        /// arrays and HGlobal blocks below are needed.
        /// </summary>
        internal UCOMIStream FStream;
        
        /// This member is declared as virtual.
        /// Parameter:
        ///   Buffer: byte[]
        ///   Offset: int
        ///   Count: int
        /// Return Type: int
        public override int Read(ref byte[] Buffer, int Offset, int Count) {
            int Result_ = default(int);
            IntPtr Read = default(IntPtr);
            byte[] TempBuffer = default(byte[]);
            // Allocates room for the one int the COM call writes as its byte count. The outer
            // finally frees it even when the read throws.
            Read = Marshal.AllocHGlobal(sizeof(int));
            try {
                // The COM call always fills the array from index 0, so a positive Offset reads
                // into a scratch array first. With Offset 10, Count 100 and 60 bytes available,
                // TempBuffer[0..59] lands in Buffer[10..69] and 60 is returned.
                if ((Offset > 0)) {
                    TempBuffer = new byte[Math.Max(Count, 0)];
                    try {
                        FStream.Read(TempBuffer, Count, Read);
                        Result_ = Marshal.ReadInt32(Read);
                        // Copies only the bytes actually read, not Count, so Buffer beyond Offset
                        // + Result_ keeps its old contents.
                        System.Array.Copy(TempBuffer, 0, Buffer, Offset, Result_);
                    }
                    finally {
                        TempBuffer = null;
                    }
                }
                else {
                    // An Offset of 0 or less reads straight into Buffer with no copy.
                    FStream.Read(Buffer, Count, Read);
                    Result_ = Marshal.ReadInt32(Read);
                }
            }
            finally {
                Marshal.FreeHGlobal(Read);
            }
            return Result_;
        }
        
        /// This member is declared as virtual.
        /// Parameter:
        ///   Buffer: byte[]
        ///   Offset: int
        ///   Count: int
        /// Return Type: int
        public override int Write([In()] byte[] Buffer, int Offset, int Count) {
            int Result_ = default(int);
            IntPtr Written = default(IntPtr);
            byte[] TempBuffer = default(byte[]);
            Written = Marshal.AllocHGlobal(sizeof(int));
            try {
                if ((Offset > 0)) {
                    TempBuffer = new byte[Math.Max(Count, 0)];
                    try {
                        // Copies Count bytes starting at Buffer[Offset]. With Offset 4 and Count
                        // 8, Buffer[4..11] becomes TempBuffer[0..7]. Buffer must hold at least
                        // Offset + Count bytes, or Array.Copy throws.
                        System.Array.Copy(Buffer, Offset, TempBuffer, 0, Count);
                        FStream.Write(TempBuffer, Count, Written);
                    }
                    finally {
                        TempBuffer = null;
                    }
                }
                else {
                    FStream.Write(Buffer, Count, Written);
                }
                // This is read after either branch, so the result is the count the COM stream
                // reports as written in both cases.
                Result_ = Marshal.ReadInt32(Written);
            }
            finally {
                Marshal.FreeHGlobal(Written);
            }
            return Result_;
        }
        
        /// This member is declared as virtual.
        /// Parameter:
        ///   Offset: long
        ///   Origin: TSeekOrigin
        /// Return Type: long
        public override long Seek([In()] long Offset, TSeekOrigin Origin) {
            long Result_ = default(long);
            IntPtr Position = default(IntPtr);
            GCHandle PinnedResult_H = default(GCHandle);
            // GCHandle can pin only an object, so Result_ is boxed and the box is pinned. The COM
            // call writes the new position into the box, not into Result_.
            object PinnedResult_O = ((object)(Result_));
            PinnedResult_H = GCHandle.Alloc(PinnedResult_O, GCHandleType.Pinned);
            try {
                Position = PinnedResult_H.AddrOfPinnedObject();
                // OriginMap is indexed by the integer value of Origin and supplies the origin
                // passed to the COM stream in its place.
                FStream.Seek(Offset, Elrevia.Vcl.Design.Units.ComponentDesigner.OriginMap[((int)(Origin))], Position);
                // Unboxing copies the position written by Seek back into Result_. Without this
                // line Seek would always return 0.
                Result_ = ((long)(PinnedResult_O));
            }
            finally {
                if (PinnedResult_H.IsAllocated) {
                    PinnedResult_H.Free();
                }
            }
            return Result_;
        }
        
        /// This member is declared as virtual.
        /// Parameter:
        ///   NewSize: long
        public override void SetSize(long NewSize) {
            // The size is passed through unchanged, so any failure comes from the COM stream.
            FStream.SetSize(NewSize);
        }
        
        /// Parameter:
        ///   Stream: UCOMIStream
        public TUCOMIStreamAdapter([In()] UCOMIStream Stream) {
            FStream = Stream;
        }
        
        static TUCOMIStreamAdapter() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}

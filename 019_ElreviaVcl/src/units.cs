/*
 * Adapts component ownership to the .NET ISite, IContainer and IServiceProvider contracts and
 * gives each type a metaclass object. TComponentSite forwards container Add and Remove calls to
 * TComponentHelper on its own component, and keeps a list ordered by CompareText on component
 * names that FindSortedComponent binary-searches. Each nested …Class type stores its instance type
 * handle and builds its singleton Instance2 in its static constructor. That constructor also
 * forces the outer type's static constructor, and for the two Classes-unit types this in turn runs
 * the Classes unit's class constructor. Virtual factory methods on each metaclass construct the
 * outer type.
 */
namespace Elrevia.Vcl {

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Elrevia.Delphi;

    /// <summary>
    /// Implementa a interface de um container.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class TComponentSite : System.IDisposable, System.ComponentModel.ISite, System.IServiceProvider, System.ComponentModel.IContainer {
        [SpecialName]
        internal IContainer get_Container() {
            // A site counts as a container only when the owner exists and its Site also implements
            // IContainer; otherwise the result is null.
            IContainer result;
            if (FOwner != null && FOwner.Site is IContainer) result = (IContainer)FOwner.Site;
            else result = null;
            return result;
        }
        [SpecialName]
        internal bool get_DesignMode() {
            // The result is true only while the csDesigning flag is set in FComponentState.
            bool result = (FComponentState & TComponentState.csDesigning) != 0;
            return result;
        }
        /// <summary>
        /// Binary search over FSortedComponents, which must already be ordered by CompareText on
        /// names. On a match it returns that component and sets Index to its position. Otherwise it
        /// returns null and sets Index to the insertion point L. For names [A, C, E] and "D": I=1
        /// gives C&lt;D, so L=2; I=2 gives E&gt;D, so H=1; the loop ends and Index=2.
        /// </summary>
        internal System.ComponentModel.Component FindSortedComponent([In] string AName, ref int Index) {
            int L = 0; int H, I; int C;
            System.ComponentModel.Component result;
            TList List = FSortedComponents;
            H = List.Count - 1;
            while (L <= H) {
                // Treating L+H as unsigned and shifting keeps the midpoint correct even when the
                // sum passes int.MaxValue.
                I = (int)((uint)(L + H) >> 1);
                result = List[I] as System.ComponentModel.Component;
                C = Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(result), AName);
                if (C < 0) L = I + 1;
                else {
                    H = I - 1;
                    // The search returns at the first equal name it probes, so with duplicate
                    // names this need not be the lowest index.
                    if (C == 0) { Index = I; return result; }
                }
            }
            Index = L;
            return null;
        }

        /// <summary>
        /// The search result is discarded and only Index is used. A new name therefore lands at its
        /// sorted slot, and a duplicate goes in at the probed match's index, ahead of that match.
        /// Inserting only through here keeps the list sorted.
        /// </summary>
        internal void AddSortedComponent(System.ComponentModel.Component AComponent) {
            int Index = default(int);
            FindSortedComponent(TComponentHelper.get_Name(AComponent), ref Index);
            FSortedComponents.Insert(Index, AComponent);
        }
        /// <summary>
        /// Removal matches the component itself rather than its name, passing the FromBeginning
        /// direction to RemoveItem.
        /// </summary>
        internal void RemoveSortedComponent(System.ComponentModel.Component AComponent) {
            TList __with1 = FSortedComponents;
            __with1.RemoveItem(AComponent, TList.TDirection.FromBeginning);
        }
        protected internal void Dispose() {
        }
        /// <summary>
        /// The explicit interface members here and below forward to the protected internal methods,
        /// so both call paths share one body.
        /// </summary>
        void IDisposable.Dispose() {
            this.Dispose();
        }
        [SpecialName]
        protected internal IComponent get_Component() {
            IComponent result = FComponent;
            return result;
        }
        [SpecialName]
        protected internal string get_Name() {
            string result = FName;
            return result;
        }
        [SpecialName]
        protected internal void set_Name(string Value) {
            FName = Value;
        }
        /// <summary>
        /// Returns null for every serviceType.
        /// </summary>
        protected internal object GetService(Type serviceType) {
            object result = null;
            return result;
        }
        object IServiceProvider.GetService(Type serviceType) {
            return this.GetService(serviceType);
        }
        protected internal void Add(IComponent Component) {
            // The component joins FComponent through InsertComponent. The as casts give null for
            // an IComponent that is not a Component.
            TComponentHelper.InsertComponent(FComponent as System.ComponentModel.Component, Component as System.ComponentModel.Component);
        }
        void IContainer.Add(IComponent Component) {
            this.Add(Component);
        }
        protected internal void Add(IComponent Component, string Name) {
            System.ComponentModel.Component __temp1 = Component as System.ComponentModel.Component;
            // The name is set first, so the component already carries it when InsertComponent
            // runs.
            TComponentHelper.set_Name(__temp1, Name);
            Add(Component);
        }
        void IContainer.Add(IComponent Component, string Name) {
            this.Add(Component, Name);
        }
        protected internal void Remove(IComponent Component) {
            // Mirrors Add, detaching the component from FComponent through TComponentHelper.
            TComponentHelper.RemoveComponent(FComponent as System.ComponentModel.Component, Component as System.ComponentModel.Component);
        }
        void IContainer.Remove(IComponent Component) {
            this.Remove(Component);
        }
        ComponentCollection IContainer.Components {
            get {
                // The collection is rebuilt from FComponents on every get, so each call reflects
                // the current children.
                int Count = FComponents.Count;
                // A negative Count is clamped to an empty array, and the loop then runs zero
                // times.
                IComponent[] Values = new IComponent[Count < 0 ? 0 : Count];
                for (int I = 0; I < Count; I++)
                    Values[I] = (IComponent)FComponents[I];
                return new ComponentCollection(Values);
            }
        }
        public void Free() {
            // Release is delegated to TObjectHelper.Free with this instance.
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(Elrevia.Delphi.ObjectClass))]
        public Elrevia.Delphi.ObjectClass ClassType() {
            Elrevia.Delphi.ObjectClass result = TObjectHelper.ClassType(this);
            return result;
        }
        [TMethod(4u)]
        public static string ClassName(ComponentSiteClass Self) {
            string result = TObjectHelper.ClassName((Elrevia.Delphi.ObjectClass)Self);
            return result;
        }
        [TMethod(4u)]
        public static bool ClassNameIs(ComponentSiteClass Self, [In] string Name) {
            bool result = TObjectHelper.ClassNameIs((Elrevia.Delphi.ObjectClass)Self, Name);
            return result;
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(Elrevia.Delphi.ObjectClass))]
        public static Elrevia.Delphi.ObjectClass ClassParent(ComponentSiteClass Self) {
            Elrevia.Delphi.ObjectClass result = TObjectHelper.ClassParent((Elrevia.Delphi.ObjectClass)Self);
            return result;
        }
        [TMethod(4u)]
        public static Type ClassInfo(ComponentSiteClass Self) {
            Type result = TObjectHelper.ClassInfo((Elrevia.Delphi.ObjectClass)Self);
            return result;
        }
        [TMethod(4u)]
        public static bool InheritsFrom(ComponentSiteClass Self, Elrevia.Delphi.ObjectClass AClass) {
            bool result = TObjectHelper.InheritsFrom((Elrevia.Delphi.ObjectClass)Self, AClass);
            return result;
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ComponentSiteClass Self, [In] string AName) {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress((Elrevia.Delphi.ObjectClass)Self, AName);
            return result;
        }
        [TMethod(4u)]
        public static string MethodName(ComponentSiteClass Self, System.Reflection.MemberInfo ACode) {
            string result = TObjectHelper.MethodName((Elrevia.Delphi.ObjectClass)Self, ACode);
            return result;
        }
        public object FieldAddress([In] string AName) {
            // Field lookup by name is delegated to TObjectHelper.
            Object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        public void Dispatch(ref object Message) {
            // Message is passed by ref, so the handler reached through TObjectHelper.Dispatch can
            // replace it.
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        static TComponentSite() {
            // Forces the Classes unit's class constructor to run before the first use of
            // TComponentSite.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
        [CLSCompliant(false), ComVisible(false)]
        public partial class ComponentSiteClass : Elrevia.Delphi.ObjectClass {
            public ComponentSiteClass() {
                // The type handle ties this metaclass to the instance type it describes.
                FInstanceTypeHandle = typeof(TComponentSite).TypeHandle;
            }
            static ComponentSiteClass() {
                // Creates the singleton metaclass and then forces TComponentSite's static
                // constructor, which also runs the unit initialization.
                Instance2 = new ComponentSiteClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentSite).TypeHandle);
            }
            /// <summary>
            /// The factory is virtual so a derived metaclass can construct a different site type
            /// for the same instance and owner.
            /// </summary>
            public virtual Object CreateComponentSite(System.ComponentModel.Component AInstance, System.ComponentModel.Component AOwner) {
                Object result = new TComponentSite(AInstance, AOwner);
                return result;
            }
        }
    }
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class TOwnedCollection : TCollection {
        protected internal override System.MarshalByRefObject GetOwner() {
            // Returns whatever owner was given to the constructor, which may be null.
            MarshalByRefObject result = FOwner;
            return result;
        }
        /// <summary>
        /// The base constructor runs before FOwner is assigned. Any GetOwner call made during base
        /// construction therefore sees null.
        /// </summary>
        public TOwnedCollection(System.MarshalByRefObject AOwner, TCollectionItem.ItemClass2 ItemClass) : base(ItemClass) {
        FOwner = AOwner;
    }
        static TOwnedCollection() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
        [CLSCompliant(false), ComVisible(false)]
        public partial class OwnedCollectionClass : TCollection.CollectionClass {
            public OwnedCollectionClass() {
                FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
                // Setting FClassParent links this metaclass to TCollection's singleton, so parent
                // queries walk from TOwnedCollection to TCollection.
                FClassParent = TCollection.CollectionClass.Instance2;
            }
            static OwnedCollectionClass() {
                // The singleton is created first, then TOwnedCollection's static constructor runs,
                // which initializes the Classes unit.
                Instance2 = new OwnedCollectionClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOwnedCollection).TypeHandle);
            }
            /// <summary>
            /// Passes the owner and item class straight to the TOwnedCollection constructor.
            /// </summary>
            public virtual Object CreateOwnedCollection(System.MarshalByRefObject AOwner, TCollectionItem.ItemClass2 ItemClass) {
                Object result = new TOwnedCollection(AOwner, ItemClass);
                return result;
            }
        }
    }
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EOSError : System.Exception {
        [CLSCompliant(false), ComVisible(false)]
        public partial class EOSErrorClass : Elrevia.Delphi.ObjectClass {
            public EOSErrorClass() {
                // EOSError's metaclass records the exception type but sets no FClassParent.
                FInstanceTypeHandle = typeof(EOSError).TypeHandle;
            }
            static EOSErrorClass() {
                Instance2 = new EOSErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EOSError).TypeHandle);
            }
            /// <summary>
            /// The three factories map one-to-one onto the parameterless, message, and
            /// message-plus-inner Exception constructors.
            /// </summary>
            public virtual Object Create() {
                Object result = new EOSError();
                return result;
            }
            public virtual Object CreateWithMessage(string message) {
                Object result = new EOSError(message);
                return result;
            }
            public virtual Object CreateWithMessageAndInner(string message, System.Exception innerException) {
                Object result = new EOSError(message, innerException);
                return result;
            }
        }
    }
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class TLeadBytesEnumerator {
        [CLSCompliant(false), ComVisible(false)]
        public partial class LeadBytesEnumeratorClass : Elrevia.Delphi.ObjectClass {
            public LeadBytesEnumeratorClass() {
                FInstanceTypeHandle = typeof(TLeadBytesEnumerator).TypeHandle;
            }
            static LeadBytesEnumeratorClass() {
                // The singleton is built before TLeadBytesEnumerator's static constructor is
                // forced.
                Instance2 = new LeadBytesEnumeratorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLeadBytesEnumerator).TypeHandle);
            }
            /// <summary>
            /// The byte array is handed unchanged to the enumerator's constructor.
            /// </summary>
            public virtual Object CreateLeadBytesEnumerator(byte[] ACharSet) {
                Object result = new TLeadBytesEnumerator(ACharSet);
                return result;
            }
        }
    }
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EProgrammerNotFound : System.Exception {
        [CLSCompliant(false), ComVisible(false)]
        public partial class ProgrammerNotFoundClass : Elrevia.Delphi.ObjectClass {
            public ProgrammerNotFoundClass() {
                // Like EOSErrorClass, this records only the instance type handle.
                FInstanceTypeHandle = typeof(EProgrammerNotFound).TypeHandle;
            }
            static ProgrammerNotFoundClass() {
                Instance2 = new ProgrammerNotFoundClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EProgrammerNotFound).TypeHandle);
            }
            /// <summary>
            /// Same three factory shapes as EOSErrorClass, each calling the matching
            /// EProgrammerNotFound constructor.
            /// </summary>
            public virtual Object Create() {
                Object result = new EProgrammerNotFound();
                return result;
            }
            public virtual Object CreateWithMessage(string message) {
                Object result = new EProgrammerNotFound(message);
                return result;
            }
            public virtual Object CreateWithMessageAndInner(string message, System.Exception innerException) {
                Object result = new EProgrammerNotFound(message, innerException);
                return result;
            }
        }
    }
}

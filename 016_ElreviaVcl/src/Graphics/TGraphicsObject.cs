/*
 * Base for pooled graphics objects: it holds the current resource record (wo), an optional lock
 * object (wp) and a single change handler (a). Descendants swap wo for a pooled record and then
 * call Changed, which invokes the handler. Lock and Unlock synchronize only once an owner lock has
 * been assigned through OwnerLock. Persistence members forward to TPersistentHelper, and object
 * and class-reference members forward to TObjectHelper, passing either this or the MetaClass as
 * Self.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Graphics {
    /// <summary>
    /// <c>TPen</c>, <c>TFont</c>, and <c>TBrush</c> are graphics objects that inherit from the base
    /// class <c>TGraphicsObject</c>.
    /// </summary>
    /// <remarks>
    /// <c>TGraphicsObject</c> is a base class from which several graphics object descendants are derived.
    /// TFonts, TPens, and TBrushes are graphics objects, frequently used to control text or images on a
    /// canvas. Only the common operations are defined in this class.
    /// </remarks>
    public partial class TGraphicsObject : MarshalByRefObject, Elrevia.Vcl.Classes.IPersistentHelper
    {
        /// <exclude/>
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : ClassReference
        {
            /// <summary>
            /// Singleton metaclass that descendant MetaClass constructors assign as their
            /// FClassParent.
            /// </summary>
            internal static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Forces the TGraphicsObject static constructor to run first, which in turn runs
            /// Unit's, so the metaclass is never used before those statics exist.
            /// </summary>
            static MetaClass() => RuntimeHelpers.RunClassConstructor(typeof(TGraphicsObject).TypeHandle);

            /// <exclude/>
            public MetaClass() => FInstanceTypeHandle = typeof(TGraphicsObject).TypeHandle;

            /// <exclude/>
            public virtual System.Object CreateInstance()
            {
                return new TGraphicsObject();
            }
        } //class MetaClass

        /// <summary>
        /// Current resource record; null or a zero Handle both count as no handle in
        /// HandleAllocated.
        /// </summary>
        internal TResData wo;
        /// <summary>
        /// Lock object supplied through OwnerLock; while it is null, Lock and Unlock do nothing.
        /// </summary>
        internal object wp;
        /// <summary>
        /// The only OnChange handler; it holds one delegate, not a combined list.
        /// </summary>
        internal Elrevia.Vcl.Classes.TNotifyEvent a;

        static TGraphicsObject() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        /// <exclude/>
        protected internal virtual void Changed()
        {
            // Passes this object as the sender; with no handler assigned the call is a no-op.
            if (a != null)
                a(this);
        }

        /// <exclude/>
        protected internal void Lock()
        {
            // Pair every Lock with an Unlock while wp stays the same object, because Monitor.Exit
            // throws on an object the thread has not entered.
            if (wp != null)
                Monitor.Enter(wp);
        }

        /// <exclude/>
        protected internal void Unlock()
        {
            if (wp != null)
                Monitor.Exit(wp);
        }

        /// <exclude/>
        public bool HandleAllocated()
        {
            // Only reports on the handle; unlike the descendants' Handle getters, it never creates
            // one.
            return !(wo == null || wo.Handle == 0);
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange() {
            return this.a;
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            this.a = Value;
        }

        /// <exclude/>
        [Browsable(false)]
        public event Elrevia.Vcl.Classes.TNotifyEvent OnChange {
            // Adding replaces the stored delegate, so subscribing a second handler discards the
            // first.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add{this.set_OnChange(value);}
            // Clears the handler only when the given delegate equals the stored one; removing any
            // other delegate leaves it in place.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove{if (this.get_OnChange() == value) this.set_OnChange(null);}
        }

        /// <exclude/>
        [Browsable(false)]
        public object OwnerLock
        {
            // Shared with Lock and Unlock, so assign it before any Lock call and not between a
            // Lock and its Unlock.
            get { return wp; }
            set { wp = value; }
        }

        /// <exclude/>
        protected internal virtual void AssignTo(MarshalByRefObject /*TPersistent*/ Dest) {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Routes the interface call to the virtual method so that descendant overrides also apply
        /// when called through IPersistentHelper.
        /// </summary>
        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        /// <exclude/>
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes. TFiler /*TFiler*/ Filer) {
            Elrevia.Vcl.Classes.TPersistentHelper.DefineProperties(this, Filer);
        }

        /// <summary>
        /// Same routing as AssignTo: interface callers reach the virtual DefineProperties.
        /// </summary>
        void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            this.DefineProperties(Filer);
        }

        /// <exclude/>
        protected internal virtual MarshalByRefObject GetOwner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetOwner(this);
        }

        /// <summary>
        /// Same routing for GetOwner, so an override is honored by interface callers.
        /// </summary>
        MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner() {
            return (System.MarshalByRefObject) this.GetOwner();
        }

// Class constructors.
        // Create
        /// <exclude/>
        public TGraphicsObject(){
            // Hands the new instance to TPersistentHelper.Create before a descendant constructor
            // fills wo.
            Elrevia.Vcl.Classes.TPersistentHelper.Create(this);
        }//Create

// Object methods.
        // Assign
        /// <exclude/>
        public virtual void Assign(MarshalByRefObject /*TPersistent*/ Source) {
            // Fallback used by the descendants' Assign overrides when the source is not of their
            // own type.
            Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
        }

        // GetNamePath
        /// <exclude/>
        public virtual string GetNamePath() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath(this);
        }

        // GetRootDesigner
        /// <exclude/>
        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        }

        // Free
        /// <exclude/>
        public void Free() {
            TObjectHelper.Free(this);
        }

        // ClassType
        /// <exclude/>
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <exclude/>
        public static string ClassName(TGraphicsObject.MetaClass Self) {
            // Class-level queries take the MetaClass as Self rather than an instance and forward
            // it unchanged to TObjectHelper.
            return TObjectHelper.ClassName(Self);
        }

        /// <exclude/>
        public static bool ClassNameIs(TGraphicsObject.MetaClass Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <exclude/>
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TGraphicsObject.MetaClass Self) {
            return TObjectHelper.ClassParent(Self);
        }

        /// <exclude/>
        public static System.Type ClassInfo(TGraphicsObject.MetaClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <exclude/>
        public static bool InheritsFrom(TGraphicsObject.MetaClass Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <exclude/>
        public static MemberInfo MethodAddress(TGraphicsObject.MetaClass Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <exclude/>
        public static string MethodName(TGraphicsObject.MetaClass Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <exclude/>
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <exclude/>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    } //class TGraphicsObject
} // namespace

/*
 * Wraps one designer object (FObject) together with the TComponentRoot it belongs to, and exposes
 * it to tools through IOTAComponent and INTAComponent. Property queries look up type information
 * for the object's class and hand the actual reads and writes to ComponentDesigner. Navigation
 * calls (parent, controls, owned components, children) return fresh TOTAComponent wrappers that
 * share the same root, so identity is not preserved between calls. Child enumeration keeps the
 * caller's callback and parameter in instance fields only for the duration of a GetChildren call,
 * and GetChildProc reads them once per child. Each explicit interface member only forwards to the
 * protected internal method of the same name.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TOTAComponent:IOTAComponent,INTAComponent,IDisposable
    {
        #region class refs declaration
        /// <summary>
        /// Class reference for TOTAComponent; CreateInstance lets code that holds only the
        /// metaclass build a wrapper from an object and a root.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ComponentMetaclass:ClassReference
        {
            public virtual object CreateInstance(System.MarshalByRefObject AObject, TComponentRoot AComponentRoot)
            {
                object result = null;
                result = new TOTAComponent(AObject, AComponentRoot);
                return result;
            }
            /// <summary>
            /// Stores an instance in ada and forces TOTAComponent's type initializer, so
            /// TOTAComponent's static constructor has run once this metaclass is first used.
            /// </summary>
            static ComponentMetaclass()
            {
                ada = new TOTAComponent.ComponentMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TOTAComponent).TypeHandle);
            }
            public ComponentMetaclass()
            {
                // Records TOTAComponent as the instance type this class reference stands for.
                FInstanceTypeHandle = typeof(TOTAComponent).TypeHandle;
            }
        }
        #endregion

        /// <summary>
        /// Fetches the property list lazily on the first call and caches it in FPropList; later
        /// calls return the same array even if the caller changes it.
        /// </summary>
        internal MemberInfo[] GetPropList()
        {
            if (FPropList == null)
            {
                FPropList = TypInfo.GetPropInfos(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.Assigned(FObject)));
            }
            MemberInfo[] result = FPropList;
            return result;
        }

        /// <summary>
        /// Called once per child during GetChildren, which sets FProc or FProcIntf and FParam
        /// before the walk starts. Each child is wrapped in a new TOTAComponent on the same root
        /// before it is handed to the callback.
        /// </summary>
        internal void GetChildProc(System.ComponentModel.Component Child)
        {
            int cancel;
            gccEventArgs eventArgs;
            if (FProc != null)
            {
                eventArgs = new gccEventArgs(FParam, new TOTAComponent(Child, FComponentRoot));
                FProc(FParam, eventArgs);
                // A false Result from the delegate stops the walk; GetChildren catches EAbort, so
                // stopping early still yields true.
                cancel = (eventArgs.Result ? 0 : 1);
                if (cancel != 0)
                    SysUtils.Abort();
            }
            else
            {
                if (FProcIntf != null)
                {
                    // proceed starts as true, so an interface callback that leaves it untouched
                    // lets the walk continue.
                    bool proceed = true;
                    FProcIntf.ChildCallback(FParam, new TOTAComponent(Child, FComponentRoot), ref proceed);
                    cancel = (proceed ? 0 : 1);
                    if (cancel != 0)
                        SysUtils.Abort();
                }
                else
                    SysUtils.Abort();
            }
        }

        protected internal string GetComponentType()
        {
            string result = null;
            // Returns the class name of the wrapped object, not of this wrapper.
            result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.Assigned(FObject));
            return result;
        }

        string IOTAComponent.GetComponentType()
        {
            return this.GetComponentType();
        }

        protected internal TOTAHandle GetComponentHandle()
        {
            TOTAHandle result = default(TOTAHandle);
            // The handle wraps the underlying object itself, so two wrappers of one object give
            // handles built from the same reference.
            result = new TOTAHandle(FObject);
            return result;
        }

        TOTAHandle IOTAComponent.GetComponentHandle()
        {
            return this.GetComponentHandle();
        }

        protected internal IOTAComponent GetParent()
        {
            IOTAComponent result = null;
            System.ComponentModel.Component component;
            // The root reports no parent, and neither does a wrapped object that is not a
            // Component. A null from the root's lookup also gives null.
            if (!Object.Equals(FObject, FComponentRoot.GetRoot()) && (FObject is System.ComponentModel.Component))
            {
                component = FComponentRoot.GetParent(FObject);
                if (component != null)
                    result = new TOTAComponent(component, FComponentRoot);
            }
            return result;
        }

        IOTAComponent IOTAComponent.GetParent()
        {
            return this.GetParent();
        }

        protected internal bool IsTControl()
        {
            bool result = false;
            // The decision is delegated to the root rather than made by type testing here.
            result = FComponentRoot.IsTControl(FObject);
            return result;
        }

        bool IOTAComponent.IsTControl()
        {
            return this.IsTControl();
        }

        protected internal int GetPropCount()
        {
            int result = 0;
            // Reads the count from the class's type data rather than from the cached list; the
            // index-based methods below check bounds against this count, then index the cached
            // list.
            result = TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.Assigned(FObject))).PropCount();
            return result;
        }

        int IOTAComponent.GetPropCount()
        {
            return this.GetPropCount();
        }

        protected internal string GetPropName(int Index)
        {
            string result = null;
            // Out-of-range indexes give an empty string rather than an exception; for a class with
            // 3 properties, Index 3 or -1 returns "".
            if ((Index >= 0) && (Index < GetPropCount()))
            {
                result = GetPropList()[Index].Name;
            }
            else
                result = "";
            return result;
        }

        string IOTAComponent.GetPropName(int Index)
        {
            return this.GetPropName(Index);
        }

        protected internal OTATypeKind GetPropType(int Index)
        {
            OTATypeKind result = default(OTATypeKind);
            if ((Index >= 0) && (Index < GetPropCount()))
            {
                // The type-info kind is cast through int, so the OTATypeKind values line up with
                // the kind enumeration by number.
                result = (OTATypeKind)(int)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(GetPropList()[Index]));
            }
            else
                result = default(OTATypeKind);
            return result;
        }

        OTATypeKind IOTAComponent.GetPropType(int Index)
        {
            return this.GetPropType(Index);
        }

        protected internal OTATypeKind GetPropTypeByName(string Name)
        {
            OTATypeKind result = default(OTATypeKind);
            MemberInfo propInfo;
            // Looks the property up by name on the object's class each time; the cached index list
            // is not used.
            propInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.Assigned(FObject)), Name);
            if (propInfo != null)
                result = (OTATypeKind)(int)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo));
            else
                result = default(OTATypeKind);
            return result;
        }

        OTATypeKind IOTAComponent.GetPropTypeByName(string Name)
        {
            return this.GetPropTypeByName(Name);
        }

        /// <summary>
        /// Returns false with Value null for a bad index; otherwise the result and value come from
        /// ComponentDesigner.GetPropertyValue, which also receives the root.
        /// </summary>
        protected internal bool GetPropValue(int Index, out object Value)
        {
            bool result = false;
            if ((Index >= 0) && (Index < GetPropCount()))
            {
                object value = null;
                // A local is passed by ref because an out parameter cannot be used as a ref
                // argument directly.
                result = ComponentDesigner.GetPropertyValue(FObject, FComponentRoot, GetPropList()[Index], ref value);
                Value = value;
            }
            else
            {
                result = false;
                Value = null;
            }
            return result;
        }

        protected internal bool GetPropValueByName(string Name, out object Value)
        {
            bool result = false;
            MemberInfo propInfo;
            // Same lookup as GetPropTypeByName; an unknown name yields false and a null Value
            // instead of an exception.
            propInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.Assigned(FObject)), Name);
            if (propInfo != null)
            {
                object value = null;
                result = ComponentDesigner.GetPropertyValue(FObject, FComponentRoot, propInfo, ref value);
                Value = value;
            }
            else
            {
                result = false;
                Value = null;
            }
            return result;
        }

        protected internal bool SetProp(int Index, object Value)
        {
            bool result = false;
            MemberInfo mi;
            if ((Index >= 0) && (Index < GetPropCount()))
            {
                mi = GetPropList()[Index];
                // Writing goes through ComponentDesigner with the root, not through the property
                // directly, and its result is returned unchanged.
                result = ComponentDesigner.SetPropertyValue(FObject, FComponentRoot, mi, Value);
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.SetProp(int Index, object Value)
        {
            return this.SetProp(Index, Value);
        }

        protected internal bool SetPropByName(string Name, object Value)
        {
            bool result = false;
            MemberInfo propInfo;
            propInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.Assigned(FObject)), Name);
            if (propInfo != null)
            {
                // An unknown name returns false without calling into ComponentDesigner.
                result = ComponentDesigner.SetPropertyValue(FObject, FComponentRoot, propInfo, Value);
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.SetPropByName(string Name, object Value)
        {
            return this.SetPropByName(Name, Value);
        }

        /// <summary>
        /// Returns false for a non-Component. Otherwise it returns true whether the walk ran to the
        /// end or was stopped by the callback.
        /// </summary>
        protected internal bool GetChildren(object Param, TOTAGetChildCallback Proc)
        {
            bool result = true;
            if (FObject is System.ComponentModel.Component)
            {
                // GetChildProc reads these fields, so they must be set before the walk starts;
                // they are shared state for this instance while it runs.
                FProc = Proc;
                FParam = Param;
                try
                {
                    // Children are enumerated relative to the root, and GetChildProc is invoked
                    // for each one.
                    new TFilerAccess((FObject as System.ComponentModel.Component)).GetChildren(GetChildProc, FComponentRoot.GetRoot());
                }
                catch (Elrevia.Vcl.SysUtils.EAbort)
                {
                }
                finally
                {
                    // Clearing in finally means the fields are reset after an EAbort as well as
                    // after any other exception, which still propagates.
                    FProc = null;
                    FParam = null;
                }
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.GetChildren(object Param, TOTAGetChildCallback Proc)
        {
            return this.GetChildren(Param, Proc);
        }

        /// <summary>
        /// Variant taking an interface callback; it fills FProcIntf instead of FProc, so
        /// GetChildProc takes its interface branch.
        /// </summary>
        protected internal bool GetChildren(object Param, IOTAGetChildCallback Proc)
        {
            bool result = true;
            if (FObject is System.ComponentModel.Component)
            {
                FProcIntf = Proc;
                FParam = Param;
                try
                {
                    new TFilerAccess((FObject as System.ComponentModel.Component)).GetChildren(GetChildProc, FComponentRoot.GetRoot());
                }
                catch (Elrevia.Vcl.SysUtils.EAbort)
                {
                }
                finally
                {
                    FProcIntf = null;
                    FParam = null;
                }
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.GetChildren(object Param, IOTAGetChildCallback Proc)
        {
            return this.GetChildren(Param, Proc);
        }

        protected internal int GetControlCount()
        {
            int result = 0;
            // Both the count and the controls at each index come from the root, so GetControl's
            // valid range matches this count.
            result = FComponentRoot.GetControlCount(FObject);
            return result;
        }

        int IOTAComponent.GetControlCount()
        {
            return this.GetControlCount();
        }

        protected internal IOTAComponent GetControl(int Index)
        {
            IOTAComponent result = null;
            System.ComponentModel.Component control;
            control = FComponentRoot.GetControl(FObject, Index);
            // A null from the root gives null rather than a wrapper around nothing.
            if (control != null)
                result = new TOTAComponent(control, FComponentRoot);
            else
                result = null;
            return result;
        }

        IOTAComponent IOTAComponent.GetControl(int Index)
        {
            return this.GetControl(Index);
        }

        protected internal int GetComponentCount()
        {
            int result = 0;
            if (FObject is System.ComponentModel.Component)
                result = TComponentHelper.get_ComponentCount(FObject as System.ComponentModel.Component);
            else
                result = -1;
            return result;
        }

        int IOTAComponent.GetComponentCount()
        {
            return this.GetComponentCount();
        }

        protected internal IOTAComponent GetComponent(int Index)
        {
            IOTAComponent result = null;
            System.ComponentModel.Component component;
            if (FObject is System.ComponentModel.Component)
            {
                // The index is passed straight to the component helper, with no range check here.
                component = TComponentHelper.get_Components(FObject as System.ComponentModel.Component, Index);
                result = new TOTAComponent(component, FComponentRoot);
            }
            else
                result = null;
            return result;
        }

        IOTAComponent IOTAComponent.GetComponent(int Index)
        {
            return this.GetComponent(Index);
        }

        protected internal bool Select(bool AddToSelection)
        {
            bool result = false;
            if (FObject is System.ComponentModel.Component)
            {
                // Selecting the root clears the selection rather than adding the root to it;
                // either way the result is true for any Component.
                if (Object.Equals(FObject, FComponentRoot.GetRoot()))
                    FComponentRoot.ClearSelection();
                else
                    FComponentRoot.Select(FObject as System.ComponentModel.Component, AddToSelection);
                result = true;
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.Select(bool AddToSelection)
        {
            return this.Select(AddToSelection);
        }

        /// <summary>
        /// For a non-root Component, it first selects the object. If that leaves exactly one
        /// selection, that selection is opened with Edit; otherwise the root is shown. For example,
        /// with AddToSelection true and one item already selected, the count becomes 2 and the root
        /// is shown. The root itself is only shown.
        /// </summary>
        protected internal bool Focus(bool AddToSelection)
        {
            bool result = false;
            TComponentRoot comp;
            IRoot root;
            if (FObject is System.ComponentModel.Component)
            {
                // The cast assumes the root also implements IRoot; if it does not, this throws
                // InvalidCastException.
                root = (IRoot)FComponentRoot;
                if (!Object.Equals(FObject, FComponentRoot.GetRoot()))
                {
                    FComponentRoot.Select(FObject, AddToSelection);
                    comp = FComponentRoot;
                    if (comp.Selections.Count == 1)
                        comp.Selections.Items[0].Edit();
                    else
                        root.Show();
                }
                else
                    root.Show();
                result = true;
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.Focus(bool AddToSelection)
        {
            return this.Focus(AddToSelection);
        }

        protected internal bool Delete()
        {
            bool result = false;
            // Only components whose owner is the root can be freed. Anything else returns false,
            // including non-Component objects and components owned by another component.
            if (FObject is System.ComponentModel.Component && Object.Equals(TComponentHelper.get_Owner(FObject as System.ComponentModel.Component), FComponentRoot.GetRoot()))
            {
                // Frees the underlying object, not this wrapper; after this the wrapper still
                // holds a reference to the freed object.
                TObjectHelper.Free(FObject);
                result = true;
            }
            else
                result = false;
            return result;
        }

        bool IOTAComponent.Delete()
        {
            return this.Delete();
        }

        protected internal System.MarshalByRefObject INTAComponent_GetPersistent()
        {
            System.MarshalByRefObject result = null;
            // Returns the wrapped object whatever its type, unlike INTAComponent_GetComponent.
            result = FObject;
            return result;
        }

        System.MarshalByRefObject INTAComponent.GetPersistent()
        {
            return this.INTAComponent_GetPersistent();
        }

        protected internal System.ComponentModel.Component INTAComponent_GetComponent()
        {
            System.ComponentModel.Component result = null;
            // Gives null for objects that are not Components, so callers needing the raw object
            // should use INTAComponent_GetPersistent.
            if (FObject is System.ComponentModel.Component)
                result = FObject as System.ComponentModel.Component;
            else
                result = null;
            return result;
        }

        System.ComponentModel.Component INTAComponent.GetComponent()
        {
            return this.INTAComponent_GetComponent();
        }

        #region constructor & destructor
        /// <summary>
        /// Stores both references unchanged with no null checks; most methods dereference
        /// FComponentRoot or FObject later.
        /// </summary>
        public TOTAComponent(System.MarshalByRefObject AObject, TComponentRoot AComponentRoot)
        {
            FComponentRoot = AComponentRoot;
            FObject = AObject;
        }

        /// <summary>
        /// Only sets the flag; it releases neither the wrapped object nor the root.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// This and the static methods below take the metaclass as Self, cast it to ClassReference,
        /// and hand the class-level query to TObjectHelper.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TOTAComponent.ComponentMetaclass Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TOTAComponent.ComponentMetaclass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(TOTAComponent.ComponentMetaclass Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(TOTAComponent.ComponentMetaclass Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TOTAComponent.ComponentMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TOTAComponent.ComponentMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(TOTAComponent.ComponentMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes sure ComponentDesigner's type initializer has run before any TOTAComponent code,
        /// since the property methods call into ComponentDesigner.
        /// </summary>
        static TOTAComponent()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
        }
        #endregion
    }
}

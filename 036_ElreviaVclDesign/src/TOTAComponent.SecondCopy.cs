/*
 * Wraps one designer object and the component root it belongs to, and exposes them through the
 * IOTAComponent and INTAComponent interfaces. The explicit interface members forward to protected
 * internal methods. Those methods read and write properties through TypInfo reflection and
 * ComponentDesigner, or pass parent, control, selection and focus requests to the TComponentRoot.
 * Property lookup by index uses a MemberInfo array that is cached on first use, while lookup by
 * name searches the class info on every call. GetChildren stores the caller's callback and
 * parameter in fields for the length of one walk, so that NotifyChild can reach them, and clears
 * them when the walk ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design
{
    [TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TOTAComponent : IOTAComponent, INTAComponent, IDisposable
    {

        internal MemberInfo[] GetPropInfos()
        {
            // FProps is filled on the first call only, and later calls reuse the same array. The
            // by-index methods rely on that: GetPropCount gives the upper bound, and this array
            // gives the entry at each index.
            if (null == FProps) {
                FProps = TypInfo.GetPropInfos(TObjectHelper.ClassInfo(_Container));
            }

            return FProps;
        }



        /// <summary>
        /// Called once for each child while GetChildren walks the component, with the wrapped
        /// child. If a callback returns false, or no callback is set, SysUtils.Abort raises a
        /// silent exception that stops the walk. GetChildren catches that exception, and its
        /// finally blocks clear the stored callback and parameter.
        /// </summary>
        internal void NotifyChild(Component NewComponent)
        {
            // The delegate callback is checked first. Each GetChildren overload sets only its own
            // callback field, so during a walk just one of the two is set.
            if (null != FChildCallback) {
                // Each child gets a new wrapper that shares this wrapper's component root.
                gccEventArgs args = new gccEventArgs(FChildParameter, new TOTAComponent(NewComponent, _ComponentRoot));
                FChildCallback(FChildParameter, args);
                // The callback asks for the walk to go on by leaving args.Result true. If it is
                // false, Abort raises EAbort, and GetChildren swallows it.
                bool Result = args.Result;
                if (!Result) {
                    SysUtils.Abort();
                }
            }
            else if (null != FChildCallback_) {
                // Continue starts as true, so a callback that never assigns it lets the walk go
                // on.
                bool Continue = true;
                FChildCallback_.ChildCallback(FChildParameter, new TOTAComponent(NewComponent, _ComponentRoot), ref Continue);
                if (!Continue) {
                    SysUtils.Abort();
                }
            }
            else {
                // With no callback stored, the first child aborts the walk at once.
                SysUtils.Abort();
            }
            // end if
        }




        protected internal string GetComponentType()
        {
            // The name is the class name of the wrapped object, not of this wrapper.
            return TObjectHelper.ClassName(_Container);
        }

        string IOTAComponent.GetComponentType() 
        { 
            return GetComponentType(); 
        }



        protected internal TOTAHandle GetComponentHandle()
        {
            // A new handle around the same wrapped object is built on each call.
            return new TOTAHandle(_Container);
        }

        TOTAHandle IOTAComponent.GetComponentHandle() 
        { 
            return GetComponentHandle(); 
        }



        protected internal IOTAComponent GetParent()
       {
            IOTAComponent result = null;
            // The root has no parent here, and neither does a wrapped object that is not a
            // Component. Both cases return null.
            if (!(Object.Equals(_Container, _ComponentRoot.GetRoot())) && _Container is Component) {
                // The parent comes from the component root. A null parent also gives a null
                // result.
                Component AParent = _ComponentRoot.GetParent(_Container);
                if (AParent != null) {
                    result = new TOTAComponent(AParent, _ComponentRoot);
                }
            }
            return result;
        }

        IOTAComponent IOTAComponent.GetParent() 
        { 
            return GetParent(); 
        }



        protected internal bool IsTControl()
        {
            return _ComponentRoot.IsTControl(_Container);
        }

        bool IOTAComponent.IsTControl() 
        { 
            return IsTControl(); 
        }

        protected internal int GetPropCount()
        {
            // The count comes from the type data of the wrapped object's class. Each by-index
            // method checks its index against it, so an index equal to the count is out of range.
            return TypInfo.GetTypeData(TObjectHelper.ClassInfo(_Container)).PropCount();
        }

        int IOTAComponent.GetPropCount() 
        { 
            return GetPropCount(); 
        }

        protected internal string GetPropName(int Index)
        {
            // For example, with five properties, index 4 returns a name and index 5 returns an
            // empty string.
            if (Index >= 0 && Index < GetPropCount()) {
                return GetPropInfos()[Index].Name;
            }
            else {
                return "";
            }
        }

        string IOTAComponent.GetPropName(int Index) 
        { 
            return GetPropName(Index); 
        }


        protected internal OTATypeKind GetPropType(int Index)
        {
            if (Index >= 0 && Index < GetPropCount()) {
                // The type kind of the property is turned into OTATypeKind through its numeric
                // value.
                return (OTATypeKind)(int)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(GetPropInfos()[Index]));
            }
            else {
                // An out-of-range index returns the OTATypeKind with value zero and raises no
                // error.
                return (OTATypeKind)(0);
            }
        }

        OTATypeKind IOTAComponent.GetPropType(int Index) 
        { 
            return GetPropType(Index);
        }


        protected internal OTATypeKind GetPropTypeByName(string Name)
        {
            // The name is looked up on every call and is not taken from the FProps cache. An
            // unknown name gives a null PropInfo.
            MemberInfo PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(_Container), Name);
            if (null != PropInfo) {
                return (OTATypeKind)(int)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropInfo));
            }
            else {
                return (OTATypeKind)(0);
            }
        }

        OTATypeKind IOTAComponent.GetPropTypeByName(string Name) 
        { 
            return GetPropTypeByName(Name);
        }


        protected internal bool GetPropValue(int Index, out object Value)
        {
            if (Index >= 0 && Index < GetPropCount()) {
                MemberInfo info = GetPropInfos()[Index];
                // C# requires an out parameter to be assigned before it is passed by ref.
                // GetPropertyValue then fills it and returns whether it succeeded.
                Value = null;
                return ComponentDesigner.GetPropertyValue(_Container, _ComponentRoot, info, ref Value);
            }
            else {
                Value = null;
                return false;
            }
            // end if
        }




        protected internal bool GetPropValueByName(string Name, out object Value)
        {
            MemberInfo info = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(_Container), Name);
            if (null != info) {
                // Value gets a value before the ref call, as in GetPropValue. A name that is not
                // found leaves it null and returns false.
                Value = null;
                return ComponentDesigner.GetPropertyValue(_Container, _ComponentRoot, info, ref Value);
            }
            else {
                Value = null;
                return false;
            }
            // end if
        }




        protected internal bool SetProp(int Index, object Value)
        {
            if (Index >= 0 && Index < GetPropCount()) {
                MemberInfo info = GetPropInfos()[Index];
                // The write goes through ComponentDesigner together with the root, and its success
                // flag is returned unchanged.
                return ComponentDesigner.SetPropertyValue(_Container, _ComponentRoot, info, Value);
            }
            else {
                return false;
            }
        }

        bool IOTAComponent.SetProp(int Index, object Value) 
        { 
            return SetProp(Index, Value); 
        }
        
        protected internal bool SetPropByName(string Name, object Value)
        {
            MemberInfo PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(_Container), Name);
            if (null != PropInfo) {
                return ComponentDesigner.SetPropertyValue(_Container, _ComponentRoot, PropInfo, Value);
            }
            else {
                return false;
            }
        }

        bool IOTAComponent.SetPropByName(string Name, object Value) 
        { 
            return SetPropByName(Name,Value); 
        }


        protected internal bool GetChildren(object Param, TOTAGetChildCallback Proc)
        {
            // The result is true even if a callback stopped the walk early. It is false only when
            // the wrapped object is not a Component.
            bool result = true;
            if (_Container is Component) {
                // The callback and parameter are kept on this instance because NotifyChild, passed
                // as a TGetChildProc, can only reach them through fields.
                FChildCallback = Proc;
                FChildParameter = Param;
                try {
                    // The filer walk calls NotifyChild once per child, with the root passed along.
                    // An EAbort raised by NotifyChild ends the walk here and is swallowed.
                    new TFilerAccess(_Container as Component).GetChildren(new TGetChildProc(NotifyChild), _ComponentRoot.GetRoot());
                }
                catch (Elrevia.Vcl.SysUtils.EAbort) {
                }
                finally {
                    // The finally block clears the fields even if a callback throws something
                    // else, so no stale callback is left for the next walk.
                    FChildCallback = null;
                    FChildParameter = null;
                }
            }
            else {
                result = false;
            }
            return result;
        }

        bool IOTAComponent.GetChildren(object Param, TOTAGetChildCallback Proc) 
        { 
            return GetChildren(Param, Proc); 
        }

        protected internal bool GetChildren(object Param, IOTAGetChildCallback Proc)
        {
            bool result = true;
            if (_Container is Component) {
                // The fields belong to this instance. A GetChildren call on the same wrapper from
                // inside a callback replaces them, and its finally block clears them before the
                // outer walk resumes.
                FChildCallback_ = Proc;
                FChildParameter = Param;
                try {
                    new TFilerAccess(_Container as Component).GetChildren(new TGetChildProc(NotifyChild), _ComponentRoot.GetRoot());
                }
                catch (Elrevia.Vcl.SysUtils.EAbort) {
                }
                finally {
                    FChildCallback_ = null;
                    FChildParameter = null;
                }
            }
            else {
                result = false;
            }
            return result;
        }

        bool IOTAComponent.GetChildren(object Param, IOTAGetChildCallback Proc) 
        { 
            return GetChildren(Param, Proc); 
        }


        protected internal int GetControlCount()
        {
            // The count comes from the component root.
            return _ComponentRoot.GetControlCount(_Container);
        }

        int IOTAComponent.GetControlCount() 
        { 
            return GetControlCount(); 
        }


        protected internal IOTAComponent GetControl(int Index)
        {
            // A null control from the root gives null instead of a wrapper.
            Component Control = _ComponentRoot.GetControl(_Container, Index);
            if (Control != null) {
                return new TOTAComponent(Control, _ComponentRoot);
            }
            else {
                return null;
            }
        }

        IOTAComponent IOTAComponent.GetControl(int Index) 
        { 
            return GetControl(Index); 
        }


        protected internal int GetComponentCount()
        {
            if (_Container is Component) {
                // Returns -1 for a wrapped object that is not a Component, so a caller can tell it
                // apart from a component that owns nothing.
                return TComponentHelper.get_ComponentCount(_Container as Component);
            }
            else {
                return -1;
            }
        }

        int IOTAComponent.GetComponentCount() 
        { 
            return GetComponentCount(); 
        }

        protected internal IOTAComponent GetComponent(int Index)
        {
            if (_Container is Component) {
                // A new wrapper is built on each call, so two calls with the same index return
                // different wrapper objects.
                Component component = TComponentHelper.get_Components(_Container as Component, Index);
                return new TOTAComponent(component, _ComponentRoot);
            }
            else {
                return null;
            }
        }

        IOTAComponent IOTAComponent.GetComponent(int Index) 
        { 
            return GetComponent(Index); 
        }


        protected internal bool Select(bool AddToSelection)
        {
            if (_Container is Component) {
                // Selecting the root clears the selection instead. AddToSelection is ignored in
                // that case, and the method still returns true.
                if (Object.Equals(_Container, _ComponentRoot.GetRoot())) {
                    _ComponentRoot.ClearSelection();
                }
                else {
                    _ComponentRoot.Select(_Container as Component, AddToSelection);
                }
                return true;
            }
            else {
                return false;
            }
        }

        bool IOTAComponent.Select(bool AddToSelection) 
        { 
            return Select(AddToSelection); 
        }



        protected internal bool Focus(bool AddToSelection)
        {
            if (_Container is Component) {
                // The root is cast to IRoot only to reach Show.
                IRoot Designer = (IRoot)_ComponentRoot;
                if (!Object.Equals(_Container, _ComponentRoot.GetRoot())) {
                    _ComponentRoot.Select(_Container, AddToSelection);
                    // If exactly one item is selected after selecting, that item is edited. If
                    // more are selected, because AddToSelection kept earlier ones, the designer is
                    // shown instead.
                    if (_ComponentRoot.Selections.Count == 1) {
                        _ComponentRoot.Selections.Items[0].Edit();
                    }
                    else {
                        Designer.Show();
                    }
                }
                else {
                    // Focusing the root just shows the designer.
                    Designer.Show();
                }
                return true;
            }
            else {
                return false;
            }
        }

        bool IOTAComponent.Focus(bool AddToSelection) 
        { 
            return Focus(AddToSelection); 
        }


        protected internal bool Delete()
        {
            // Only components owned directly by the root are freed. A component owned by a nested
            // component returns false and stays alive.
            if ((_Container is Component) && Object.Equals(TComponentHelper.get_Owner(_Container as Component), (_ComponentRoot.GetRoot()))) {
                TObjectHelper.Free(_Container);
                return true;
            }
            else {
                return false;
            }
        }

        bool IOTAComponent.Delete() 
        { 
            return Delete(); 
        }

        protected internal MarshalByRefObject INTAComponent_GetPersistent()    
        {
            // Returns the wrapped object itself and not a copy.
            return (MarshalByRefObject)(_Container);
        }

        MarshalByRefObject INTAComponent.GetPersistent() 
        { 
            return INTAComponent_GetPersistent(); 
        }

        protected internal Component INTAComponent_GetComponent() 
        {
            if (_Container is Component) {
                // Returns null when the wrapped object is not a Component.
                return _Container as Component;
            }
            else {
                return null;
            }
        }

        Component INTAComponent.GetComponent() 
        { 
            return INTAComponent_GetComponent(); 
        }


        public TOTAComponent(MarshalByRefObject AObject, TComponentRoot AComponentRoot) : base()
        {
            // The constructor only stores both references. FProps is filled later, on the first
            // by-index property call.
            _ComponentRoot = AComponentRoot;
            _Container = AObject;
        }

        public virtual void Dispose() 
        {
            // Dispose only records that it ran. It releases nothing, and the wrapped object stays
            // as it was.
            if (!Disposed_) {
                Disposed_ = true;
            }
        }



        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ComponentClass2: ClassReference 
        {
            public ComponentClass2() 
            {
                // The class reference records TOTAComponent as the type it stands for.
                FInstanceTypeHandle = typeof(TOTAComponent).TypeHandle;
            }



            static ComponentClass2()
            {
                // The static constructor builds the single Instance and makes sure TOTAComponent's
                // own static constructor has run.
                Instance = new ComponentClass2();
                RuntimeHelpers.RunClassConstructor(typeof(TOTAComponent).TypeHandle);
            }


            public virtual object CreateComponent(MarshalByRefObject AObject, TComponentRoot AComponentRoot) 
            {
                // Makes the same wrapper as the public constructor, with the same two arguments.
                object result = new TOTAComponent(AObject, AComponentRoot);
                return result;
            }
        }
 
        public void Free() 
        {
            // Freeing goes through TObjectHelper with this wrapper as the target.
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType() 
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static class queries below take the class reference as Self and forward it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(TMethodKind.Static)]
        public static string ClassName(TOTAComponent.ComponentClass2 Self) 
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static bool ClassNameIs(TOTAComponent.ComponentClass2 Self, [In]string Name) 
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodKind.Static)]
        public static ClassReference ClassParent(TOTAComponent.ComponentClass2 Self) 
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static Type ClassInfo(TOTAComponent.ComponentClass2 Self) 
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static bool InheritsFrom(TOTAComponent.ComponentClass2 Self, ClassReference AClass) 
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodKind.Static)]
        public static MemberInfo MethodAddress(TOTAComponent.ComponentClass2 Self, [In]string AName) 
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodKind.Static)]
        public static string MethodName(TOTAComponent.ComponentClass2 Self, MemberInfo ACode) 
        {
            return TObjectHelper.MethodName(Self, ACode);
        }


        /// <summary>
        /// The instance helpers pass this wrapper to TObjectHelper.
        /// </summary>
        public object FieldAddress([In]string AName) 
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) 
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

    }

}

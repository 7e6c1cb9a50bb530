/*
 * Exposes one wrapped IRoot through the IInteropFile, IInteropRoot and several OTA layout
 * interfaces. Each explicit interface member calls a protected internal method of the same name,
 * which forwards to FRoot and converts types where the two sides differ: palette items, design
 * objects, component info, the designer and callbacks. The three enumerating methods store the
 * caller's callback in a field only for the length of the call and pass FRoot a delegate bound to
 * ForwardRoot or ForwardString, which relays each item to the callback. The nested
 * DesignerMetaclass creates instances, and the trailing static helpers pass the class reference to
 * TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.VCL;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// Holds the IRoot passed to the constructor, which nothing in this class replaces afterwards.
    /// Members guarded by Supports skip roots that lack an interface, while the layout members cast
    /// FRoot directly.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public class TVCLDotNetRootDesigner : System.Object, IInteropFile, IInteropRoot, IOTAAlignable, IOTAScaleable, IOTATabOrderable, IOTACreateOrderable, IOTAAlignableState, IInteropFlipChildren
    {
        /// <summary>
        /// Class-reference object for the designer type; CreateDesigner is its factory for wrapping
        /// an IRoot in a new designer.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class DesignerMetaclass : Elrevia.Delphi.ClassReference
        {
            public DesignerMetaclass() : base()
            {
                // Records the designer's type handle as the instance type that this class
                // reference describes.
                FInstanceTypeHandle = typeof(TVCLDotNetRootDesigner).TypeHandle;
            }

            static DesignerMetaclass()
            {
                // Builds the shared instance first, then forces the designer's static constructor
                // to run, which in turn initializes the Interop unit.
                asf = new DesignerMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TVCLDotNetRootDesigner).TypeHandle);
            }

            /// <summary>
            /// Returns a new designer on each call without checking the argument, so a null root
            /// gives a designer whose forwarding members throw NullReferenceException when used.
            /// </summary>
            public virtual object CreateDesigner([In] IRoot AVCLDotNetRoot)
            {
                object result = new TVCLDotNetRootDesigner(AVCLDotNetRoot);
                {
                    return result;
                }
            }
        }

        /// <summary>
        /// The wrapped root; every forwarding call targets it.
        /// </summary>
        private IRoot FRoot;
        /// <summary>
        /// Caller's root callback; non-null only while GetDependentRoots or GetDependencies is
        /// running, and reset in their finally blocks.
        /// </summary>
        private IInteropGetRootProc FGetRootProc;
        /// <summary>
        /// Caller's string callback; non-null only while GetUnits is running.
        /// </summary>
        private IInteropGetStr FGetStrProc;

        /// <summary>
        /// Delegate target that FRoot calls once per root; it converts each root with
        /// Interop.ToInteropRoot before relaying it, and calls that arrive once the field is
        /// cleared are dropped.
        /// </summary>
        internal void ForwardRoot(IRoot ARoot)
        {
            if (this.FGetRootProc != null)
            {
                this.FGetRootProc.GetRootProc(Elrevia.Vcl.Design.Units.Interop.ToInteropRoot(ARoot));
            }
        }

        /// <summary>
        /// The object cast makes the null test a plain reference comparison that ignores any
        /// operator overloads.
        /// </summary>
        internal void ForwardString([In] string S)
        {
            if ((object)this.FGetStrProc != null)
            {
                this.FGetStrProc.GetStrProc(S);
            }
        }

        /// <summary>
        /// Builds a new RootFormStream over the root on each call, so separate callers never share
        /// a stream object.
        /// </summary>
        protected internal IStream FormFileOpen()
        {
            IStream result = new RootFormStream(this.FRoot);
            return result;
        }

        /// <summary>
        /// Explicit interface members in this class only delegate to the protected internal method
        /// of the same name, so behaviour changes belong in that method.
        /// </summary>
        IStream IInteropFile.FormFileOpen()
        {
            return this.FormFileOpen();
        }

        protected internal string GetFileName()
        {
            string result = this.FRoot.FileName;
            return result;
        }

        string IInteropFile.GetFileName()
        {
            return this.GetFileName();
        }

        protected internal int GetTimeAtLoad()
        {
            int result = this.FRoot.TimeAtLoad;
            return result;
        }

        int IInteropFile.GetTimeAtLoad()
        {
            return this.GetTimeAtLoad();
        }

        protected internal int GetModifyTime()
        {
            int result = this.FRoot.ModifyTime;
            return result;
        }

        int IInteropFile.GetModifyTime()
        {
            return this.GetModifyTime();
        }

        protected internal bool CheckFileDate()
        {
            bool result = this.FRoot.CheckFileDate();
            return result;
        }

        bool IInteropFile.CheckFileDate()
        {
            return this.CheckFileDate();
        }

        protected internal void Rename([In] string NewFileName)
        {
            this.FRoot.Rename(NewFileName);
        }

        void IInteropFile.Rename(string NewFileName)
        {
            this.Rename(NewFileName);
        }

        protected internal void Save()
        {
            this.FRoot.Save();
        }

        void IInteropFile.Save()
        {
            this.Save();
        }

        /// <summary>
        /// Closes the root before disposing it, so closing runs while the root's resources are
        /// still alive. A root that does not support IDisposable is only closed.
        /// </summary>
        protected internal void Close()
        {
            this.FRoot.Close();
            object LDisposable;
            if (Elrevia.Vcl.Units.SysUtils.Supports((object)this.FRoot, typeof(IDisposable).TypeHandle, out LDisposable))
            {
                (LDisposable as IDisposable).Dispose();
            }
        }

        void IInteropRoot.Close()
        {
            this.Close();
        }

        /// <summary>
        /// A palette item that does not also support IInternalPaletteItem is ignored: nothing is
        /// created and no error is raised.
        /// </summary>
        protected internal void CreateComponent([In] IInteropComponentPaletteItem Item)
        {
            object LItem;
            if (Elrevia.Vcl.Units.SysUtils.Supports((object)Item, typeof(IInternalPaletteItem).TypeHandle, out LItem))
            {
                this.FRoot.CreateComponent(LItem as IInternalPaletteItem);
            }
        }

        void IInteropRoot.CreateComponent(IInteropComponentPaletteItem Item)
        {
            this.CreateComponent(Item);
        }

        /// <summary>
        /// Same guard as CreateComponent; X and Y reach the root unchanged.
        /// </summary>
        protected internal void CreateComponentPos([In] IInteropComponentPaletteItem Item, int X, int Y)
        {
            object LItem;
            if (Elrevia.Vcl.Units.SysUtils.Supports((object)Item, typeof(IInternalPaletteItem).TypeHandle, out LItem))
            {
                this.FRoot.CreateComponentPos(LItem as IInternalPaletteItem, X, Y);
            }
        }

        void IInteropRoot.CreateComponentPos(IInteropComponentPaletteItem Item, int X, int Y)
        {
            this.CreateComponentPos(Item, X, Y);
        }

        protected internal string FindCompClass([In] string CompName)
        {
            string result = this.FRoot.FindCompClass(CompName);
            return result;
        }

        string IInteropRoot.FindCompClass(string CompName)
        {
            return this.FindCompClass(CompName);
        }

        protected internal string GetAncestorName()
        {
            string result = this.FRoot.GetAncestorName();
            return result;
        }

        string IInteropRoot.GetAncestorName()
        {
            return this.GetAncestorName();
        }

        protected internal int GetCompCount()
        {
            int result = this.FRoot.GetCompCount();
            return result;
        }

        int IInteropRoot.GetCompCount()
        {
            return this.GetCompCount();
        }

        /// <summary>
        /// GetCompCount, GetCompName and GetCompType each serve both IInteropRoot and
        /// IOTACreateOrderable through a single method.
        /// </summary>
        int IOTACreateOrderable.GetCompCount()
        {
            return this.GetCompCount();
        }

        /// <summary>
        /// Stores the callback, lets FRoot enumerate through ForwardRoot, then clears the callback
        /// in finally, so the field is reset even when FRoot throws.
        /// </summary>
        protected internal void GetDependentRoots([In] IInteropGetRootProc AGetRootProc)
        {
            this.FGetRootProc = AGetRootProc;
            try
            {
                this.FRoot.GetDependentRoots(new TGetRootProc(this.ForwardRoot));
            }
            finally
            {
                this.FGetRootProc = null;
            }
        }

        void IInteropRoot.GetDependentRoots(IInteropGetRootProc AGetRootProc)
        {
            this.GetDependentRoots(AGetRootProc);
        }

        protected internal string GetDesignClassName()
        {
            string result = this.FRoot.GetDesignClassName();
            return result;
        }

        string IInteropRoot.GetDesignClassName()
        {
            return this.GetDesignClassName();
        }

        /// <summary>
        /// Same callback pattern as GetDependentRoots, but asks FRoot for its dependencies instead
        /// of its dependent roots.
        /// </summary>
        protected internal void GetDependencies([In] IInteropGetRootProc AGetRootProc)
        {
            this.FGetRootProc = AGetRootProc;
            try
            {
                this.FRoot.GetDependencies(new TGetRootProc(this.ForwardRoot));
            }
            finally
            {
                this.FGetRootProc = null;
            }
        }

        void IInteropRoot.GetDependencies(IInteropGetRootProc AGetRootProc)
        {
            this.GetDependencies(AGetRootProc);
        }

        /// <summary>
        /// Wraps a non-null ICompInfo in a new CompInfoAdapter on each call; a null from FRoot is
        /// returned as null.
        /// </summary>
        protected internal IInteropCompInfo GetCompInfo(int Index)
        {
            IInteropCompInfo result;
            ICompInfo LResult = this.FRoot.GetCompInfo(Index);
            if (LResult != null)
            {
                result = new CompInfoAdapter(LResult);
            }
            else
            {
                result = null;
            }
            return result;
        }

        IInteropCompInfo IInteropRoot.GetCompInfo(int Index)
        {
            return this.GetCompInfo(Index);
        }

        protected internal IInteropDesignerModule GetModule()
        {
            IInteropDesignerModule result = null;
            return result;
        }

        protected internal string GetCompName(int Index)
        {
            string result = this.FRoot.GetCompName(Index);
            return result;
        }

        string IInteropRoot.GetCompName(int Index)
        {
            return this.GetCompName(Index);
        }

        string IOTACreateOrderable.GetCompName(int Index)
        {
            return this.GetCompName(Index);
        }

        protected internal string GetCompType(int Index)
        {
            string result = this.FRoot.GetCompType(Index);
            return result;
        }

        string IInteropRoot.GetCompType(int Index)
        {
            return this.GetCompType(Index);
        }

        string IOTACreateOrderable.GetCompType(int Index)
        {
            return this.GetCompType(Index);
        }

        protected internal string GetFileSystem()
        {
            string result = this.FRoot.GetFileSystem();
            return result;
        }

        string IInteropRoot.GetFileSystem()
        {
            return this.GetFileSystem();
        }

        /// <summary>
        /// Reaches the designer only when FRoot also supports IInternalRoot, and otherwise returns
        /// null. The designer is cast to IComponentDesigner before conversion, which throws
        /// InvalidCastException if it is not one.
        /// </summary>
        protected internal IInteropComponentDesigner GetDesigner()
        {
            IInteropComponentDesigner result;
            object LRoot;
            if (Elrevia.Vcl.Units.SysUtils.Supports((object)this.FRoot, typeof(IInternalRoot).TypeHandle, out LRoot))
            {
                result = Elrevia.Vcl.Design.Units.Interop.ToInteropComponentDesigner((IComponentDesigner)(LRoot as IInternalRoot).Designer);
            }
            else
            {
                result = null;
            }
            return result;
        }

        IInteropComponentDesigner IInteropRoot.GetDesigner()
        {
            return this.GetDesigner();
        }

        protected internal Component GetRoot()
        {
            Component result = null;
            return result;
        }

        protected internal string GetRootName()
        {
            string result = this.FRoot.GetRootName();
            return result;
        }

        string IInteropRoot.GetRootName()
        {
            return this.GetRootName();
        }

        /// <summary>
        /// Same pattern as GetDependentRoots, with strings: each unit name FRoot reports passes
        /// through ForwardString to the caller's callback, which is cleared again in finally.
        /// </summary>
        protected internal void GetUnits([In] IInteropGetStr GetStrProc)
        {
            this.FGetStrProc = GetStrProc;
            try
            {
                this.FRoot.GetUnits(new TGetStrProc(this.ForwardString));
            }
            finally
            {
                this.FGetStrProc = null;
            }
        }

        void IInteropRoot.GetUnits(IInteropGetStr GetStrProc)
        {
            this.GetUnits(GetStrProc);
        }

        protected internal TDesignerState GetState()
        {
            TDesignerState result = this.FRoot.GetState();
            return result;
        }

        TDesignerState IInteropRoot.GetState()
        {
            return this.GetState();
        }

        protected internal void Hide()
        {
            this.FRoot.Hide();
        }

        void IInteropRoot.Hide()
        {
            this.Hide();
        }

        protected internal void GoDormant()
        {
            this.FRoot.GoDormant();
        }

        void IInteropRoot.GoDormant()
        {
            this.GoDormant();
        }

        protected internal void RenameRootMethod([In] string CurName, [In] string NewName)
        {
            this.FRoot.RenameRootMethod(CurName, NewName);
        }

        void IInteropRoot.RenameRootMethod(string CurName, string NewName)
        {
            this.RenameRootMethod(CurName, NewName);
        }

        protected internal bool RenameComponent([In] string CurName, [In] string NewName)
        {
            bool result = this.FRoot.RenameComponent(CurName, NewName);
            return result;
        }

        bool IInteropRoot.RenameComponent(string CurName, string NewName)
        {
            return this.RenameComponent(CurName, NewName);
        }

        protected internal void RemoveDependentLinks()
        {
            this.FRoot.RemoveDependentLinks();
        }

        void IInteropRoot.RemoveDependentLinks()
        {
            this.RemoveDependentLinks();
        }

        /// <summary>
        /// Uses an as cast instead of Supports, so a root that is not an IInternalRoot makes this
        /// call do nothing.
        /// </summary>
        protected internal void Resurrect()
        {
            IInternalRoot LRoot = (object)this.FRoot as IInternalRoot;
            if (LRoot != null)
            {
                LRoot.Resurrect();
            }
        }

        void IInteropRoot.Resurrect()
        {
            this.Resurrect();
        }

        /// <summary>
        /// The design object must support IDesignObjectSource so that its Persistent can be
        /// reached, and otherwise nothing is selected. FRoot itself is cast directly to
        /// IDesigner60, which throws InvalidCastException if it does not implement that interface.
        /// </summary>
        protected internal void SelectComponent([In] IInteropDesignObject ADesignObject)
        {
            object LSource;
            if (Elrevia.Vcl.Units.SysUtils.Supports((object)ADesignObject, typeof(IDesignObjectSource).TypeHandle, out LSource))
            {
                ((IDesigner60)(object)this.FRoot).SelectComponent((LSource as IDesignObjectSource).Persistent);
            }
        }

        void IInteropRoot.SelectComponent(IInteropDesignObject ADesignObject)
        {
            this.SelectComponent(ADesignObject);
        }

        protected internal void SetFileSystem([In] string FileSystem)
        {
            this.FRoot.SetFileSystem(FileSystem);
        }

        void IInteropRoot.SetFileSystem(string FileSystem)
        {
            this.SetFileSystem(FileSystem);
        }

        protected internal void SetRootName([In] string AName)
        {
            this.FRoot.SetRootName(AName);
        }

        void IInteropRoot.SetRootName(string AName)
        {
            this.SetRootName(AName);
        }

        /// <summary>
        /// Carries an interface prefix in its name, unlike the other methods here;
        /// IInteropRoot.SetSelection reaches the root through it.
        /// </summary>
        protected internal void IInteropRoot_SetSelection([In] string Name)
        {
            this.FRoot.SetSelection(Name);
        }

        void IInteropRoot.SetSelection(string Name)
        {
            this.IInteropRoot_SetSelection(Name);
        }

        protected internal void Show()
        {
            this.FRoot.Show();
        }

        void IInteropRoot.Show()
        {
            this.Show();
        }

        protected internal void ShowAs(TShowState ShowState)
        {
            this.FRoot.ShowAs(ShowState);
        }

        void IInteropRoot.ShowAs(TShowState ShowState)
        {
            this.ShowAs(ShowState);
        }

        protected internal void ShowComponentHelp()
        {
        }

        void IInteropRoot.ShowComponentHelp()
        {
            this.ShowComponentHelp();
        }

        protected internal bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out THelpType HelpType)
        {
            HelpFile = null;
            Context = null;
            HelpType = default(THelpType);
            bool result = false;
            return result;
        }

        bool IInteropRoot.SpecialPropertyHelp(string Member, out string HelpFile, out string Context, out THelpType HelpType)
        {
            return this.SpecialPropertyHelp(Member, out HelpFile, out Context, out HelpType);
        }

        protected internal IOTAFormEditor GetFormEditor()
        {
            IOTAFormEditor result = this.FRoot.GetFormEditor();
            return result;
        }

        IOTAFormEditor IInteropRoot.GetFormEditor()
        {
            return this.GetFormEditor();
        }

        /// <summary>
        /// Wraps the root's CustomModule in a new CustomModuleWrapper when FRoot supports
        /// IInternalRoot, and otherwise returns null.
        /// </summary>
        protected internal IInteropCustomModule get_CustomModule()
        {
            IInteropCustomModule result;
            object LRoot;
            if (Elrevia.Vcl.Units.SysUtils.Supports((object)this.FRoot, typeof(IInternalRoot).TypeHandle, out LRoot))
            {
                result = new CustomModuleWrapper((LRoot as IInternalRoot).CustomModule);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// This and the other alignment, scaling, tab-order, flip and creation-order members cast
        /// FRoot directly to the matching interface. A root without that interface throws
        /// InvalidCastException instead of being skipped as in the Supports-guarded members.
        /// </summary>
        protected internal void Align(OTAAffect Affect)
        {
            ((IOTAAlignable)(object)this.FRoot).Align(Affect);
        }

        void IOTAAlignable.Align(OTAAffect Affect)
        {
            this.Align(Affect);
        }

        /// <summary>
        /// Affect and Value go to the root unchanged.
        /// </summary>
        protected internal void Size(OTASizeAffect Affect, int Value)
        {
            ((IOTAAlignable)(object)this.FRoot).Size(Affect, Value);
        }

        void IOTAAlignable.Size(OTASizeAffect Affect, int Value)
        {
            this.Size(Affect, Value);
        }

        /// <summary>
        /// Factor goes to the root unchanged, with no range check.
        /// </summary>
        protected internal void Scale(int Factor)
        {
            ((IOTAScaleable)(object)this.FRoot).Scale(Factor);
        }

        void IOTAScaleable.Scale(int Factor)
        {
            this.Scale(Factor);
        }

        /// <summary>
        /// The count comes straight from the root's IOTATabOrderable implementation.
        /// </summary>
        protected internal int GetTabCompCount()
        {
            int result = ((IOTATabOrderable)(object)this.FRoot).GetTabCompCount();
            return result;
        }

        int IOTATabOrderable.GetTabCompCount()
        {
            return this.GetTabCompCount();
        }

        /// <summary>
        /// All three out values and the result are filled by the root's implementation.
        /// </summary>
        protected internal bool GetTabCompInfo(int Order, out string Name, out string ClassName, out object Comp)
        {
            bool result = ((IOTATabOrderable)(object)this.FRoot).GetTabCompInfo(Order, out Name, out ClassName, out Comp);
            return result;
        }

        /// <summary>
        /// Comp and Order go to the root unchanged.
        /// </summary>
        protected internal void SetTabCompOrder(object Comp, int Order)
        {
            ((IOTATabOrderable)(object)this.FRoot).SetTabCompOrder(Comp, Order);
        }

        void IOTATabOrderable.SetTabCompOrder(object Comp, int Order)
        {
            this.SetTabCompOrder(Comp, Order);
        }

        /// <summary>
        /// The state comes straight from the root's IOTAAlignableState implementation.
        /// </summary>
        protected internal OTAAlignableState GetAlignAffectState(OTAAffect Affect)
        {
            OTAAlignableState result = ((IOTAAlignableState)(object)this.FRoot).GetAlignAffectState(Affect);
            return result;
        }

        OTAAlignableState IOTAAlignableState.GetAlignAffectState(OTAAffect Affect)
        {
            return this.GetAlignAffectState(Affect);
        }

        protected internal OTAAlignableState GetSizeAffectState(OTASizeAffect Affect)
        {
            OTAAlignableState result = ((IOTAAlignableState)(object)this.FRoot).GetSizeAffectState(Affect);
            return result;
        }

        OTAAlignableState IOTAAlignableState.GetSizeAffectState(OTASizeAffect Affect)
        {
            return this.GetSizeAffectState(Affect);
        }

        /// <summary>
        /// Casts the root to IFlipChildren, not to the IInteropFlipChildren interface that this
        /// class implements.
        /// </summary>
        protected internal void FlipChildren(bool SelectedOnly)
        {
            ((IFlipChildren)(object)this.FRoot).FlipChildren(SelectedOnly);
        }

        void IInteropFlipChildren.FlipChildren(bool SelectedOnly)
        {
            this.FlipChildren(SelectedOnly);
        }

        /// <summary>
        /// Index goes to the root unchanged, and the root's result is returned as is.
        /// </summary>
        protected internal object GetNVComp(int Index)
        {
            object result = ((IOTACreateOrderable)(object)this.FRoot).GetNVComp(Index);
            return result;
        }

        object IOTACreateOrderable.GetNVComp(int Index)
        {
            return this.GetNVComp(Index);
        }

        protected internal void SetNVComp(object Comp, int Order)
        {
            ((IOTACreateOrderable)(object)this.FRoot).SetNVComp(Comp, Order);
        }

        void IOTACreateOrderable.SetNVComp(object Comp, int Order)
        {
            this.SetNVComp(Comp, Order);
        }

        /// <summary>
        /// Computed anew on each read through GetModule.
        /// </summary>
        protected internal IInteropDesignerModule Module
        {
            get
            {
                IInteropDesignerModule result = GetModule();
                return result;
            }
        }

        /// <summary>
        /// Stores the root without validation; see CreateDesigner for the effect of null.
        /// </summary>
        public TVCLDotNetRootDesigner([In] IRoot AVCLDotNetRoot) : base()
        {
            this.FRoot = AVCLDotNetRoot;
        }

        /// <summary>
        /// Exposes the wrapped root for callers that need the original interface; Browsable(false)
        /// hides it from property grids.
        /// </summary>
        [Browsable(false)]
        public IRoot Root
        {
            get
            {
                IRoot result = this.FRoot;
                return result;
            }
        }

        /// <summary>
        /// Forces the Interop unit's static constructor to run before any instance calls
        /// ToInteropRoot or ToInteropComponentDesigner.
        /// </summary>
        static TVCLDotNetRootDesigner()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
        }
        /// <summary>
        /// Object-model helpers from here on pass this instance, or the class reference, to
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Returns the class reference for this object's runtime type as TObjectHelper resolves it.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static helpers marked with TMethod(4) take the class reference as Self in place of an
        /// instance.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(DesignerMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(DesignerMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DesignerMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(DesignerMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// AClass is compared against the class reference that Self describes.
        /// </summary>
        [TMethod(4)]
        public static bool InheritsFrom(DesignerMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Looks up the member by name through the class reference; the result comes from
        /// TObjectHelper.
        /// </summary>
        [TMethod(4)]
        public static MemberInfo MethodAddress(DesignerMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(DesignerMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up the field by name on this instance through TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so TObjectHelper may replace it.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}

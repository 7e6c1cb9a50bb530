/*
 * Adapts a host-supplied IInteropDesignEnvironment to the VCL designer's IDesignEnvironment
 * interface, so the form designer can reach the host through one object. Most interface members
 * are explicit implementations that call a protected internal method of the same name, which in
 * turn forwards to the host object stored at construction. Some members do their own work: IDE
 * options are built lazily from the host's registry key, palette items are looked up through
 * ComponentPaletteManager, and rectangles and points are converted between System.Drawing and VCL
 * types. The constructor also installs this object as the source of the application's main and
 * active form handles. TInteropDependencies exposes a TStrings list to the host as a count plus an
 * indexer, for use by RequestTemplate.
 */
namespace Elrevia.Vcl.Design.Interop {
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.Design.ComponentReg;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.Events;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.IniFiles;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    
    
    internal partial class TDesignEnvironment : IDesignEnvironment {
        
        /// <summary>
        /// Bit mask tested against the active VCL form's FormState in GetActiveFormHandle; only a
        /// nonzero AND with this value lets the VCL form's handle replace the host's.
        /// </summary>
        private const int ActiveFormStateFlag = 8;
        
        /// <summary>
        /// Set once by the constructor and read by nearly every member; if a null host is passed
        /// in, the first forwarded call throws NullReferenceException.
        /// </summary>
        internal IInteropDesignEnvironment interopEnvironment;
        
        /// <summary>
        /// Cache for GetIDEOptions; stays null until that method is first called, then keeps the
        /// same instance for the object's lifetime.
        /// </summary>
        internal TCustomIniFile ideOptions;
        
        /// <summary>
        /// Installed as Application.OnGetActiveFormHandle by the constructor. The host's handle is
        /// assigned first so it is the fallback; it is replaced only when Screen has an active
        /// custom form whose FormState has the flag bit set. Example: FormState 9 gives 9 AND 8 =
        /// 8, so the VCL form's handle is used; FormState 1 gives 0, so the host's handle is kept.
        /// </summary>
        internal void GetActiveFormHandle([HWND()] ref uint handle) {
            handle = this.interopEnvironment.GetActiveFormHandle();
            if (((object)(Elrevia.Vcl.Forms.Unit.Screen.ActiveCustomForm) != null)) {
                if ((((int)Elrevia.Vcl.Forms.Unit.Screen.ActiveCustomForm.FormState & ActiveFormStateFlag) != 0)) {
                    handle = Elrevia.Vcl.Forms.Unit.Screen.ActiveCustomForm.Handle;
                }
            }
        }
        
        /// <summary>
        /// Installed as Application.OnGetMainFormHandle; unlike the active-form callback, the
        /// host's answer is never overridden by VCL form state.
        /// </summary>
        internal void GetMainFormHandle([HWND()] ref uint handle) {
            handle = this.interopEnvironment.GetMainFormHandle();
        }

        #region IDesignEnvironment Members

        protected internal void ActiveRootModified() {
            this.interopEnvironment.ActiveRootModified();
        }
        
        /// <summary>
        /// Each explicit interface member only calls its protected internal twin, so code inside
        /// the assembly and callers holding IDesignEnvironment take the same path to the host.
        /// </summary>
        void IDesignEnvironment.ActiveRootModified() {
            ActiveRootModified();
        }
        
        protected internal void ComponentRenamed([In()] string CurName, [In()] string NewName) {
            this.interopEnvironment.ComponentRenamed(CurName, NewName);
        }
        
        void IDesignEnvironment.ComponentRenamed(String CurName, String NewName) {
            ComponentRenamed(CurName, NewName);
        }
        
        protected internal System.ComponentModel.Component FindComponent([In()] string Name) {
            return default(System.ComponentModel.Component);
        }
        
        System.ComponentModel.Component IDesignEnvironment.FindComponent(String Name) {
            return FindComponent(Name);
        }
        
        protected internal void ExecDesignDialog(TDesignDialog DesignDialog) {
            // The enum is narrowed to sbyte because the host takes the dialog as a signed byte
            // ordinal; in an unchecked context only the low 8 bits survive, so ordinals above 127
            // arrive as negative values.
            this.interopEnvironment.ExecDesignDialog(((sbyte)(DesignDialog)));
        }
        
        void IDesignEnvironment.ExecDesignDialog(Elrevia.Vcl.Design.ComponentDesigner.TDesignDialog DesignDialog) {
            ExecDesignDialog(DesignDialog);
        }
        
        protected internal void RootActivated() {
            this.interopEnvironment.RootActivated();
        }
        
        void IDesignEnvironment.RootActivated() {
            RootActivated();
        }
        
        protected internal void RootDeactivated() {
            this.interopEnvironment.RootDeactivated();
        }
        
        void IDesignEnvironment.RootDeactivated() {
            RootDeactivated();
        }
        
        protected internal string GetPathAndBaseExeName() {
            return this.interopEnvironment.GetPathAndBaseExeName();
        }
        
        string IDesignEnvironment.GetPathAndBaseExeName() {
            return GetPathAndBaseExeName();
        }
        
        protected internal string GetPrivateDirectory() {
            return this.interopEnvironment.GetPrivateDirectory();
        }
        
        string IDesignEnvironment.GetPrivateDirectory() {
            return GetPrivateDirectory();
        }
        
        protected internal string GetBaseRegKey() {
            return this.interopEnvironment.GetBaseRegKey();
        }
        
        string IDesignEnvironment.GetBaseRegKey() {
            return GetBaseRegKey();
        }
        
        /// <summary>
        /// Lazily creates a registry-backed ini file rooted at the host's base key. The key is read
        /// only on the first call; later calls return the cached object even if GetBaseRegKey would
        /// now return a different key.
        /// </summary>
        protected internal TCustomIniFile GetIDEOptions() {
            if (((object)(this.ideOptions) == null)) {
                this.ideOptions = new TRegistryIniFile(GetBaseRegKey());
            }
            return this.ideOptions;
        }
        
        TCustomIniFile IDesignEnvironment.GetIDEOptions() {
            return GetIDEOptions();
        }
        
        protected internal bool GetToolSelected() {
            return this.interopEnvironment.GetToolSelected();
        }
        
        bool IDesignEnvironment.GetToolSelected() {
            return GetToolSelected();
        }
        
        /// <summary>
        /// The host returns a plain object, which is queried for IInternalPaletteItem through
        /// SysUtils.Supports. The final as cast means an object that lacks the interface yields
        /// null instead of throwing.
        /// </summary>
        protected internal IInternalPaletteItem GetCurCompClass() {
            object tmpTypeAs = (this.interopEnvironment.GetCurCompClass() as object);
            object Result;
            Elrevia.Vcl.Units.SysUtils.Supports(tmpTypeAs, typeof(IInternalPaletteItem).TypeHandle, out Result);
            return (Result as IInternalPaletteItem);
        }
        
        IInternalPaletteItem IDesignEnvironment.GetCurCompClass() {
            return GetCurCompClass();
        }
        
        /// <summary>
        /// Returns null when no palette manager exists or ComponentClass is null. Otherwise the
        /// class's runtime Type is turned into its assembly-qualified name, which is the key
        /// FindPaletteItem searches by. The match goes through the same Supports query as
        /// GetCurCompClass, so an item without IInternalPaletteItem also gives null.
        /// </summary>
        protected internal IInternalPaletteItem GetPaletteItem([TAliasType(typeof(TComponentClass))] ClassReference ComponentClass) {
            if (((Unit.ComponentPaletteManager != null) 
                        && ((object)(ComponentClass) != null))) {
                IInteropComponentPaletteItem ComponentItem = Unit.ComponentPaletteManager.FindPaletteItem(TObjectHelper.ClassInfo(ComponentClass).AssemblyQualifiedName);
                object tmpTypeAs = (ComponentItem as object);
                object Result;
                Elrevia.Vcl.Units.SysUtils.Supports(tmpTypeAs, typeof(IInternalPaletteItem).TypeHandle, out Result);
                return (Result as IInternalPaletteItem);
            }
            return default(IInternalPaletteItem);
        }
        
        IInternalPaletteItem IDesignEnvironment.GetPaletteItem(ClassReference ComponentClass) {
            return GetPaletteItem(ComponentClass);
        }
        
        protected internal int GetCurTime() {
            return this.interopEnvironment.GetCurTime();
        }
        
        int IDesignEnvironment.GetCurTime() {
            return GetCurTime();
        }
        
        protected internal void GetDesignerOptions(ref TDesignerOptions Options) {
            this.interopEnvironment.GetDesignerOptions(ref Options);
        }
        
        void IDesignEnvironment.GetDesignerOptions(ref TDesignerOptions Options) {
            GetDesignerOptions(ref Options);
        }
        
        /// <summary>
        /// The host reports origin plus size, while TRect holds edge coordinates, so the right and
        /// bottom edges are computed. Example: X=10, Y=20, Width=300, Height=200 becomes Rect(10,
        /// 20, 310, 220).
        /// </summary>
        protected internal TRect GetMainWindowSize() {
            System.Drawing.Rectangle R = this.interopEnvironment.GetMainWindowSize();
            return Elrevia.Vcl.Types.Unit.Rect(R.X, R.Y, (R.X + R.Width), (R.Y + R.Height));
        }
        
        TRect IDesignEnvironment.GetMainWindowSize() {
            return GetMainWindowSize();
        }
        
        /// <summary>
        /// Copies the host's point field by field into a fresh VCL TPoint, because the two point
        /// types are separate structs.
        /// </summary>
        protected internal TPoint GetWorkspaceOrigin() {
            TPoint Result = new TPoint();
            System.Drawing.Point P = this.interopEnvironment.GetWorkspaceOrigin();
            Result.X = P.X;
            Result.Y = P.Y;
            return Result;
        }
        
        TPoint IDesignEnvironment.GetWorkspaceOrigin() {
            return GetWorkspaceOrigin();
        }
        
        protected internal TEvent GetPackagesEvInstalled() {
            return default(TEvent);
        }
        
        TEvent IDesignEnvironment.PackagesEvInstalled {
            get { return GetPackagesEvInstalled(); }
        }
        
        protected internal TEvent GetPackagesEvUninstalling() {
            return default(TEvent);
        }
        
        TEvent IDesignEnvironment.PackagesEvUninstalling {
            get { return GetPackagesEvUninstalling(); }
        }
        
        /// <summary>
        /// Resolved through the component registration unit's FindComponent, not through the host,
        /// so only classes registered in this process can be found.
        /// </summary>
        [return: TAliasType(typeof(TComponentClass))]
        protected internal ClassReference GetComponentClass([In()] string ClassName) {
            return Elrevia.Vcl.Design.ComponentReg.Unit.FindComponent(ClassName);
        }
        
        ClassReference IDesignEnvironment.GetComponentClass(String ClassName) {
            return GetComponentClass(ClassName);
        }
        
        protected internal void LoadCustomModuleClass([In()] string ClassName, [In()] IComponentDesigner Designer) {
        }
        
        void IDesignEnvironment.LoadCustomModuleClass(String ClassName, IComponentDesigner Designer) {
            LoadCustomModuleClass(ClassName, Designer);
        }
        
        protected internal void ModalEdit(char EditKey, [In()] IActivatable ReturnWindow) {
            this.interopEnvironment.ModalEdit(EditKey, ReturnWindow);
        }
        
        void IDesignEnvironment.ModalEdit(char EditKey, IActivatable ReturnWindow) {
            ModalEdit(EditKey, ReturnWindow);
        }
        
        protected internal void OpenRoot([In()] string RootName, bool Show) {
            this.interopEnvironment.OpenRoot(RootName, Show);
        }
        
        void IDesignEnvironment.OpenRoot(String RootName, bool Show) {
            OpenRoot(RootName, Show);
        }
        
        protected internal void ResetCompClass() {
            this.interopEnvironment.ResetCompClass();
        }

        void IDesignEnvironment.ResetCompClass() {
            ResetCompClass();
        }
        
        protected internal void SelectionChanged() {
            this.interopEnvironment.SelectionChanged();
        }
        
        void IDesignEnvironment.SelectionChanged() {
            SelectionChanged();
        }
        
        protected internal void ShowClassHelp([In()] string ClassName) {
            this.interopEnvironment.ShowClassHelp(ClassName);
        }
        
        void IDesignEnvironment.ShowClassHelp(String ClassName) {
            ShowClassHelp(ClassName);
        }
        
        protected internal void ShowContextHelp([In()] string HelpFile, int Command, int Data) {
            this.interopEnvironment.ShowContextHelp(HelpFile, Command, Data);
        }
        
        void IDesignEnvironment.ShowContextHelp(String HelpFile, int Command, int Data) {
            ShowContextHelp(HelpFile, Command, Data);
        }
        
        protected internal void SelectItemName([In()] string PropertyName) {
            this.interopEnvironment.SelectItemName(PropertyName);
        }
        
        void IDesignEnvironment.SelectItemName(String PropertyName) {
            SelectItemName(PropertyName);
        }
        
        protected internal string MakeBackupFileName([In()] string FileName) {
            return this.interopEnvironment.MakeBackupFileName(FileName);
        }
        
        string IDesignEnvironment.MakeBackupFileName(String FileName) {
            return MakeBackupFileName(FileName);
        }
        
        protected internal bool CreateBackupFile() {
            return this.interopEnvironment.CreateBackupFile();
        }
        
        bool IDesignEnvironment.CreateBackupFile() {
            return CreateBackupFile();
        }
        
        /// <summary>
        /// The stream is wrapped with soReference ownership, so the adapter does not take ownership
        /// of Stream and the caller keeps responsibility for freeing it. Dependencies is passed as
        /// a read-only count-and-index view over the same TStrings object.
        /// </summary>
        protected internal void RequestTemplate([In()] string UnitName, [In()] string CompName, TStream Stream, TStrings Dependencies) {
            this.interopEnvironment.RequestTemplate(UnitName, CompName, new TStreamAdapter(Stream, TStreamOwnership.soReference), new TInteropDependencies(Dependencies));
        }
        
        void IDesignEnvironment.RequestTemplate(String UnitName, String CompName, TStream Stream, TStrings Dependencies) {
            RequestTemplate(UnitName, CompName, Stream, Dependencies);
        }
        
        protected internal void ItemDeleted([In()] IDesigner ADesigner, MarshalByRefObject AItem) {
        }
        
        void IDesignEnvironment.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem) {
            ItemDeleted(ADesigner, AItem);
        }
        
        #endregion
        #region Constructors and Destructors
        
        /// <summary>
        /// The host reference is stored before the Application callbacks are hooked, because those
        /// callbacks read it. Assigning the two Application events replaces any handlers already
        /// set there, and since Application is shared, the most recently constructed instance
        /// supplies the handles.
        /// </summary>
        public TDesignEnvironment([In()] IInteropDesignEnvironment AInteropDesignEnvironment) {
            this.interopEnvironment = AInteropDesignEnvironment;
            Elrevia.Vcl.Forms.Unit.Application.OnGetMainFormHandle = GetMainFormHandle;
            Elrevia.Vcl.Forms.Unit.Application.OnGetActiveFormHandle = GetActiveFormHandle;
        }
        
        /// <summary>
        /// Releases the object through TObjectHelper in the Delphi TObject style; forwarded calls
        /// on this object after Free are not expected.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        #endregion
        
        /// <summary>
        /// This member and the ones after it supply TObject-style reflection and messaging by
        /// delegating to TObjectHelper. The static forms take the nested hx type as Self, while the
        /// instance forms pass this.
        /// </summary>
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        public static String ClassName(TDesignEnvironment.hx Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        public static bool ClassNameIs(TDesignEnvironment.hx Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TDesignEnvironment.hx Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        public static Type ClassInfo(TDesignEnvironment.hx Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(TDesignEnvironment.hx Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static System.Reflection.MemberInfo MethodAddress(TDesignEnvironment.hx Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static String MethodName(TDesignEnvironment.hx Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the Unit class's static constructor to run before any member of this class is
        /// used, so unit-level state such as the ComponentPaletteManager read by GetPaletteItem has
        /// been initialized.
        /// </summary>
        static TDesignEnvironment() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    
    internal partial class TInteropDependencies : IInteropDependencies {
        
        /// <summary>
        /// Holds the caller's list by reference with no copy, so the host sees any changes made to
        /// the list after this wrapper is created.
        /// </summary>
        internal TStrings dependencies;
        
        #region IInteropDependencies Members
        
        /// <summary>
        /// Backs the Count property the host reads before indexing; valid indexes run from 0 to
        /// Count - 1.
        /// </summary>
        protected internal int GetCount() {
            return this.dependencies.Count;
        }
        
        int IInteropDependencies.Count {
            get { return GetCount(); }
        }
        
        /// <summary>
        /// Reads the string at Index straight from the wrapped list; range checking is left to
        /// TStrings.
        /// </summary>
        protected internal string GetDependency(int Index) {
            return this.dependencies.get_Strings(Index);
        }
        
        string IInteropDependencies.this[int Index] {
            get { return GetDependency(Index); }
        }
        
        #endregion
        #region Constructors and Destructors
        
        /// <summary>
        /// Stores the list as given; a null list is accepted here and fails only when Count or the
        /// indexer is first used.
        /// </summary>
        public TInteropDependencies(TStrings ADependencies) {
            this.dependencies = ADependencies;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        #endregion
        
        /// <summary>
        /// Delphi TObject-style members, forwarded to TObjectHelper in the same way as in
        /// TDesignEnvironment, with the nested hy type as the static Self parameter.
        /// </summary>
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        public static String ClassName(TInteropDependencies.hy Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        public static bool ClassNameIs(TInteropDependencies.hy Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TInteropDependencies.hy Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        public static Type ClassInfo(TInteropDependencies.hy Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(TInteropDependencies.hy Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static System.Reflection.MemberInfo MethodAddress(TInteropDependencies.hy Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static String MethodName(TInteropDependencies.hy Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the Unit class's static constructor before this type is first used, matching the
        /// ordering guarantee in TDesignEnvironment.
        /// </summary>
        static TInteropDependencies() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}

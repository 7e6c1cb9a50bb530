/*
 * Adapts a native VCL component designer (IComponentDesigner) to the COM-visible interop
 * interfaces. Nearly every explicit interface member forwards to a protected internal method that
 * calls FComponentDesigner and wraps results in interop types such as Unit.InteropRoot,
 * TInteropFile or TInteropProperty. Initialize must run first: it sets up the global designer
 * list, creates the native designer, registers for design notifications and hooks the VCL
 * Application into the host once IDE services exist. Callback-style enumerations hand the caller's
 * callback over through FGetStrProc, FGetPropProc or FPropertyList, each set only for the length
 * of one call. Dispose reverses the registration and unhooks the idle handler.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.IStreams;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
    namespace Interop
    {
        [Guid("F41D3E54-B94D-495C-AD13-4DC2B5852414")]
        [ComVisible(true)]
        public partial class TInteropComponentDesigner : IInteropComponentDesigner, IGetComponentDesigner, IDesignNotification, IInteropEditHandler, IDisposable
        {
            /// <summary>
            /// These static members and the next few instance members pass the class reference or
            /// this straight to TObjectHelper, so their behaviour comes entirely from that helper.
            /// </summary>
            public static string ClassName(ClassReference Self)
            {
                return TObjectHelper.ClassName(Self);
            }
            
            public static bool ClassNameIs(ClassReference Self, [In] string Name)
            {
                return TObjectHelper.ClassNameIs(Self, Name);
            }
            
            [return: TAliasType(typeof(TClass))]
            public static ClassReference ClassParent(ClassReference Self)
            {
                return TObjectHelper.ClassParent(Self);
            }
            
            public static Type ClassInfo(ClassReference Self)
            {
                return TObjectHelper.ClassInfo(Self);
            }
            
            public static bool InheritsFrom(ClassReference Self, ClassReference AClass)
            {
                return TObjectHelper.InheritsFrom(Self, AClass);
            }
            
            public static System.Reflection.MemberInfo MethodAddress(ClassReference Self, [In] string AName)
            {
                return TObjectHelper.MethodAddress(Self, AName);
            }
            
            public static string MethodName(ClassReference Self, System.Reflection.MemberInfo ACode)
            {
                return TObjectHelper.MethodName(Self, ACode);
            }
            
            /// <summary>
            /// Looks up the named field on this instance through TObjectHelper; the return value is
            /// whatever the helper yields.
            /// </summary>
            public object FieldAddress([In] string AName)
            {
                return TObjectHelper.FieldAddress(this, AName);
            }
            
            /// <summary>
            /// Message is passed by ref, so TObjectHelper.Dispatch can replace it and the caller
            /// sees the new value.
            /// </summary>
            public void Dispatch(ref object Message)
            {
                TObjectHelper.Dispatch(this, ref Message);
            }
            
            /// <summary>
            /// The native designer that all forwarding members call. It is null until Initialize
            /// creates it and is null again after Dispose, so any forwarding call outside that
            /// window throws NullReferenceException.
            /// </summary>
            internal IComponentDesigner FComponentDesigner;
            
            /// <summary>
            /// Subscribed to the host's Idle event in HookApplication and removed again in Dispose.
            /// It lets the VCL Application run its idle processing whenever the host application
            /// goes idle.
            /// </summary>
            internal void ApplicationIdle(object Sender, EventArgs E)
            {
                Elrevia.Vcl.Forms.Unit.Application.DoApplicationIdle();
            }
            
            /// <summary>
            /// Needs the IOTAService service to be present; with the as-cast, a missing service
            /// makes the ParentHandle access throw. The parent window handle is narrowed to a uint
            /// through ToInt64 before it becomes Application.Handle.
            /// </summary>
            internal void HookApplication()
            {
                Elrevia.Vcl.Forms.Unit.Application.Handle = (uint) (ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService).ParentHandle.ToInt64();
                Elrevia.Vcl.Forms.Unit.Application.ActionUpdateDelay = 350;
                // A new delegate is created here, but the matching -= in Dispose still removes it,
                // because delegate equality compares target and method.
                InteropHostApplication.HostApplication.Idle += new EventHandler(ApplicationIdle);
            }
            
            /// <summary>
            /// The caller's string callback, set only while GetClassUnits or GetRootNames is
            /// running. It is cleared in their finally blocks.
            /// </summary>
            internal IInteropGetStr FGetStrProc;
            
            /// <summary>
            /// Passed to the native designer as a TGetStrProc. Each string is forwarded to the
            /// caller's callback, and strings arriving while no callback is set are dropped.
            /// </summary>
            internal void GetStrProc([In] string S)
            {
                if (FGetStrProc != null)
                    FGetStrProc.GetStrProc(S);
            }
            
            /// <summary>
            /// The caller's property callback, set only while one of the callback overloads of
            /// GetProperties is running.
            /// </summary>
            internal IInteropGetProp FGetPropProc;
            
            /// <summary>
            /// The TGetPropProc handed to the native designer. It wraps each native property before
            /// forwarding it, and does nothing when no callback is set.
            /// </summary>
            internal void GetPropProc([In] IProperty Prop)
            {
                if (FGetPropProc != null)
                {
                    // A property that supports IShowReferenceProperty is wrapped as
                    // TInteropReferenceProperty and any other as TInteropProperty, so the interop
                    // side can tell reference properties apart.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Prop, typeof(IShowReferenceProperty).TypeHandle))
                        FGetPropProc.GetPropProc(new TInteropReferenceProperty(Prop) as IInteropProperty);
                    else
                        FGetPropProc.GetPropProc(new TInteropProperty(Prop) as IInteropProperty);
                }
            }
            
            /// <summary>
            /// Collects wrapped properties during the array-returning GetProperties overloads. It
            /// is null at all other times, so AddPropProc ignores calls that come outside them.
            /// </summary>
            internal IInterfaceList FPropertyList;
            
            /// <summary>
            /// Uses the same wrapping choice as GetPropProc, but appends to FPropertyList instead
            /// of calling back, so the properties can later be returned as one array.
            /// </summary>
            internal void AddPropProc([In] IProperty Prop)
            {
                if (FPropertyList != null)
                {
                    if (Elrevia.Vcl.Units.SysUtils.Supports(Prop, typeof(IShowReferenceProperty).TypeHandle))
                        FPropertyList.Add(new TInteropReferenceProperty(Prop));
                    else
                        FPropertyList.Add(new TInteropProperty(Prop));
                }
            }
            
            /// <summary>
            /// A one-shot handler that Initialize subscribes when IDE services did not yet exist.
            /// </summary>
            internal void ServicesCreated(object Sender, EventArgs E)
            {
                // Unsubscribes first, so a later ServicesCreated event does not hook the
                // application again.
                ElreviaIDE.ServicesCreated -= new EventHandler(ServicesCreated);
                // After that it does the same two steps Initialize performs when services are
                // already available.
                HookApplication();
                Elrevia.Vcl.Forms.Unit.Application.OnHelp = new Elrevia.Vcl.Forms.THelpEvent(ApplicationHelp);
            }
            
            /// <summary>
            /// Cached help service. It is looked up lazily in ApplicationHelp and kept once it is
            /// found.
            /// </summary>
            internal IInteropHandleHelp FHandleHelp;
            
            /// <summary>
            /// Installed as Application.OnHelp. If the service lookup fails, the field stays null
            /// and the lookup is repeated on the next help request.
            /// </summary>
            internal bool ApplicationHelp(ushort Command, int Data, ref bool CallHelp)
            {
                if (FHandleHelp == null)
                    FHandleHelp = ElreviaIDE.GetService(typeof(IInteropHandleHelp)) as IInteropHandleHelp;
                if (FHandleHelp != null)
                    FHandleHelp.HandleHelp(Command, Data);
                // CallHelp is set to false and true is returned even when no help service exists,
                // so the VCL never falls back to its own help handling.
                CallHelp = false;
                return true;
            }
            
            /// <summary>
            /// Guards Dispose so its unregistration steps run only once.
            /// </summary>
            protected internal bool Disposed_;
            
            /// <summary>
            /// A notification is forwarded only when the designer supports IRoot; other designers
            /// are ignored silently. The deleted item is wrapped in TInteropDesignObject and the
            /// root is converted with Unit.InteropRoot.
            /// </summary>
            protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem)
            {
                object Root;
                if (Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IRoot).TypeHandle, out Root))
                    Unit.InteropEnvironment().ItemDeleted(Unit.InteropRoot(Root as IRoot), new TInteropDesignObject(AItem) as IInteropDesignObject);
            }
            
            void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem)
            {
                this.ItemDeleted(ADesigner, AItem);
            }
            
            /// <summary>
            /// Intentionally empty: insertions are not forwarded to the interop environment, unlike
            /// deletions and modifications.
            /// </summary>
            protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem)
            {
            }
            
            void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem)
            {
                this.ItemInserted(ADesigner, AItem);
            }
            
            /// <summary>
            /// Uses the same IRoot filter as ItemDeleted and reports the modification for the
            /// designer's root only.
            /// </summary>
            protected internal void ItemsModified([In] IDesigner ADesigner)
            {
                object Root;
                if (Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IRoot).TypeHandle, out Root))
                    Unit.InteropEnvironment().ItemsModified(Unit.InteropRoot(Root as IRoot));
            }
            
            void IDesignNotification.ItemsModified(IDesigner ADesigner)
            {
                this.ItemsModified(ADesigner);
            }
            
            /// <summary>
            /// The native selection list is wrapped in TInteropDesignerSelections, so the
            /// environment receives an interop view of the same selection.
            /// </summary>
            protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
            {
                object Root;
                if (Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IRoot).TypeHandle, out Root))
                    Unit.InteropEnvironment().SelectionChanged(Unit.InteropRoot(Root as IRoot), new TInteropDesignerSelections(ASelection) as IInteropDesignerSelections);
            }
            
            void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
            {
                this.SelectionChanged(ADesigner, ASelection);
            }
            
            /// <summary>
            /// AResurrecting is passed through unchanged, together with the converted root.
            /// </summary>
            protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
            {
                object Root;
                if (Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IRoot).TypeHandle, out Root))
                    Unit.InteropEnvironment().DesignerOpened(Unit.InteropRoot(Root as IRoot), AResurrecting);
            }
            
            void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting)
            {
                this.DesignerOpened(ADesigner, AResurrecting);
            }
            
            /// <summary>
            /// AGoingDormant is passed through unchanged, so the environment can tell a dormant
            /// close from a full close.
            /// </summary>
            protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
            {
                object Root;
                if (Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IRoot).TypeHandle, out Root))
                    Unit.InteropEnvironment().DesignerClosed(Unit.InteropRoot(Root as IRoot), AGoingDormant);
            }
            
            void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
            {
                this.DesignerClosed(ADesigner, AGoingDormant);
            }
            
            /// <summary>
            /// Returns the wrapped native designer through IGetComponentDesigner, so code that
            /// holds only the interop object can reach the native one.
            /// </summary>
            protected internal IComponentDesigner GetComponentDesigner()
            {
                return FComponentDesigner;
            }
            
            IComponentDesigner IGetComponentDesigner.ComponentDesigner
            {
                get { return this.GetComponentDesigner(); }
            }
            
            /// <summary>
            /// The native designer writes the selection into a temporary memory stream and fills
            /// Strings. That data is then copied into the caller's COM stream through a
            /// TComIStreamAdapter, and Strings is copied into the returned array. The try/finally
            /// blocks free, in this order, the temp stream, the adapter and the string list, even
            /// if the designer throws. If the designer adds two strings, the result has length 2 in
            /// the same order.
            /// </summary>
            protected internal string[] CopySelectionToStream([In] System.Runtime.InteropServices.UCOMIStream S)
            {
                TStrings Strings = new TStringList();
                string[] Result;
                try
                {
                    TStream Stream = new TComIStreamAdapter(S);
                    try
                    {
                        TMemoryStream TempStream;
                        TempStream = new TMemoryStream();
                        try
                        {
                            FComponentDesigner.CopySelectionToStream(TempStream, Strings);
                            // Rewinds the freshly written temp stream before copying it; a count
                            // of 0 makes TStream.CopyFrom copy the whole source stream.
                            TempStream.Position = 0;
                            Stream.CopyFrom(TempStream, 0);
                            // Rewinds the COM stream so that the caller reads the copied data from
                            // the start.
                            Stream.Position = 0;
                        }
                        finally
                        {
                            TempStream.Free();
                        }
                    }
                    finally
                    {
                        Stream.Free();
                    }
                    // The strings are copied out before the finally block frees the list, because
                    // the list cannot be used afterwards.
                    Result = new string[Strings.Count];
                    for (int I = 0; I < Result.Length; I++)
                        Result[I] = Strings.get_Strings(I);
                }
                finally
                {
                    Strings.Free();
                }
                return Result;
            }
            
            string[] IInteropComponentDesigner.CopySelectionToStream(System.Runtime.InteropServices.UCOMIStream S)
            {
                return this.CopySelectionToStream(S);
            }
            
            /// <summary>
            /// The interop module is wrapped in TDesignerModule for the native call, and the native
            /// root is converted back with Unit.InteropRoot. CreateFromStream and CreateNewRoot
            /// below follow the same pattern.
            /// </summary>
            protected internal IInteropRoot CreateRoot([In] IInteropDesignerModule AModule, [In] string AFileName, bool Existing, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
            {
                return Unit.InteropRoot(FComponentDesigner.CreateRoot(new TDesignerModule(AModule) as IDesignerModule, AFileName, Existing, ARootName, AAncestor, AFileSystem));
            }
            
            IInteropRoot IInteropComponentDesigner.CreateRoot(IInteropDesignerModule AModule, string AFileName, bool Existing, string ARootName, string AAncestor, string AFileSystem)
            {
                return this.CreateRoot(AModule, AFileName, Existing, ARootName, AAncestor, AFileSystem);
            }
            
            /// <summary>
            /// The dated stream goes to the native designer as it is; only the module and the
            /// result are converted.
            /// </summary>
            protected internal IInteropRoot CreateFromStream([In] IInteropDesignerModule AModule, [In] string AFileName, [In] string AFileSystem, [In] IDatedStream Stream)
            {
                return Unit.InteropRoot(FComponentDesigner.CreateFromStream(new TDesignerModule(AModule) as IDesignerModule, AFileName, AFileSystem, Stream));
            }
            
            IInteropRoot IInteropComponentDesigner.CreateFromStream(IInteropDesignerModule AModule, string AFileName, string AFileSystem, IDatedStream Stream)
            {
                return this.CreateFromStream(AModule, AFileName, AFileSystem, Stream);
            }
            
            protected internal IInteropRoot CreateNewRoot([In] IInteropDesignerModule AModule, [In] string AFileName, [In] IInteropFormCreator Creator)
            {
                return Unit.InteropRoot(FComponentDesigner.CreateNewRoot(new TDesignerModule(AModule) as IDesignerModule, AFileName, Creator));
            }
            
            IInteropRoot IInteropComponentDesigner.CreateNewRoot(IInteropDesignerModule AModule, string AFileName, IInteropFormCreator Creator)
            {
                return this.CreateNewRoot(AModule, AFileName, Creator);
            }
            
            /// <summary>
            /// Pure pass-through of the native designer's active state.
            /// </summary>
            protected internal bool Active()
            {
                return FComponentDesigner.Active();
            }
            
            bool IInteropComponentDesigner.Active()
            {
                return this.Active();
            }
            
            protected internal void DesignerOptionsChanged()
            {
                FComponentDesigner.DesignerOptionsChanged();
            }
            
            void IInteropComponentDesigner.DesignerOptionsChanged()
            {
                this.DesignerOptionsChanged();
            }
            
            /// <summary>
            /// The action is converted by a numeric cast, so it relies on TInteropEditAction and
            /// TEditAction having matching values.
            /// </summary>
            protected internal bool EditAction(TInteropEditAction Action)
            {
                return FComponentDesigner.EditAction((TEditAction) Action);
            }
            
            bool IInteropEditHandler.EditAction(TInteropEditAction Action)
            {
                return this.EditAction(Action);
            }
            
            /// <summary>
            /// A missing file stays null instead of being wrapped, so callers can test the result
            /// for null.
            /// </summary>
            protected internal IInteropFile FindFile([In] string FileName)
            {
                Elrevia.Vcl.Design.ComponentDesigner.IFile Result = FComponentDesigner.FindFile(FileName);
                if (Result != null)
                    return new TInteropFile(Result) as IInteropFile;
                else
                    return null;
            }
            
            IInteropFile IInteropComponentDesigner.FindFile(string FileName)
            {
                return this.FindFile(FileName);
            }
            
            /// <summary>
            /// The name goes through to the native lookup; the result is converted with
            /// Unit.InteropRoot.
            /// </summary>
            protected internal IInteropRoot FindRoot([In] string RootName)
            {
                return Unit.InteropRoot(FComponentDesigner.FindRoot(RootName));
            }
            
            IInteropRoot IInteropComponentDesigner.FindRoot(string RootName)
            {
                return this.FindRoot(RootName);
            }
            
            protected internal IInteropRoot GetActiveRoot()
            {
                return Unit.InteropRoot(FComponentDesigner.GetActiveRoot());
            }
            
            IInteropRoot IInteropComponentDesigner.GetActiveRoot()
            {
                return this.GetActiveRoot();
            }
            
            /// <summary>
            /// Stores the caller's callback, then lets the native designer report unit names
            /// through GetStrProc. The finally block clears the field even if the designer throws,
            /// so a stale callback is never called later.
            /// </summary>
            protected internal void GetClassUnits([In] string ClassName, [In] IInteropGetStr Proc)
            {
                FGetStrProc = Proc;
                try
                {
                    FComponentDesigner.GetClassUnits(ClassName, new TGetStrProc(GetStrProc));
                }
                finally
                {
                    FGetStrProc = null;
                }
            }
            
            void IInteropComponentDesigner.GetClassUnits(string ClassName, IInteropGetStr Proc)
            {
                this.GetClassUnits(ClassName, Proc);
            }
            
            /// <summary>
            /// Copies the native edit-state flags bit by bit for bits 0 to 10 into the interop flag
            /// set. For example, if B is 0x0005 (bits 0 and 2), the result is also 0x0005. A native
            /// bit 11 (0x0800) lies outside the loop and is not copied.
            /// </summary>
            protected internal TInteropEditState GetEditState()
            {
                TEditState B;
                TInteropEditState Result = TInteropEditState.iesNone;
                B = FComponentDesigner.GetEditState();
                for (int Edit = 0; Edit < 11; Edit++)
                {
                    if (((ushort) B & 1 << Edit) != 0)
                        Result = (TInteropEditState) (ushort) ((ushort) Result | 1 << Edit);
                }
                return Result;
            }
            
            TInteropEditState IInteropEditHandler.GetEditState()
            {
                return this.GetEditState();
            }
            
            /// <summary>
            /// Passes through the type name of the first selected item as the native designer
            /// reports it.
            /// </summary>
            protected internal string GetFirstSelectionType()
            {
                return FComponentDesigner.GetFirstSelectionType();
            }
            
            string IInteropComponentDesigner.GetFirstSelectionType()
            {
                return this.GetFirstSelectionType();
            }
            
            protected internal string GetFirstSelectionUnit()
            {
                return FComponentDesigner.GetFirstSelectionUnit();
            }
            
            string IInteropComponentDesigner.GetFirstSelectionUnit()
            {
                return this.GetFirstSelectionUnit();
            }
            
            /// <summary>
            /// Follows the same set, call and clear pattern as GetClassUnits, with the root names
            /// delivered one by one through GetStrProc.
            /// </summary>
            protected internal void GetRootNames([In] IInteropGetStr Proc)
            {
                FGetStrProc = Proc;
                try
                {
                    FComponentDesigner.GetRootNames(new TGetStrProc(GetStrProc));
                }
                finally
                {
                    FGetStrProc = null;
                }
            }
            
            void IInteropComponentDesigner.GetRootNames(IInteropGetStr Proc)
            {
                this.GetRootNames(Proc);
            }
            
            /// <summary>
            /// Streams the current selection's properties to the caller one at a time through
            /// GetPropProc, each one wrapped by reference capability.
            /// </summary>
            protected internal void GetProperties([In] IInteropGetProp Proc)
            {
                FGetPropProc = Proc;
                try
                {
                    FComponentDesigner.GetProperties(new TGetPropProc(GetPropProc));
                }
                finally
                {
                    FGetPropProc = null;
                }
            }
            
            void IInteropComponentDesigner.GetProperties(IInteropGetProp Proc)
            {
                this.GetProperties(Proc);
            }
            
            /// <summary>
            /// The interop selection and root are converted back to native objects with
            /// Unit.NativeSelections and Unit.NativeRoot before the call, so the properties come
            /// from that selection and not the current one.
            /// </summary>
            protected internal void GetProperties([In] IInteropDesignerSelections ASelection, [In] IInteropRoot ADesigner, [In] IInteropGetProp Proc)
            {
                FGetPropProc = Proc;
                try
                {
                    FComponentDesigner.GetProperties(Unit.NativeSelections(ASelection), Unit.NativeRoot(ADesigner) as IDesigner, new TGetPropProc(GetPropProc));
                }
                finally
                {
                    FGetPropProc = null;
                }
            }
            
            void IInteropComponentDesigner.GetProperties(IInteropDesignerSelections ASelection, IInteropRoot ADesigner, IInteropGetProp Proc)
            {
                this.GetProperties(ASelection, ADesigner, Proc);
            }
            
            /// <summary>
            /// Gathers every property through AddPropProc into a fresh list and then copies the
            /// list into an array. An empty result gives an empty array. If the native call throws,
            /// the list is still cleared and set to null, and the exception propagates.
            /// </summary>
            protected internal IInteropProperty[] GetProperties()
            {
                FPropertyList = new TInterfaceList() as IInterfaceList;
                IInteropProperty[] Result;
                try
                {
                    FComponentDesigner.GetProperties(new TGetPropProc(AddPropProc));
                    // The array is sized from the list only after the native call has finished, so
                    // every collected property fits.
                    Result = new IInteropProperty[FPropertyList.GetCount()];
                    for (int I = 0; I < Result.Length; I++)
                        Result[I] = FPropertyList.Get(I) as IInteropProperty;
                }
                finally
                {
                    FPropertyList.Clear();
                    FPropertyList = null;
                }
                return Result;
            }
            
            IInteropProperty[] IInteropComponentDesigner.GetProperties()
            {
                return this.GetProperties();
            }
            
            /// <summary>
            /// The same collect-then-copy approach as the parameterless array overload, but for the
            /// given selection and root converted to native form.
            /// </summary>
            protected internal IInteropProperty[] GetProperties([In] IInteropDesignerSelections ASelection, [In] IInteropRoot ADesigner)
            {
                FPropertyList = new TInterfaceList() as IInterfaceList;
                IInteropProperty[] Result;
                try
                {
                    FComponentDesigner.GetProperties(Unit.NativeSelections(ASelection), Unit.NativeRoot(ADesigner) as IDesigner, new TGetPropProc(AddPropProc));
                    Result = new IInteropProperty[FPropertyList.GetCount()];
                    for (int I = 0; I < Result.Length; I++)
                        Result[I] = FPropertyList.Get(I) as IInteropProperty;
                }
                finally
                {
                    FPropertyList.Clear();
                    FPropertyList = null;
                }
                return Result;
            }
            
            IInteropProperty[] IInteropComponentDesigner.GetProperties(IInteropDesignerSelections ASelection, IInteropRoot ADesigner)
            {
                return this.GetProperties(ASelection, ADesigner);
            }
            
            /// <summary>
            /// Passes through the native designer's name for the current selection.
            /// </summary>
            protected internal string GetSelectionName()
            {
                return FComponentDesigner.GetSelectionName();
            }
            
            string IInteropComponentDesigner.GetSelectionName()
            {
                return this.GetSelectionName();
            }
            
            protected internal string GetSelectionType()
            {
                return FComponentDesigner.GetSelectionType();
            }
            
            string IInteropComponentDesigner.GetSelectionType()
            {
                return this.GetSelectionType();
            }
            
            /// <summary>
            /// HideWindows and ShowWindows below are plain pass-throughs to the native designer's
            /// window visibility.
            /// </summary>
            protected internal void HideWindows()
            {
                FComponentDesigner.HideWindows();
            }
            
            void IInteropComponentDesigner.HideWindows()
            {
                this.HideWindows();
            }
            
            protected internal void ShowWindows()
            {
                FComponentDesigner.ShowWindows();
            }
            
            void IInteropComponentDesigner.ShowWindows()
            {
                this.ShowWindows();
            }
            
            /// <summary>
            /// Passes the window to reactivate after a modal edit straight to the native designer.
            /// </summary>
            protected internal void ModalEditDone([In] IActivatable ReturnWindow)
            {
                FComponentDesigner.ModalEditDone(ReturnWindow);
            }
            
            void IInteropComponentDesigner.ModalEditDone(IActivatable ReturnWindow)
            {
                this.ModalEditDone(ReturnWindow);
            }
            
            /// <summary>
            /// The native root opened for the class name is converted with Unit.InteropRoot.
            /// </summary>
            protected internal IInteropRoot OpenRootClass([In] string ClassName)
            {
                return Unit.InteropRoot(FComponentDesigner.OpenRootClass(ClassName));
            }
            
            IInteropRoot IInteropComponentDesigner.OpenRootClass(string ClassName)
            {
                return this.OpenRootClass(ClassName);
            }
            
            /// <summary>
            /// Passes through to the native designer to cancel any active modes.
            /// </summary>
            protected internal void CancelModes()
            {
                FComponentDesigner.CancelModes();
            }
            
            void IInteropComponentDesigner.CancelModes()
            {
                this.CancelModes();
            }
            
            /// <summary>
            /// Get and set go straight to the native ControlsLocked property; nothing is cached
            /// here.
            /// </summary>
            protected internal bool GetControlsLocked()
            {
                return FComponentDesigner.ControlsLocked;
            }
            
            bool IInteropComponentDesigner.ControlsLocked
            {
                get { return this.GetControlsLocked(); }
                set { this.SetControlsLocked(value); }
            }
            
            protected internal void SetControlsLocked(bool Value)
            {
                FComponentDesigner.ControlsLocked = Value;
            }
            
            
            /// <summary>
            /// Index goes unchanged to the native designer's indexer. Pair it with GetRootsCount
            /// when enumerating roots.
            /// </summary>
            protected internal IInteropRoot GetRoots(int Index)
            {
                return Unit.InteropRoot(FComponentDesigner[Index]);
            }
            
            IInteropRoot IInteropComponentDesigner.this[int Index]
            {
                get { return this.GetRoots(Index); }
            }
            
            protected internal int GetRootsCount()
            {
                return FComponentDesigner.GetRootsCount();
            }
            
            int IInteropComponentDesigner.GetRootsCount()
            {
                return this.GetRootsCount();
            }
            
            /// <summary>
            /// The class name goes unchanged to the native nesting check.
            /// </summary>
            protected internal bool IsNestable([In] string ClassName)
            {
                return FComponentDesigner.IsNestable(ClassName);
            }
            
            bool IInteropComponentDesigner.IsNestable(string ClassName)
            {
                return this.IsNestable(ClassName);
            }
            
            /// <summary>
            /// Passes through the native designer's extension string.
            /// </summary>
            protected internal string GetExtension()
            {
                return FComponentDesigner.GetExtension();
            }
            
            string IInteropComponentDesigner.GetExtension()
            {
                return this.GetExtension();
            }
            
            /// <summary>
            /// ReferenceExpandable and ShowReadOnlyProps read and write globals in DesignIntf.Unit,
            /// so a change through one instance affects every designer in the process.
            /// </summary>
            protected internal bool GetReferenceExpandable()
            {
                return Elrevia.Vcl.Design.DesignIntf.Unit.GReferenceExpandable;
            }
            
            bool IInteropComponentDesigner.ReferenceExpandable
            {
                get { return this.GetReferenceExpandable(); }
                set { this.SetReferenceExpandable(value); }
            }
            
            protected internal void SetReferenceExpandable(bool Value)
            {
                Elrevia.Vcl.Design.DesignIntf.Unit.GReferenceExpandable = Value;
            }
            
            
            protected internal bool GetShowReadOnlyProps()
            {
                return Elrevia.Vcl.Design.DesignIntf.Unit.GShowReadOnlyProps;
            }
            
            bool IInteropComponentDesigner.ShowReadOnlyProps
            {
                get { return this.GetShowReadOnlyProps(); }
                set { this.SetShowReadOnlyProps(value); }
            }
            
            protected internal void SetShowReadOnlyProps(bool Value)
            {
                Elrevia.Vcl.Design.DesignIntf.Unit.GShowReadOnlyProps = Value;
            }
            
            
            /// <summary>
            /// On the first call in a process it installs the global designer list, but only if the
            /// environment supports IInteropComponentDesigners. The AddDesigner call below needs
            /// that list, so the first environment must support it.
            /// </summary>
            protected internal void Initialize([In] IInteropDesignEnvironment ADesignEnvironment)
            {
                if (Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers() == null)
                {
                    object Designers;
                    if (Elrevia.Vcl.Units.SysUtils.Supports(ADesignEnvironment, typeof(IInteropComponentDesigners).TypeHandle, out Designers))
                        Elrevia.Vcl.Design.ComponentDesigner.Unit.SetInternalComponentDesigners(new TInteropInternalComponentDesigners(Designers as IInteropComponentDesigners) as IInternalComponentDesigners);
                }
                // Creating the designer is guarded, so a repeated Initialize does not make a
                // second native designer or register for notifications twice. The native designer
                // gets a back-reference to this object through IInteropDesignerHolder before it
                // joins the global list.
                if (FComponentDesigner == null)
                {
                    FComponentDesigner = Elrevia.Vcl.Design.VclFormDesigner.Unit.CreateDesigner(Unit.NativeEnvironment(ADesignEnvironment));
                    (FComponentDesigner as IInteropDesignerHolder).InteropDesigner = this;
                    (Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers() as IInternalComponentDesigners).AddDesigner(FComponentDesigner as IInternalComponentDesigner);
                    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotification(this);
                    Elrevia.Vcl.Design.VclFormContainer.Unit.IDERegister();
                }
                // Runs on every Initialize call, outside the guard above.
                Elrevia.Vcl.Design.VclFormDesigner.Unit.IDERegister();
                // When IDE services already exist the application is hooked at once; otherwise the
                // hook is deferred to ServicesCreated.
                if (ElreviaIDE.Services != null)
                {
                    HookApplication();
                    Elrevia.Vcl.Forms.Unit.Application.OnHelp = new Elrevia.Vcl.Forms.THelpEvent(ApplicationHelp);
                }
                else
                    ElreviaIDE.ServicesCreated += new EventHandler(ServicesCreated);
            }
            
            void IInteropComponentDesigner.Initialize(IInteropDesignEnvironment ADesignEnvironment)
            {
                this.Initialize(ADesignEnvironment);
            }
            
            /// <summary>
            /// Removes the native designer from the global list, releases the reference, stops
            /// design notifications and detaches the idle handler. Disposed_ makes any repeated
            /// call a no-op.
            /// </summary>
            public virtual void Dispose()
            {
                if (!Disposed_)
                {
                    (Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers() as IInternalComponentDesigners).RemoveDesigner(FComponentDesigner as IInternalComponentDesigner);
                    FComponentDesigner = null;
                    Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotification(this);
                    InteropHostApplication.HostApplication.Idle -= new EventHandler(ApplicationIdle);
                    Disposed_ = true;
                }
            }
            
            /// <summary>
            /// Free goes through TObjectHelper.Free rather than calling Dispose directly.
            /// </summary>
            public void Free()
            {
                TObjectHelper.Free(this);
            }
            
            [return: TAliasType(typeof(TClass))]
            public ClassReference ClassType()
            {
                return TObjectHelper.ClassType(this);
            }
            
            /// <summary>
            /// Forces the static constructor of Unit to run before any member of this class is
            /// used, so the Unit helpers that convert between native and interop objects have their
            /// static state ready.
            /// </summary>
            static TInteropComponentDesigner()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
            }
        }
    }
    
}

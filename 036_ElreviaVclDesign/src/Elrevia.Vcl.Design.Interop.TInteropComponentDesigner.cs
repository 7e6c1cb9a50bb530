/*
 * Adapts a VCL component designer to the interop interfaces the studio host calls. Initialize must
 * run first: it creates the wrapped designer and registers it, subscribes to design notifications
 * and hooks VCL Application setup, deferring that setup until IDE services exist if needed. Almost
 * every interop member then forwards to componentDesigner and converts results with Units.Interop
 * helpers or adapter classes. Enumerations store the caller's callback, or a collecting list, in a
 * field for the length of one call, and private forwarders pass each item on. Dispose removes the
 * host event handlers, the designer registration and the notification registration.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.Units;
namespace Elrevia.Vcl.Design {
	[ComVisible(true)]
	[Guid("D3FDDAAA-52EB-4B03-99C1-AFBBCE6879CC")]
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public partial class TInteropComponentDesigner : IDisposable, IInteropComponentDesigner, IInteropEditHandler, IGetComponentDesigner, IDesignNotification {
		#region Fields
		/// <summary>
		/// Created in Initialize only while null and set to null in Dispose; the forwarding members
		/// dereference it directly, so they need Initialize to have run first.
		/// </summary>
		internal IComponentDesigner componentDesigner;
		/// <summary>
		/// Set only while GetClassUnits or GetRootNames is running; PassString forwards to it and
		/// does nothing while it is null.
		/// </summary>
		internal Elrevia.Studio.Interop.IInteropGetStr stringGetter;
		/// <summary>
		/// Set only while a callback-based GetProperties overload is running; PassPropertyToGetter
		/// reads it.
		/// </summary>
		internal Elrevia.Studio.Interop.IInteropGetProp propertyGetter;
		/// <summary>
		/// Exists only during an array-returning GetProperties call; AddPropertyToList adds to it
		/// and does nothing while it is null.
		/// </summary>
		internal IInterfaceList propertyList;
		/// <summary>
		/// Resolved on first help request and cached; while the lookup returns null it is retried
		/// on each request.
		/// </summary>
		internal IInteropHandleHelp helpHandler;
		/// <summary>
		/// Exclusive upper bit position copied by GetEditState: bits at position 11 and above are
		/// never passed on.
		/// </summary>
		private const int EditStateCount = 11;
		#endregion

		#region Methods
		/// <summary>
		/// Subscribed to the host's Idle event in InitializeApplication, so VCL idle processing
		/// runs on the host's idle cycle.
		/// </summary>
		internal void HandleApplicationIdle(object sender, System.EventArgs e) {
			Forms.Application.DoApplicationIdle();
		}

		/// <summary>
		/// Needs IDE services to exist, because it reads the parent window handle from IOTAService.
		/// Each call adds one subscription to each host event, and Dispose removes one of each.
		/// </summary>
		internal void InitializeApplication() {
			Forms.Application.Handle = ((IOTAService) ElreviaIDE.GetService(typeof(IOTAService))).ParentHandle;
			Forms.Application.ActionUpdateDelay = 350;
			InteropHostApplication.HostApplication.HandleIsVCLControl += new IsVCLControlHandler(ResolveVclControl);
			InteropHostApplication.HostApplication.Idle += new System.EventHandler(HandleApplicationIdle);
		}

		/// <summary>
		/// Given to the designer as the per-item callback of a string enumeration; it relays each
		/// string to the caller's stringGetter.
		/// </summary>
		internal void PassString([In] string value) {
			if(stringGetter != null) {
				stringGetter.GetStrProc(value);
			}
		}

		/// <summary>
		/// Wraps each property before handing it on: properties that also implement
		/// IShowReferenceProperty get the reference wrapper so that interface is kept on the
		/// interop side.
		/// </summary>
		internal void PassPropertyToGetter([In] IProperty property) {
			if(propertyGetter != null) {
				IProperty current = property;
				if(current is IShowReferenceProperty) {
					propertyGetter.GetPropProc(new TInteropReferenceProperty(property));
				}
				else {
					propertyGetter.GetPropProc(new TInteropProperty(property));
				}
			}
		}

		/// <summary>
		/// Same wrapping rule as PassPropertyToGetter, but it collects into propertyList for the
		/// array-returning GetProperties overloads.
		/// </summary>
		internal void AddPropertyToList([In] IProperty property) {
			if(propertyList != null) {
				IProperty current = property;
				if(current is IShowReferenceProperty) {
					propertyList.Add(new TInteropReferenceProperty(property));
				}
				else {
					propertyList.Add(new TInteropProperty(property));
				}
			}
		}

		/// <summary>
		/// One-shot handler hooked by Initialize when services did not yet exist. It unsubscribes
		/// itself first, so a later ServicesCreated event does not repeat the setup, then does the
		/// application setup and help hook.
		/// </summary>
		internal void OnServicesCreated(object sender, System.EventArgs e) {
			ElreviaIDE.ServicesCreated -= this.OnServicesCreated;
			InitializeApplication();
			new TApplicationEvents(Forms.Application).OnHelp = HandleHelpRequest;
		}

		/// <summary>
		/// Help handler for the VCL Application. It passes the command and data to the IDE's help
		/// service when one can be found. Whatever happens, it reports the request as handled and
		/// turns off the VCL's own help call.
		/// </summary>
		internal bool HandleHelpRequest(ushort command, object data, ref bool callHelp) {
			if(helpHandler == null) {
				helpHandler = (IInteropHandleHelp) ElreviaIDE.GetService(typeof(IInteropHandleHelp));
			}
			if(helpHandler != null) {
				try {
					// The data object is converted to an int. An InvalidCastException is
					// swallowed, so help for data that cannot be cast is skipped and the request
					// still counts as handled.
					helpHandler.HandleHelp(command, Convert.ToInt32(data));
				}
				catch(InvalidCastException ) {
				}
			}
			callHelp = false;
			return true;
		}

		/// <summary>
		/// Answers the host's question of whether a native window handle belongs to a VCL control,
		/// by converting the handle and asking the VCL Controls unit.
		/// </summary>
		internal void ResolveVclControl(object sender, IsVCLControlEventArgs e) {
			e.IsVCLControl = Controls.IsVCLControl(THandleHelper.op_Implicit(e.Handle));
		}
		#endregion

		#region IDesignNotification Members
		/// <summary>
		/// Forwards a deletion to the design environment only when the designer also implements
		/// IRoot; notifications from other designers are ignored. The deleted item is wrapped in
		/// DesignObjectWrapper for the interop side.
		/// </summary>
		protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem) {
			IDesigner designer = ADesigner;
			object instance;
			// Supports fills instance only when it succeeds, so root is used only inside the
			// isRoot branch. The other notification handlers below follow the same pattern.
			bool isRoot = SysUtils.Supports(designer, typeof(IRoot).TypeHandle, out instance);
			IRoot root = instance as IRoot;
			if(isRoot) {
				Units.Interop.ToInteropDesignEnvironment(Units.Interop.DesignEnvironment).ItemDeleted(Units.Interop.ToInteropRoot(root), new DesignObjectWrapper(AItem));
			}
		}
		/// <summary>
		/// Each explicit interface member here just calls the protected internal method of the same
		/// name, so code in the assembly and subclasses can call the behaviour without an interface
		/// cast.
		/// </summary>
		void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem) {
			ItemDeleted(ADesigner, AItem);
		}

		/// <summary>
		/// Insertions are not forwarded to the design environment; this handler does nothing.
		/// </summary>
		protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem) {
		}
		void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem) {
			ItemInserted(ADesigner, AItem);
		}

		/// <summary>
		/// Forwards only for designers that implement IRoot, converting the root to its interop
		/// form.
		/// </summary>
		protected internal void ItemsModified([In] IDesigner ADesigner) {
			IDesigner designer = ADesigner;
			object instance;
			bool isRoot = SysUtils.Supports(designer, typeof(IRoot).TypeHandle, out instance);
			IRoot root = instance as IRoot;
			if(isRoot) {
				Units.Interop.ToInteropDesignEnvironment(Units.Interop.DesignEnvironment).ItemsModified(Units.Interop.ToInteropRoot(root));
			}
		}
		void IDesignNotification.ItemsModified(IDesigner ADesigner) {
			ItemsModified(ADesigner);
		}

		/// <summary>
		/// The selection list is wrapped in TInteropDesignerSelections before it is forwarded.
		/// </summary>
		protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection) {
			IDesigner designer = ADesigner;
			object instance;
			bool isRoot = SysUtils.Supports(designer, typeof(IRoot).TypeHandle, out instance);
			IRoot root = instance as IRoot;
			if(isRoot) {
				Units.Interop.ToInteropDesignEnvironment(Units.Interop.DesignEnvironment).SelectionChanged(Units.Interop.ToInteropRoot(root), new TInteropDesignerSelections(ASelection));
			}
		}
		void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection) {
			SelectionChanged(ADesigner, ASelection);
		}

		/// <summary>
		/// AResurrecting is passed through unchanged, as AGoingDormant is in DesignerClosed.
		/// </summary>
		protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting) {
			IDesigner designer = ADesigner;
			object instance;
			bool isRoot = SysUtils.Supports(designer, typeof(IRoot).TypeHandle, out instance);
			IRoot root = instance as IRoot;
			if(isRoot) {
				Units.Interop.ToInteropDesignEnvironment(Units.Interop.DesignEnvironment).DesignerOpened(Units.Interop.ToInteropRoot(root), AResurrecting);
			}
		}
		void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting) {
			DesignerOpened(ADesigner, AResurrecting);
		}

		protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant) {
			IDesigner designer = ADesigner;
			object instance;
			bool isRoot = SysUtils.Supports(designer, typeof(IRoot).TypeHandle, out instance);
			IRoot root = instance as IRoot;
			if(isRoot) {
				Units.Interop.ToInteropDesignEnvironment(Units.Interop.DesignEnvironment).DesignerClosed(Units.Interop.ToInteropRoot(root), AGoingDormant);
			}
		}
		void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant) {
			DesignerClosed(ADesigner, AGoingDormant);
		}

		#endregion
		#region IGetComponentDesigner Members
		/// <summary>
		/// Returns the wrapped designer itself, which is null before Initialize and after Dispose.
		/// </summary>
		protected internal IComponentDesigner GetComponentDesigner() {
			IComponentDesigner result = componentDesigner;
			return result;
		}
		IComponentDesigner IGetComponentDesigner.GetComponentDesigner() {
			return GetComponentDesigner();
		}

		#endregion
		#region IInteropComponentDesigner Members
		/// <summary>
		/// The designer writes the selection into a temporary memory stream and collects text lines
		/// at the same time. The whole buffer is then copied into the caller's COM stream through
		/// an adapter, and the lines come back as an array. Nested finally blocks free the buffer,
		/// then the adapter, then the line list. If the designer throws, every object is still
		/// freed and the exception propagates.
		/// </summary>
		protected internal string[] CopySelectionToStream([In] IStream S) {
			TStrings lines = new TStringList();
			TMemoryStream buffer;
			string[] result = null;
			try {
				TStream target = new TComIStreamAdapter(S);
				try {
					buffer = new TMemoryStream();
					try {
						componentDesigner.CopySelectionToStream(buffer, lines);
						// The buffer must be rewound before copying, or CopyFrom would start at
						// the end of what was just written.
						buffer.Position = 0;
						// In the VCL stream API a count of 0 copies the entire source stream from
						// its start.
						target.CopyFrom(buffer, 0);
						// Rewinds the caller's stream so whoever reads it next starts at the
						// copied data.
						target.Position = 0;
					}
					finally {
						buffer.Free();
					}
				}
				finally {
					target.Free();
				}
				// The lines are copied only after both streams are freed. An empty selection with
				// no lines gives an empty array, not null.
				result = new string[lines.Count];
				for(int index = 0; index < lines.Count; index++) {
					result[index] = lines.get_Strings(index);
				}
			}
			finally {
				lines.Free();
			}
			return result;
		}
		string[] IInteropComponentDesigner.CopySelectionToStream(IStream S) {
			return CopySelectionToStream(S);
		}

		protected internal IInteropRoot CreateRoot([In] IInteropDesignerModule AModule, [In] string AFileName, bool Existing, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem) {
			// The interop module is wrapped in DesignerModuleAdapter for the designer, and the
			// returned root is converted back with ToInteropRoot. CreateFromStream and
			// CreateNewRoot follow the same shape.
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner.CreateRoot(new DesignerModuleAdapter(AModule), AFileName, Existing, ARootName, AAncestor, AFileSystem));
			return result;
		}
		IInteropRoot IInteropComponentDesigner.CreateRoot(IInteropDesignerModule AModule, string AFileName, bool Existing, string ARootName, string AAncestor, string AFileSystem) {
			return CreateRoot(AModule, AFileName, Existing, ARootName, AAncestor, AFileSystem);
		}

		protected internal IInteropRoot CreateFromStream([In] IInteropDesignerModule AModule, [In] string AFileName, [In] string AFileSystem, [In] IDatedStream Stream) {
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner.CreateFromStream(new DesignerModuleAdapter(AModule), AFileName, AFileSystem, Stream));
			return result;
		}
		IInteropRoot IInteropComponentDesigner.CreateFromStream(IInteropDesignerModule AModule, string AFileName, string AFileSystem, IDatedStream Stream) {
			return CreateFromStream(AModule, AFileName, AFileSystem, Stream);
		}

		protected internal IInteropRoot CreateNewRoot([In] IInteropDesignerModule AModule, [In] string AFileName, [In] IInteropFormCreator Creator) {
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner.CreateNewRoot(new DesignerModuleAdapter(AModule), AFileName, Creator));
			return result;
		}
		IInteropRoot IInteropComponentDesigner.CreateNewRoot(IInteropDesignerModule AModule, string AFileName, IInteropFormCreator Creator) {
			return CreateNewRoot(AModule, AFileName, Creator);
		}

		protected internal bool Active() {
			bool result = componentDesigner.Active();
			return result;
		}
		bool IInteropComponentDesigner.Active() {
			return Active();
		}

		protected internal void DesignerOptionsChanged() {
			componentDesigner.DesignerOptionsChanged();
		}
		void IInteropComponentDesigner.DesignerOptionsChanged() {
			DesignerOptionsChanged();
		}

		/// <summary>
		/// The interop action is cast straight to TEditAction, so both enums must share numeric
		/// values for the same action.
		/// </summary>
		protected internal bool EditAction(TInteropEditAction Action) {
			bool result = componentDesigner.EditAction((TEditAction) Action);
			return result;
		}
		bool IInteropEditHandler.EditAction(TInteropEditAction Action) {
			return EditAction(Action);
		}

		/// <summary>
		/// A missing file stays null rather than becoming an adapter around null.
		/// </summary>
		protected internal IInteropFile FindFile([In] string FileName) {
			IInteropFile result;
			Elrevia.Vcl.Design.IFile file = componentDesigner.FindFile(FileName);
			if(file != null) {
				result = new FileAdapter(file);
			}
			else {
				result = null;
			}
			return result;
		}
		IInteropFile IInteropComponentDesigner.FindFile(string FileName) {
			return FindFile(FileName);
		}

		protected internal IInteropRoot FindRoot([In] string RootName) {
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner.FindRoot(RootName));
			return result;
		}
		IInteropRoot IInteropComponentDesigner.FindRoot(string RootName) {
			return FindRoot(RootName);
		}

		protected internal IInteropRoot GetActiveRoot() {
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner.GetActiveRoot());
			return result;
		}
		IInteropRoot IInteropComponentDesigner.GetActiveRoot() {
			return GetActiveRoot();
		}

		/// <summary>
		/// The caller's callback is stored in the shared stringGetter field, and the designer gets
		/// PassString in its place. The finally block clears the field even if the designer throws.
		/// Because GetRootNames uses the same field, only one such enumeration can be in progress
		/// at a time: a nested call from inside the callback would replace the field and then clear
		/// it.
		/// </summary>
		protected internal void GetClassUnits([In] string ClassName, [In] Elrevia.Studio.Interop.IInteropGetStr Proc) {
			stringGetter = Proc;
			try {
				componentDesigner.GetClassUnits(ClassName, PassString);
			}
			finally {
				stringGetter = null;
			}
		}
		void IInteropComponentDesigner.GetClassUnits(string ClassName, Elrevia.Studio.Interop.IInteropGetStr Proc) {
			GetClassUnits(ClassName, Proc);
		}

		/// <summary>
		/// Copies the designer's edit-state bits from position esCanUndo up to position 10 onto
		/// iesNone. Every other bit is dropped. For example, a designer value of 0x0C00 has bits 10
		/// and 11 set, and yields at most 0x0400, because bit 11 is past EditStateCount.
		/// </summary>
		protected internal TInteropEditState GetEditState() {
			// The cast keeps only the low 16 bits of the designer's state.
			ushort designerState = (ushort) componentDesigner.GetEditState();
			ushort result = (ushort) TInteropEditState.iesNone;
			for(int state = (int) TEditStates.esCanUndo; state < EditStateCount; state++) {
				if((designerState & (1 << state)) != 0) {
					result = (ushort) (result | (1 << state));
				}
			}
			return (TInteropEditState) result;
		}
		TInteropEditState IInteropEditHandler.GetEditState() {
			return GetEditState();
		}

		protected internal string GetFirstSelectionType() {
			string result = componentDesigner.GetFirstSelectionType();
			return result;
		}
		string IInteropComponentDesigner.GetFirstSelectionType() {
			return GetFirstSelectionType();
		}

		protected internal string GetFirstSelectionUnit() {
			string result = componentDesigner.GetFirstSelectionUnit();
			return result;
		}
		string IInteropComponentDesigner.GetFirstSelectionUnit() {
			return GetFirstSelectionUnit();
		}

		/// <summary>
		/// Same store, enumerate and clear pattern as GetClassUnits, sharing the stringGetter
		/// field.
		/// </summary>
		protected internal void GetRootNames([In] Elrevia.Studio.Interop.IInteropGetStr Proc) {
			stringGetter = Proc;
			try {
				componentDesigner.GetRootNames(PassString);
			}
			finally {
				stringGetter = null;
			}
		}
		void IInteropComponentDesigner.GetRootNames(Elrevia.Studio.Interop.IInteropGetStr Proc) {
			GetRootNames(Proc);
		}

		/// <summary>
		/// Stores the callback in propertyGetter for this call only. Each property reaches the
		/// caller already wrapped by PassPropertyToGetter.
		/// </summary>
		protected internal void GetProperties([In] Elrevia.Studio.Interop.IInteropGetProp Proc) {
			propertyGetter = Proc;
			try {
				componentDesigner.GetProperties(PassPropertyToGetter);
			}
			finally {
				propertyGetter = null;
			}
		}
		void IInteropComponentDesigner.GetProperties(Elrevia.Studio.Interop.IInteropGetProp Proc) {
			GetProperties(Proc);
		}

		/// <summary>
		/// Converts the interop selection and root to designer types first; the root is then cast
		/// to IDesigner for the designer's overload.
		/// </summary>
		protected internal void GetProperties([In] IInteropDesignerSelections ASelection, [In] IInteropRoot ADesigner, [In] Elrevia.Studio.Interop.IInteropGetProp Proc) {
			propertyGetter = Proc;
			try {
				componentDesigner.GetProperties(Units.Interop.ToDesignerSelections(ASelection), (IDesigner) Units.Interop.ToRoot(ADesigner), PassPropertyToGetter);
			}
			finally {
				propertyGetter = null;
			}
		}
		void IInteropComponentDesigner.GetProperties(IInteropDesignerSelections ASelection, IInteropRoot ADesigner, Elrevia.Studio.Interop.IInteropGetProp Proc) {
			GetProperties(ASelection, ADesigner, Proc);
		}

		/// <summary>
		/// Collects the wrapped properties into a fresh propertyList, then copies them into an
		/// array of exactly the collected count. The finally block clears and drops the list, so no
		/// wrappers are kept between calls. If the designer throws, nothing is returned and the
		/// exception propagates. The other array overload shares the same field, so these calls
		/// must not nest.
		/// </summary>
		protected internal Elrevia.Studio.Interop.IInteropProperty[] GetProperties() {
			propertyList = new TInterfaceList();
			Elrevia.Studio.Interop.IInteropProperty[] result = null;
			try {
				componentDesigner.GetProperties(AddPropertyToList);
				result = new Elrevia.Studio.Interop.IInteropProperty[propertyList.GetCount()];
				for(int index = 0; index < propertyList.GetCount(); index++) {
					// Every list entry was added by AddPropertyToList as TInteropProperty or
					// TInteropReferenceProperty, which this cast relies on.
					result[index] = (Elrevia.Studio.Interop.IInteropProperty) propertyList.Get(index);
				}
			}
			finally {
				propertyList.Clear();
				propertyList = null;
			}
			return result;
		}
		Elrevia.Studio.Interop.IInteropProperty[] IInteropComponentDesigner.GetProperties() {
			return GetProperties();
		}

		/// <summary>
		/// Same collect-then-copy pattern as the parameterless overload, with the selection and
		/// root converted as in the callback overload.
		/// </summary>
		protected internal Elrevia.Studio.Interop.IInteropProperty[] GetProperties([In] IInteropDesignerSelections ASelection, [In] IInteropRoot ADesigner) {
			propertyList = new TInterfaceList();
			Elrevia.Studio.Interop.IInteropProperty[] result = null;
			try {
				componentDesigner.GetProperties(Units.Interop.ToDesignerSelections(ASelection), (IDesigner) Units.Interop.ToRoot(ADesigner), AddPropertyToList);
				result = new Elrevia.Studio.Interop.IInteropProperty[propertyList.GetCount()];
				for(int index = 0; index < propertyList.GetCount(); index++) {
					result[index] = (Elrevia.Studio.Interop.IInteropProperty) propertyList.Get(index);
				}
			}
			finally {
				propertyList.Clear();
				propertyList = null;
			}
			return result;
		}
		Elrevia.Studio.Interop.IInteropProperty[] IInteropComponentDesigner.GetProperties(IInteropDesignerSelections ASelection, IInteropRoot ADesigner) {
			return GetProperties(ASelection, ADesigner);
		}

		protected internal string GetSelectionName() {
			string result = componentDesigner.GetSelectionName();
			return result;
		}
		string IInteropComponentDesigner.GetSelectionName() {
			return GetSelectionName();
		}

		protected internal string GetSelectionType() {
			string result = componentDesigner.GetSelectionType();
			return result;
		}
		string IInteropComponentDesigner.GetSelectionType() {
			return GetSelectionType();
		}

		protected internal void HideWindows() {
			componentDesigner.HideWindows();
		}
		void IInteropComponentDesigner.HideWindows() {
			HideWindows();
		}

		protected internal void ShowWindows() {
			componentDesigner.ShowWindows();
		}
		void IInteropComponentDesigner.ShowWindows() {
			ShowWindows();
		}

		/// <summary>
		/// The window to return to is passed through unconverted.
		/// </summary>
		protected internal void ModalEditDone([In] IActivatable ReturnWindow) {
			componentDesigner.ModalEditDone(ReturnWindow);
		}
		void IInteropComponentDesigner.ModalEditDone(IActivatable ReturnWindow) {
			ModalEditDone(ReturnWindow);
		}

		protected internal IInteropRoot OpenRootClass([In] string ClassName) {
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner.OpenRootClass(ClassName));
			return result;
		}
		IInteropRoot IInteropComponentDesigner.OpenRootClass(string ClassName) {
			return OpenRootClass(ClassName);
		}

		protected internal void CancelModes() {
			componentDesigner.CancelModes();
		}
		void IInteropComponentDesigner.CancelModes() {
			CancelModes();
		}

		/// <summary>
		/// ControlsLocked is read and written on the designer's property directly, with no caching
		/// here.
		/// </summary>
		protected internal bool GetControlsLocked() {
			bool result = componentDesigner.ControlsLocked;
			return result;
		}
		bool IInteropComponentDesigner.GetControlsLocked() {
			return GetControlsLocked();
		}

		protected internal void SetControlsLocked(bool Value) {
			componentDesigner.ControlsLocked = Value;
		}
		void IInteropComponentDesigner.SetControlsLocked(bool Value) {
			SetControlsLocked(Value);
		}

		/// <summary>
		/// Index goes straight to the designer's indexer with no range check here; GetRootsCount
		/// gives the count to pair it with.
		/// </summary>
		protected internal IInteropRoot GetRoots(int Index) {
			IInteropRoot result = Units.Interop.ToInteropRoot(componentDesigner[Index]);
			return result;
		}
		IInteropRoot IInteropComponentDesigner.GetRoots(int Index) {
			return GetRoots(Index);
		}

		protected internal int GetRootsCount() {
			int result = componentDesigner.GetRootsCount();
			return result;
		}
		int IInteropComponentDesigner.GetRootsCount() {
			return GetRootsCount();
		}

		protected internal bool IsNestable([In] string ClassName) {
			bool result = componentDesigner.IsNestable(ClassName);
			return result;
		}
		bool IInteropComponentDesigner.IsNestable(string ClassName) {
			return IsNestable(ClassName);
		}

		protected internal string GetExtension() {
			string result = componentDesigner.GetExtension();
			return result;
		}
		string IInteropComponentDesigner.GetExtension() {
			return GetExtension();
		}

		/// <summary>
		/// Reads a static DesignIntf setting, not state held by this instance, so every user of
		/// that setting sees the same value. The same applies to the other three accessors below.
		/// </summary>
		protected internal bool GetReferenceExpandable() {
			bool result = DesignIntf.GReferenceExpandable;
			return result;
		}
		bool IInteropComponentDesigner.GetReferenceExpandable() {
			return GetReferenceExpandable();
		}

		protected internal void SetReferenceExpandable(bool Value) {
			DesignIntf.GReferenceExpandable = Value;
		}
		void IInteropComponentDesigner.SetReferenceExpandable(bool Value) {
			SetReferenceExpandable(Value);
		}

		protected internal bool GetShowReadOnlyProps() {
			bool result = DesignIntf.GShowReadOnlyProps;
			return result;
		}
		bool IInteropComponentDesigner.GetShowReadOnlyProps() {
			return GetShowReadOnlyProps();
		}

		protected internal void SetShowReadOnlyProps(bool Value) {
			DesignIntf.GShowReadOnlyProps = Value;
		}
		void IInteropComponentDesigner.SetShowReadOnlyProps(bool Value) {
			SetShowReadOnlyProps(Value);
		}

		/// <summary>
		/// Marks the interop unit as initialized. If no global designer collection exists yet and
		/// the environment offers one, it installs a wrapper for it. It creates and registers the
		/// VCL designer once, then hooks application setup now or when IDE services appear.
		/// </summary>
		protected internal void Initialize([In] IInteropDesignEnvironment ADesignEnvironment) {
			Units.Interop.DesignerInitialized = true;
			if(ComponentDesigner.Designers() == null) {
				IInteropDesignEnvironment environment = ADesignEnvironment;
				object instance;
				bool hasDesigners = SysUtils.Supports(environment, typeof(IInteropComponentDesigners).TypeHandle, out instance);
				IInteropComponentDesigners designers = instance as IInteropComponentDesigners;
				if(hasDesigners) {
					// Installs the environment's designer collection only when none is registered
					// yet, so an existing collection is kept.
					ComponentDesigner.SetInternalComponentDesigners(new TInteropInternalComponentDesigners(designers));
				}
			}
			if(componentDesigner == null) {
				// The back-link set on the next line lets the new designer reach this interop
				// object. Registering it in the designer collection makes it visible to code that
				// enumerates designers.
				componentDesigner = VclFormDesigner.CreateDesigner(Units.Interop.ToDesignEnvironment(ADesignEnvironment));
				((IInteropDesignerHolder) componentDesigner).InteropDesigner = this;
				((IInternalComponentDesigners) ComponentDesigner.Designers()).AddDesigner((IInternalComponentDesigner) componentDesigner);
				// From here on the IDesignNotification handlers above receive design events;
				// Dispose reverses this.
				DesignIntf.RegisterDesignNotification(this);
				VclFormContainer.IDERegister();
			}
			// Unlike the registrations inside the null check, this runs on every Initialize call.
			VclFormDesigner.IDERegister();
			if(ElreviaIDE.Services != null) {
				InitializeApplication();
				// The help hook is set on a new TApplicationEvents each time this path runs,
				// matching what OnServicesCreated does on the deferred path.
				new TApplicationEvents(Forms.Application).OnHelp = HandleHelpRequest;
				ComponentReg.InitializeComponentManager();
			}
			else {
				// Defers application setup until services exist; OnServicesCreated unsubscribes
				// itself after the first event.
				ElreviaIDE.ServicesCreated += OnServicesCreated;
			}
		}
		void IInteropComponentDesigner.Initialize(IInteropDesignEnvironment ADesignEnvironment) {
			Initialize(ADesignEnvironment);
		}

		#endregion
		#region IDisposable Members
		/// <summary>
		/// Set once by Dispose so that later Dispose calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Unsubscribing with new delegate instances works because delegates compare equal when
		/// their target and method match.
		/// </summary>
		public virtual void Dispose() {
			if(!Disposed_) {
				InteropHostApplication.HostApplication.HandleIsVCLControl -= new IsVCLControlHandler(ResolveVclControl);
				((IInternalComponentDesigners) ComponentDesigner.Designers()).RemoveDesigner((IInternalComponentDesigner) componentDesigner);
				componentDesigner = null;
				DesignIntf.UnregisterDesignNotification(this);
				InteropHostApplication.HostApplication.Idle -= new System.EventHandler(HandleApplicationIdle);
				Disposed_ = true;
			}
		}

		#endregion
		#region TObject Members
		/// <summary>
		/// Frees through TObjectHelper instead of calling Dispose directly.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static class-level helpers cast Self to ClassReference and forward to
		/// TObjectHelper; the instance helpers below pass this.
		/// </summary>
		[TMethodAttribute(4)]
		public static string ClassName(InteropComponentDesignerFactory Self) {
			return TObjectHelper.ClassName((ClassReference) Self);
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(InteropComponentDesignerFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
		}

		[TMethodAttribute(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(InteropComponentDesignerFactory Self) {
			return TObjectHelper.ClassParent((ClassReference) Self);
		}

		[TMethodAttribute(4)]
		public static System.Type ClassInfo(InteropComponentDesignerFactory Self) {
			return TObjectHelper.ClassInfo((ClassReference) Self);
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(InteropComponentDesignerFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
		}

		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(InteropComponentDesignerFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress((ClassReference) Self, AName);
		}

		[TMethodAttribute(4)]
		public static string MethodName(InteropComponentDesignerFactory Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName((ClassReference) Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion
		/// <summary>
		/// Forces the Units.Interop class constructor to run before this class is first used, so
		/// the converters and flags used above are initialized.
		/// </summary>
		static TInteropComponentDesigner() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
	}
}

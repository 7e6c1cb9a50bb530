/*
 * Adapts a VCL form designer to the host IDE's interop interfaces, so the host can drive design
 * work through one COM-visible object. Initialize must run first: it creates the inner designer
 * once, registers it in the shared designer list and subscribes this object to design
 * notifications, whose designer events are passed on as interop roots. Most interface methods
 * delegate to FComponentDesigner and wrap the IRoot, IFile or IProperty results in interop
 * wrappers. Enumeration methods keep the caller's callback or a property list in a field for the
 * length of one call. Dispose undoes the registration and event hookups.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
    [TUnitName("Elrevia.Vcl.Design.Interop")]
	[ComVisible(true), Guid("D3FDDAAA-52EB-4B03-99C1-AFBBCE6879CC")]
	public partial class TInteropComponentDesigner : IInteropComponentDesigner, IGetComponentDesigner, IDesignNotification, IInteropEditHandler, IDisposable
	{
		/// <summary>
		/// The designer created in Initialize; most calls delegate to it. Dispose sets it to null
		/// again.
		/// </summary>
		internal IComponentDesigner FComponentDesigner;
		/// <summary>
		/// Holds the caller's string callback only while GetClassUnits or GetRootsNames runs; it is
		/// null at all other times.
		/// </summary>
		internal IInteropGetStr FGetStr;
		/// <summary>
		/// Holds the caller's property callback only while one of the callback GetProperties
		/// overloads runs.
		/// </summary>
		internal IInteropGetProp FGetPropProc;
		/// <summary>
		/// Property list that is filled by GetPropArrayProc while one of the array-returning
		/// GetProperties overloads runs. It is null outside those calls.
		/// </summary>
		internal IInterfaceList FPropArray;
		/// <summary>
		/// Help handler fetched from the IDE services the first time HandleHelp needs it, then
		/// reused.
		/// </summary>
		internal IInteropHandleHelp FHandleHelp;
		/// <summary>
		/// Set by Dispose so that later Dispose calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Forwards the host's idle event to the VCL application, so VCL idle processing runs under
		/// the host's message loop.
		/// </summary>
		internal void OnIdle(object Sender, EventArgs Args)
		{
			Elrevia.Vcl.Units.Forms.Application.DoApplicationIdle();
		}

		/// <summary>
		/// Makes the VCL Application use the IDE's parent window handle, and subscribes to the
		/// host's control-identification and idle events. It needs the IOTAService, so it runs only
		/// once IDE services exist, either directly from Initialize or from ServicesCreated.
		/// </summary>
		internal void AssignApplicationHandle()
		{
			Elrevia.Vcl.Units.Forms.Application.Handle = (((IOTAService) ElreviaIDE.GetService(typeof (IOTAService)))).ParentHandle;
			Elrevia.Vcl.Units.Forms.Application.ActionUpdateDelay = 350;
			InteropHostApplication.HostApplication.HandleIsVCLControl += HandleIsVCLControl;
			InteropHostApplication.HostApplication.Idle += OnIdle;
		}

		/// <summary>
		/// Delegate target handed to the inner designer. It passes each string to the caller's
		/// callback, and strings that arrive when no callback is stored are dropped.
		/// </summary>
		internal void GetStrProc([In] string S)
		{
			if (((object) FGetStr != null))
				FGetStr.GetStrProc(S);
		}

		/// <summary>
		/// Wraps each property before the caller sees it. Properties that support
		/// IShowReferenceProperty get the reference wrapper and all others get the plain one.
		/// Nothing happens when no callback is stored.
		/// </summary>
		internal void GetPropProc([In] IProperty AProperty)
		{
			if (((object) FGetPropProc != null))
			{
				if (Elrevia.Vcl.Units.SysUtils.Supports((object) AProperty, typeof (IShowReferenceProperty).TypeHandle))
				{
					FGetPropProc.GetPropProc(new TInteropReferenceProperty(AProperty));
				}
				else
				{
					FGetPropProc.GetPropProc(new TInteropProperty(AProperty));
				}
			}
		}

		/// <summary>
		/// Same wrapping rule as GetPropProc, but each wrapper is appended to FPropArray so it can
		/// be returned as an array later.
		/// </summary>
		internal void GetPropArrayProc([In] IProperty AProperty)
		{
			if (((object) FPropArray != null))
			{
				if (Elrevia.Vcl.Units.SysUtils.Supports((object) AProperty, typeof (IShowReferenceProperty).TypeHandle))
				{
					FPropArray.Add(new TInteropReferenceProperty(AProperty));
				}
				else
				{
					FPropArray.Add(new TInteropProperty(AProperty));
				}
			}
		}

		/// <summary>
		/// Runs when IDE services were not yet available during Initialize. It unsubscribes itself
		/// first so the setup happens only once, then does the same handle and help wiring that
		/// Initialize does directly.
		/// </summary>
		internal void ServicesCreated(object Sender, EventArgs Args)
		{
			ElreviaIDE.ServicesCreated -= ServicesCreated;
			AssignApplicationHandle();
			new TApplicationEvents(Elrevia.Vcl.Units.Forms.Application).OnHelp = HandleHelp;
		}

		/// <summary>
		/// VCL help hook. Command and Data are passed to the IDE help service. A Data value that
		/// cannot convert to an int is ignored through the caught InvalidCastException. Either way
		/// CallHelp is cleared and true is returned, so the VCL never runs its own help.
		/// </summary>
		internal bool HandleHelp(ushort Command, object Data, ref bool CallHelp)
		{
			if (((object) FHandleHelp == null))
				FHandleHelp = ((IInteropHandleHelp) (ElreviaIDE.GetService(typeof (IInteropHandleHelp))));
			if (((object) FHandleHelp != null))
			{
				try
				{
					FHandleHelp.HandleHelp(Command, System.Convert.ToInt32(Data));
				}
				catch (System.InvalidCastException)
				{
				}
			}
			CallHelp = false;
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// Answers the host's question of whether a window handle belongs to a VCL control by
		/// converting the handle and asking the VCL.
		/// </summary>
		internal void HandleIsVCLControl(object Sender, IsVCLControlEventArgs Args)
		{
			Args.IsVCLControl = Elrevia.Vcl.Units.Controls.IsVCLControl(THandleHelper.op_Implicit(Args.Handle));
		}

		/// <summary>
		/// Forwarded only when the designer also supports IRoot; designers without it produce no
		/// notification in the design environment.
		/// </summary>
		protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem)
		{
			object RootIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports((object) ADesigner, typeof (IRoot).TypeHandle, out RootIntf))
			{
				Interop.DEToInteropDE(Interop.DesignEnvironment).ItemDeleted(Interop.RootToInteropRoot(RootIntf as IRoot), new InteropDesignObject(AItem));
			}
		}

		void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem)
		{
			ItemDeleted(ADesigner, AItem);
		}

		protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem)
		{
		}

		void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem)
		{
			ItemInserted(ADesigner, AItem);
		}

		/// <summary>
		/// Same IRoot check as ItemDeleted, then the design environment is told that the root's
		/// items changed.
		/// </summary>
		protected internal void ItemsModified([In] IDesigner ADesigner)
		{
			object RootIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports((object) ADesigner, typeof (IRoot).TypeHandle, out RootIntf))
			{
				Interop.DEToInteropDE(Interop.DesignEnvironment).ItemsModified(Interop.RootToInteropRoot(RootIntf as IRoot));
			}
		}

		void IDesignNotification.ItemsModified(IDesigner ADesigner)
		{
			ItemsModified(ADesigner);
		}

		/// <summary>
		/// The selection is wrapped in TInteropDesignerSelections before it is passed on, under the
		/// same IRoot condition.
		/// </summary>
		protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
		{
			object RootIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports((object) ADesigner, typeof (IRoot).TypeHandle, out RootIntf))
			{
				Interop.DEToInteropDE(Interop.DesignEnvironment).SelectionChanged(Interop.RootToInteropRoot(RootIntf as IRoot), new TInteropDesignerSelections(ASelection));
			}
		}

		void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
		{
			SelectionChanged(ADesigner, ASelection);
		}

		/// <summary>
		/// AResurrecting is passed through unchanged when the designer supports IRoot.
		/// </summary>
		protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
		{
			object RootIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports((object) ADesigner, typeof (IRoot).TypeHandle, out RootIntf))
			{
				Interop.DEToInteropDE(Interop.DesignEnvironment).DesignerOpened(Interop.RootToInteropRoot(RootIntf as IRoot), AResurrecting);
			}
		}

		void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting)
		{
			DesignerOpened(ADesigner, AResurrecting);
		}

		/// <summary>
		/// AGoingDormant is passed through unchanged when the designer supports IRoot.
		/// </summary>
		protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
		{
			object RootIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports((object) ADesigner, typeof (IRoot).TypeHandle, out RootIntf))
			{
				Interop.DEToInteropDE(Interop.DesignEnvironment).DesignerClosed(Interop.RootToInteropRoot(RootIntf as IRoot), AGoingDormant);
			}
		}

		void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
		{
			DesignerClosed(ADesigner, AGoingDormant);
		}

		/// <summary>
		/// Returns the inner designer, which is null before Initialize or after Dispose.
		/// </summary>
		protected internal IComponentDesigner GetComponentDesigner()
		{
			IComponentDesigner result;
			result = FComponentDesigner;
			return result;
		}

		IComponentDesigner IGetComponentDesigner.GetComponentDesigner()
		{
			return GetComponentDesigner();
		}

		/// <summary>
		/// The designer first writes the selection into a memory buffer, which is rewound and
		/// copied into the caller's COM stream through an adapter. The caller's stream is then
		/// rewound to position 0. Strings the designer adds to the list are returned as an array in
		/// the same order. Each finally block frees its own object, so if the copy throws, the
		/// buffer, the adapter and the list are all freed.
		/// </summary>
		protected internal string[] CopySelectionToStream([In] IStream S)
		{
			string[] result;
			result = default(string[]);
			TStrings Strings;
			Strings = new TStringList();
			try
			{
				TStream Stream;
				Stream = new TComIStreamAdapter(S);
				try
				{
					TMemoryStream ComponentStream;
					ComponentStream = new TMemoryStream();
					try
					{
						FComponentDesigner.CopySelectionToStream(ComponentStream, Strings);
						ComponentStream.Position = 0;
						// The buffer was rewound on the line above, so the copy starts from its
						// first byte.
						Stream.CopyFrom(ComponentStream, 0);
						Stream.Position = 0;
					}
					finally
					{
						ComponentStream.Free();
					}
				}
				finally
				{
					Stream.Free();
				}
				result = new string[Strings.Count];
				for (int Loop = 0, _stop = (Strings.Count - 1); Loop <= _stop; Loop++)
					result[Loop] = Strings.get_Strings(Loop);
			}
			finally
			{
				Strings.Free();
			}
			return result;
		}

		string[] IInteropComponentDesigner.CopySelectionToStream(IStream S)
		{
			return CopySelectionToStream(S);
		}

		/// <summary>
		/// The host module is wrapped in DesignerModule for the inner designer, and the created
		/// root is wrapped again for the host.
		/// </summary>
		protected internal IInteropRoot CreateRoot([In] IInteropDesignerModule AModule, [In] string AFileName, bool Existing, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner.CreateRoot(new DesignerModule(AModule), AFileName, Existing, ARootName, AAncestor, AFileSystem));
			return result;
		}

		IInteropRoot IInteropComponentDesigner.CreateRoot(IInteropDesignerModule AModule, string AFileName, bool Existing, string ARootName, string AAncestor, string AFileSystem)
		{
			return CreateRoot(AModule, AFileName, Existing, ARootName, AAncestor, AFileSystem);
		}

		/// <summary>
		/// Uses the same module and root wrapping as CreateRoot, but builds the root from the given
		/// dated stream.
		/// </summary>
		protected internal IInteropRoot CreateFromStream([In] IInteropDesignerModule AModule, [In] string AFileName, [In] string AFileSystem, [In] IDatedStream Stream)
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner.CreateFromStream(new DesignerModule(AModule), AFileName, AFileSystem, Stream));
			return result;
		}

		IInteropRoot IInteropComponentDesigner.CreateFromStream(IInteropDesignerModule AModule, string AFileName, string AFileSystem, IDatedStream Stream)
		{
			return CreateFromStream(AModule, AFileName, AFileSystem, Stream);
		}

		protected internal IInteropRoot CreateNewRoot([In] IInteropDesignerModule AModule, [In] string AFileName, [In] IInteropFormCreator Creator)
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner.CreateNewRoot(new DesignerModule(AModule), AFileName, Creator));
			return result;
		}

		IInteropRoot IInteropComponentDesigner.CreateNewRoot(IInteropDesignerModule AModule, string AFileName, IInteropFormCreator Creator)
		{
			return CreateNewRoot(AModule, AFileName, Creator);
		}

		protected internal bool Active()
		{
			bool result;
			result = FComponentDesigner.Active();
			return result;
		}

		bool IInteropComponentDesigner.Active()
		{
			return Active();
		}

		protected internal void DesignerOptionsChanged()
		{
			FComponentDesigner.DesignerOptionsChanged();
		}

		void IInteropComponentDesigner.DesignerOptionsChanged()
		{
			DesignerOptionsChanged();
		}

		/// <summary>
		/// The interop action is converted by its numeric value, so both enums must list their
		/// actions in the same order.
		/// </summary>
		protected internal bool EditAction(TInteropEditAction Action)
		{
			bool result;
			result = FComponentDesigner.EditAction((TEditAction) (byte) Action);
			return result;
		}

		bool IInteropEditHandler.EditAction(TInteropEditAction Action)
		{
			return EditAction(Action);
		}

		/// <summary>
		/// Returns null when the designer finds no file; otherwise the file is wrapped in
		/// InteropFile.
		/// </summary>
		protected internal IInteropFile FindFile([In] string FileName)
		{
			IInteropFile result;
			IFile File_;
			File_ = FComponentDesigner.FindFile(FileName);
			if (((object) File_ != null))
			{
				result = new InteropFile(File_);
			}
			else
			{
				result = null;
			}
			return result;
		}

		IInteropFile IInteropComponentDesigner.FindFile(string FileName)
		{
			return FindFile(FileName);
		}

		protected internal IInteropRoot FindRoot([In] string RootName)
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner.FindRoot(RootName));
			return result;
		}

		IInteropRoot IInteropComponentDesigner.FindRoot(string RootName)
		{
			return FindRoot(RootName);
		}

		protected internal IInteropRoot GetActiveRoot()
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner.GetActiveRoot());
			return result;
		}

		IInteropRoot IInteropComponentDesigner.GetActiveRoot()
		{
			return GetActiveRoot();
		}

		/// <summary>
		/// Stores the callback for the length of the enumeration, and the finally block clears it
		/// even when the designer throws. Because the callback lives in a shared field,
		/// enumerations on the same instance must not overlap.
		/// </summary>
		protected internal void GetClassUnits([In] string ClassName, [In] IInteropGetStr Proc)
		{
			FGetStr = Proc;
			try
			{
				TGetStrProc Call;
				Call = GetStrProc;
				FComponentDesigner.GetClassUnits(ClassName, Call);
			}
			finally
			{
				FGetStr = null;
			}
		}

		void IInteropComponentDesigner.GetClassUnits(string ClassName, IInteropGetStr Proc)
		{
			GetClassUnits(ClassName, Proc);
		}

		/// <summary>
		/// Copies the state flags bit by bit, for each position from esCanUndo's value up to 10,
		/// keeping the same bit positions. For example, a source with bit 3 set gives a result with
		/// bit 3 set. A source with only bit 11 set gives iesNone, because positions above 10 are
		/// not checked.
		/// </summary>
		protected internal TInteropEditState GetEditState()
		{
			TInteropEditState result;
			result = TInteropEditState.iesNone;
			TEditState SrcB;
			SrcB = FComponentDesigner.GetEditState();
			for (TEditStates Loop = TEditStates.esCanUndo; ((int) Loop) <= 10; Loop++)
			{
				if ((((ushort) SrcB) & (1 << ((int) Loop))) != 0)
					result = ((TInteropEditState) (((ushort) result) | (1 << ((int) Loop))));
			}
			return result;
		}

		TInteropEditState IInteropEditHandler.GetEditState()
		{
			return GetEditState();
		}

		protected internal string GetFirstSelectionType()
		{
			string result;
			result = FComponentDesigner.GetFirstSelectionType();
			return result;
		}

		string IInteropComponentDesigner.GetFirstSelectionType()
		{
			return GetFirstSelectionType();
		}

		protected internal string GetFirstSelectionUnit()
		{
			string result;
			result = FComponentDesigner.GetFirstSelectionUnit();
			return result;
		}

		string IInteropComponentDesigner.GetFirstSelectionUnit()
		{
			return GetFirstSelectionUnit();
		}

		/// <summary>
		/// Same callback lifetime as GetClassUnits: the callback is stored, used to enumerate root
		/// names, and cleared in finally.
		/// </summary>
		protected internal void GetRootNames([In] IInteropGetStr Proc)
		{
			FGetStr = Proc;
			try
			{
				TGetStrProc Call;
				Call = GetStrProc;
				FComponentDesigner.GetRootNames(Call);
			}
			finally
			{
				FGetStr = null;
			}
		}

		void IInteropComponentDesigner.GetRootNames(IInteropGetStr Proc)
		{
			GetRootNames(Proc);
		}

		/// <summary>
		/// Enumerates the current selection's properties and sends each wrapped property to Proc.
		/// The stored callback is cleared afterwards even on failure.
		/// </summary>
		protected internal void GetProperties([In] IInteropGetProp Proc)
		{
			FGetPropProc = Proc;
			try
			{
				TGetPropProc Call;
				Call = GetPropProc;
				FComponentDesigner.GetProperties(Call);
			}
			finally
			{
				FGetPropProc = null;
			}
		}

		void IInteropComponentDesigner.GetProperties(IInteropGetProp Proc)
		{
			GetProperties(Proc);
		}

		/// <summary>
		/// Converts the interop selection and root back to designer types, then enumerates
		/// properties the same way as the single-argument overload.
		/// </summary>
		protected internal void GetProperties([In] IInteropDesignerSelections ASelection, [In] IInteropRoot ADesigner, [In] IInteropGetProp Proc)
		{
			FGetPropProc = Proc;
			try
			{
				TGetPropProc Call;
				Call = GetPropProc;
				FComponentDesigner.GetProperties(Interop.InteropSelectionToSelection(ASelection), (IDesigner) Interop.InteropRootToRoot(ADesigner), Call);
			}
			finally
			{
				FGetPropProc = null;
			}
		}

		void IInteropComponentDesigner.GetProperties(IInteropDesignerSelections ASelection, IInteropRoot ADesigner, IInteropGetProp Proc)
		{
			GetProperties(ASelection, ADesigner, Proc);
		}

		/// <summary>
		/// Collects wrapped properties into a temporary list, then copies them into an array of the
		/// same length, keeping their order; no properties gives an empty array. The finally block
		/// clears and drops the list. If enumeration throws, no array is returned.
		/// </summary>
		protected internal IInteropProperty[] GetProperties()
		{
			IInteropProperty[] result;
			result = default(IInteropProperty[]);
			FPropArray = new TInterfaceList();
			try
			{
				TGetPropProc Call;
				Call = GetPropArrayProc;
				FComponentDesigner.GetProperties(Call);
				result = new IInteropProperty[FPropArray.GetCount()];
				for (int Loop = 0, _stop = (FPropArray.GetCount() - 1); Loop <= _stop; Loop++)
					result[Loop] = ((IInteropProperty) (FPropArray.Get(Loop)));
			}
			finally
			{
				FPropArray.Clear();
				FPropArray = null;
			}
			return result;
		}

		IInteropProperty[] IInteropComponentDesigner.GetProperties()
		{
			return GetProperties();
		}

		/// <summary>
		/// Same collection pattern as the parameterless overload, for the given selection and root.
		/// </summary>
		protected internal IInteropProperty[] GetProperties([In] IInteropDesignerSelections ASelection, [In] IInteropRoot ADesigner)
		{
			IInteropProperty[] result;
			result = default(IInteropProperty[]);
			FPropArray = new TInterfaceList();
			try
			{
				TGetPropProc Call;
				Call = GetPropArrayProc;
				FComponentDesigner.GetProperties(Interop.InteropSelectionToSelection(ASelection), (IDesigner) Interop.InteropRootToRoot(ADesigner), Call);
				result = new IInteropProperty[FPropArray.GetCount()];
				for (int Loop = 0, _stop = (FPropArray.GetCount() - 1); Loop <= _stop; Loop++)
					result[Loop] = ((IInteropProperty) (FPropArray.Get(Loop)));
			}
			finally
			{
				FPropArray.Clear();
				FPropArray = null;
			}
			return result;
		}

		IInteropProperty[] IInteropComponentDesigner.GetProperties(IInteropDesignerSelections ASelection, IInteropRoot ADesigner)
		{
			return GetProperties(ASelection, ADesigner);
		}

		protected internal string GetSelectionName()
		{
			string result;
			result = FComponentDesigner.GetSelectionName();
			return result;
		}

		string IInteropComponentDesigner.GetSelectionName()
		{
			return GetSelectionName();
		}

		protected internal string GetSelectionType()
		{
			string result;
			result = FComponentDesigner.GetSelectionType();
			return result;
		}

		string IInteropComponentDesigner.GetSelectionType()
		{
			return GetSelectionType();
		}

		protected internal void HideWindows()
		{
			FComponentDesigner.HideWindows();
		}

		void IInteropComponentDesigner.HideWindows()
		{
			HideWindows();
		}

		protected internal void ShowWindows()
		{
			FComponentDesigner.ShowWindows();
		}

		void IInteropComponentDesigner.ShowWindows()
		{
			ShowWindows();
		}

		protected internal void ModalEditDone([In] IActivatable ReturnWindow)
		{
			FComponentDesigner.ModalEditDone(ReturnWindow);
		}

		void IInteropComponentDesigner.ModalEditDone(IActivatable ReturnWindow)
		{
			ModalEditDone(ReturnWindow);
		}

		protected internal IInteropRoot OpenRootClass([In] string ClassName)
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner.OpenRootClass(ClassName));
			return result;
		}

		IInteropRoot IInteropComponentDesigner.OpenRootClass(string ClassName)
		{
			return OpenRootClass(ClassName);
		}

		protected internal void CancelModes()
		{
			FComponentDesigner.CancelModes();
		}

		void IInteropComponentDesigner.CancelModes()
		{
			CancelModes();
		}

		protected internal bool GetControlsLocked()
		{
			bool result;
			result = FComponentDesigner.ControlsLocked;
			return result;
		}

		bool IInteropComponentDesigner.GetControlsLocked()
		{
			return GetControlsLocked();
		}

		protected internal void SetControlsLocked(bool Value)
		{
			FComponentDesigner.ControlsLocked = Value;
		}

		void IInteropComponentDesigner.SetControlsLocked(bool Value)
		{
			SetControlsLocked(Value);
		}

		/// <summary>
		/// Index is passed straight to the inner designer's indexer, and the root it returns is
		/// wrapped.
		/// </summary>
		protected internal IInteropRoot GetRoots(int Index)
		{
			IInteropRoot result;
			result = Interop.RootToInteropRoot(FComponentDesigner[Index]);
			return result;
		}

		IInteropRoot IInteropComponentDesigner.GetRoots(int Index)
		{
			return GetRoots(Index);
		}

		protected internal int GetRootsCount()
		{
			int result;
			result = FComponentDesigner.GetRootsCount();
			return result;
		}

		int IInteropComponentDesigner.GetRootsCount()
		{
			return GetRootsCount();
		}

		protected internal bool IsNestable([In] string ClassName)
		{
			bool result;
			result = FComponentDesigner.IsNestable(ClassName);
			return result;
		}

		bool IInteropComponentDesigner.IsNestable(string ClassName)
		{
			return IsNestable(ClassName);
		}

		protected internal string GetExtension()
		{
			string result;
			result = FComponentDesigner.GetExtension();
			return result;
		}

		string IInteropComponentDesigner.GetExtension()
		{
			return GetExtension();
		}

		/// <summary>
		/// Reads a process-wide flag in DesignIntf, so the value is shared with every designer, not
		/// kept for this instance.
		/// </summary>
		protected internal bool GetReferenceExpandable()
		{
			bool result;
			result = DesignIntf.GReferenceExpandable;
			return result;
		}

		bool IInteropComponentDesigner.GetReferenceExpandable()
		{
			return GetReferenceExpandable();
		}

		/// <summary>
		/// Changes the shared DesignIntf flag, which affects all designers.
		/// </summary>
		protected internal void SetReferenceExpandable(bool Value)
		{
			DesignIntf.GReferenceExpandable = Value;
		}

		void IInteropComponentDesigner.SetReferenceExpandable(bool Value)
		{
			SetReferenceExpandable(Value);
		}

		/// <summary>
		/// Reads another process-wide DesignIntf flag, shared in the same way.
		/// </summary>
		protected internal bool GetShowReadOnlyProps()
		{
			bool result;
			result = DesignIntf.GShowReadOnlyProps;
			return result;
		}

		bool IInteropComponentDesigner.GetShowReadOnlyProps()
		{
			return GetShowReadOnlyProps();
		}

		protected internal void SetShowReadOnlyProps(bool Value)
		{
			DesignIntf.GShowReadOnlyProps = Value;
		}

		void IInteropComponentDesigner.SetShowReadOnlyProps(bool Value)
		{
			SetShowReadOnlyProps(Value);
		}

		/// <summary>
		/// May be called more than once. The designer list is installed only when none exists, and
		/// only if the environment supports IInteropComponentDesigners. The inner designer is
		/// created and registered only while FComponentDesigner is null.
		/// VclFormDesigner.IDERegister runs on every call.
		/// </summary>
		protected internal void Initialize([In] IInteropDesignEnvironment ADesignEnvironment)
		{
			Interop.DesignerInitialized = true;
			if (ComponentDesigner.Designers() == null)
			{
				object DesignersIntf;
				if (Elrevia.Vcl.Units.SysUtils.Supports((object) ADesignEnvironment, typeof (IInteropComponentDesigners).TypeHandle, out DesignersIntf))
					ComponentDesigner.SetInternalComponentDesigners(new TInteropInternalComponentDesigners(DesignersIntf as IInteropComponentDesigners));
			}
			if (((object) FComponentDesigner == null))
			{
				// The back-link to this object is set before the designer is added to the shared
				// list and before notifications are registered.
				FComponentDesigner = VclFormDesigner.CreateDesigner(Interop.InteropDEToDE(ADesignEnvironment));
				((IInteropDesignerHolder) (FComponentDesigner)).InteropDesigner = this;
				((IInternalComponentDesigners) (object) ComponentDesigner.Designers()).AddDesigner((IInternalComponentDesigner) (object) FComponentDesigner);
				DesignIntf.RegisterDesignNotification(this);
				VclFormContainer.IDERegister();
			}
			VclFormDesigner.IDERegister();
			// Without IDE services there is no parent handle to assign yet, so the wiring is
			// deferred to the ServicesCreated event.
			if (((object) ElreviaIDE.Services != null))
			{
				AssignApplicationHandle();
				new TApplicationEvents(Elrevia.Vcl.Units.Forms.Application).OnHelp = HandleHelp;
				ComponentReg.InitializeComponentManager();
			}
			else
			{
				ElreviaIDE.ServicesCreated += ServicesCreated;
			}
		}

		void IInteropComponentDesigner.Initialize(IInteropDesignEnvironment ADesignEnvironment)
		{
			Initialize(ADesignEnvironment);
		}

		/// <summary>
		/// Undoes the registration done by Initialize and the event subscriptions made by
		/// AssignApplicationHandle. The Disposed_ flag makes any later call do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				InteropHostApplication.HostApplication.HandleIsVCLControl -= HandleIsVCLControl;
				((IInternalComponentDesigners) (object) ComponentDesigner.Designers()).RemoveDesigner((IInternalComponentDesigner) (object) FComponentDesigner);
				FComponentDesigner = null;
				DesignIntf.UnregisterDesignNotification(this);
				InteropHostApplication.HostApplication.Idle -= OnIdle;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// This static helper and the ones after it cast the factory to a ClassReference and answer
		/// through TObjectHelper.
		/// </summary>
		[TMethod(0x4)]
		public static string ClassName(InteropComponentDesignerFactory Self)
		{
			string result;
			result = TObjectHelper.ClassName(((ClassReference) (Self)));
			return result;
		}

		[TMethod(0x4)]
		public static bool ClassNameIs(InteropComponentDesignerFactory Self, [In] string Name)
		{
			bool result;
			result = TObjectHelper.ClassNameIs(((ClassReference) (Self)), Name);
			return result;
		}

		[TMethod(0x4)]
		[return: TAliasType(typeof (ClassReference))]
		public static ClassReference ClassParent(InteropComponentDesignerFactory Self)
		{
			ClassReference result;
			result = TObjectHelper.ClassParent(((ClassReference) (Self)));
			return result;
		}

		[TMethod(0x4)]
		public static Type ClassInfo(InteropComponentDesignerFactory Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(((ClassReference) (Self)));
			return result;
		}

		[TMethod(0x4)]
		public static bool InheritsFrom(InteropComponentDesignerFactory Self, ClassReference AClass)
		{
			bool result;
			result = TObjectHelper.InheritsFrom(((ClassReference) (Self)), AClass);
			return result;
		}

		[TMethod(0x4)]
		public static System.Reflection.MemberInfo MethodAddress(InteropComponentDesignerFactory Self, [In] string AName)
		{
			System.Reflection.MemberInfo result;
			result = TObjectHelper.MethodAddress(((ClassReference) (Self)), AName);
			return result;
		}

		[TMethod(0x4)]
		public static string MethodName(InteropComponentDesignerFactory Self, System.Reflection.MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(((ClassReference) (Self)), ACode);
			return result;
		}

		/// <summary>
		/// Looks up a field by name on this instance through TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			object result;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof (ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the Interop class initializer to run before this class is used, because nearly
		/// every method goes through Interop's static members.
		/// </summary>
		static TInteropComponentDesigner()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Interop).TypeHandle);
		}

		public TInteropComponentDesigner()
		{
		}
	}
}

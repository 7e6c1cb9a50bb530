/*
 * Base for a Windows service hosted as a data module. Main copies the start arguments, registers
 * the handler that GetServiceController supplies, and runs DoStart, which starts a TServiceThread
 * and blocks until that thread ends. Controller posts each control code to the thread as message
 * 1025, and the thread calls back into the Do methods, which move Status through its pending
 * states. Setting Status reports it through ReportStatus, which builds the report from the type,
 * start and accepted-command settings held in the properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinSvc;
namespace Elrevia.Vcl.SvcMgr
{
	
	/// <summary>
	/// SvcMgr
	/// </summary>
	public abstract partial class TService : TDataModule
	{
		private bool FAllowStop;
		private bool FAllowPause;
		/// <summary>
		/// Owned collection, created in the constructor and freed in Dispose; the Dependencies
		/// setter passes values into it rather than replacing it.
		/// </summary>
		private TDependencies FDependencies;
		private string FDisplayName_;
		private uint FErrCode;
		private TErrorSeverity FErrorSeverity;
		private TEventLogger FEventLogger;
		private bool FInteractive;
		private string FLoadGroup;
		private TStringList FParamsList;
		private string FPassword;
		private string FServiceStartName;
		/// <summary>
		/// Worker thread created by DoStart and freed when it finishes; Controller and the stop,
		/// pause and shutdown paths use it.
		/// </summary>
		private TServiceThread FThread;
		private TServiceType FServiceType;
		private TStartType FStartType;
		private TCurrentStatus FStatus;
		/// <summary>
		/// Handle from RegisterServiceCtrlHandler in Main; 0 means registration failed, and
		/// ReportStatus passes it to SetServiceStatus.
		/// </summary>
		private int FStatusHandle;
		private uint FTagID;
		private int FWaitHint;
		private uint FWin32ErrCode;
		private TServiceEvent FBeforeInstall;
		private TServiceEvent FAfterInstall;
		private TServiceEvent FBeforeUninstall;
		private TServiceEvent FAfterUninstall;
		private TContinueEvent FOnContinue;
		private TServiceEvent FOnExecute;
		private TPauseEvent FOnPause;
		private TServiceEvent FOnShutdown;
		private TStartEvent FOnStart;
		private TStopEvent FOnStop;
		
		#region Delphi Event Methods
		
		/// <summary>
		/// Falls back to the component name when no display name has been set.
		/// </summary>
		internal string GetDisplayName()
		{
			if (!string.IsNullOrEmpty(FDisplayName_)) return FDisplayName_;
			else						return get_Name();
		}
		
		internal int GetParamCount()
		{
			return FParamsList.Count;
		}
		
		internal string GetParam(int Index)
		{
			return FParamsList.get_Strings(Index);
		}
		
		internal void SetStatus(TCurrentStatus Value)
		{
			FStatus = Value;
			// The value is always stored, but the report is skipped while the component state has
			// the bit with value 16 set.
			if (((int) TComponentHelper.get_ComponentState(this) & 16) == 0) ReportStatus();
		}
		
		internal void SetDependencies(TDependencies Value)
		{
			// Hands Value to Assign on the existing collection, so FDependencies stays the object
			// created in the constructor.
			FDependencies.Assign(Value);
		}
		
		/// <summary>
		/// Strings are immutable, so replacing one character rebuilds the string; Index must be
		/// below the current length or the array write throws.
		/// </summary>
		private static void SetChar(ref string S, int Index, char C)
		{
			char[] Chars = S.ToCharArray();
			Chars[Index] = C;
			S = new string(Chars);
		}
		
		/// <summary>
		/// Builds a list of names, each ended by a NUL character, with group names prefixed by '+'
		/// and one extra NUL closing the list. Example with A (plain) and B (group): the first pass
		/// sums 2 + 3 = 5, plus 1 for the closing NUL gives 6; the second pass writes A, NUL, +, B,
		/// NUL, NUL. With no dependencies the result is the empty string.
		/// </summary>
		internal string ConstructDependencies()
		{
			int k, g, i, MAXDEP;
			string Result = "";
			string Keep;
			int ALen = 0;
			// The first pass sizes the buffer: each name's length plus one for its NUL, plus one
			// more for a group's '+'. A null name counts as empty.
			int V1 = FDependencies.Count - 1;
			if (V1 >= 0) {
				i = 0;
				do {
					Keep = FDependencies[i].Name;
					ALen += (Keep != null?Keep.Length:0) + 1;
					if (FDependencies[i].IsGroup) ALen++;
					i++;
				} while ( i <= V1);
			}
			if (ALen != 0) {
				// This adds one slot for the closing NUL. The buffer is padded with spaces to
				// exactly this length, and the second pass overwrites every slot.
				ALen++;
				if (Result == null) Result = string.Empty;
				if (ALen > Result.Length) 
					Result = Result.PadRight(ALen);
				else
					Result = Result.Substring(0, ALen);
				k = 0;
				int V2 = FDependencies.Count - 1;
				if (V2 >= 0) {
					i = 0;
					do {
						if (FDependencies[i].IsGroup) {
							SetChar(ref Result, k, '+');
							k++;
						}
						Keep = FDependencies[i].Name;
						// Padding the name with one NUL to length + 1 lets the loop below copy the
						// name and its terminator together.
						ALen = (Keep!=null?Keep.Length:0) + 1;
						if (Keep == null) Keep = string.Empty;
						if (ALen > Keep.Length) 
							Keep = Keep.PadRight(ALen, (char) 0);
						else
							Keep = Keep.Substring(0, ALen);
						MAXDEP = ALen;
						for (g = 1; g <= MAXDEP; g++) {
							SetChar(ref Result, k, Keep[g-1]);
							k++;
						}
						i++;
					} while ( i <= V2);
				}
				SetChar(ref Result, k, (char) 0);
			}
			return Result;
		}
		
		
		internal int GetServiceType()
		{
			// Starts from the AcceptedControls entry for the service type.
			int Result = Unit.AcceptedControls[(byte) FServiceType];
			// An interactive Win32 service adds the flag 256.
			if (FServiceType == TServiceType.stWin32 && Interactive) Result |= 256;
			// With more than one service in the application, the bit with value 16 is flipped and
			// 32 is set. Because ^ binds tighter than |, a value of 16 becomes 32.
			if (FServiceType == TServiceType.stWin32 && Unit.Application.ServiceCount > 1) 
				Result = Result ^ 16 | 32;
			return Result;
		}
		
		internal int GetStartType()
		{
			int Result = Unit.StatusValues[(byte) FStartType];
			TStartType V1 = FStartType;
			// For the first two TStartType values, the table entry is replaced by 2 unless the
			// service is a device.
			if ((byte)V1 < 2 && FServiceType != TServiceType.stDevice) Result = 2;
			return Result;
		}
		
		internal int GetErrorControl()
		{
			return ErrorControlMap.Codes[(byte) FErrorSeverity];
		}
		
		internal int GetAcceptedCmdsFlags()
		{
			// 4 is always set; 1 and 2 are added when stopping and pausing are allowed, so
			// AllowStop without AllowPause gives 5.
			int Result = 4;
			if (FAllowStop) Result |= 1;
			if (FAllowPause) Result |= 2;
			return Result;
		}
		
		/// <summary>
		/// Assigning any handler, even null, turns AllowPause on; removing the handler does not
		/// turn it off.
		/// </summary>
		internal void SetOnContinue(TContinueEvent Value)
		{
			FOnContinue = Value;
			FAllowPause = true;
		}
		
		internal void SetOnPause(TPauseEvent Value)
		{
			FOnPause = Value;
			FAllowPause = true;
		}
		
		/// <summary>
		/// Assigning a handler, or null, always turns AllowStop on.
		/// </summary>
		internal void SetOnStop(TStopEvent Value)
		{
			FOnStop = Value;
			FAllowStop = true;
		}
		
		/// <summary>
		/// Returns false before DoStart has created the thread and after the thread has been freed.
		/// </summary>
		internal bool GetTerminated()
		{
			bool Result = false;
			if (FThread != null) Result = FThread.Terminated;
			return Result;
		}
		
		internal bool StoreDependencies()
		{
			return FDependencies.Count > 0;
		}
		
		/// <summary>
		/// Interactive mode and a logon account exclude each other. Switching interactive on clears
		/// the password and the start name, and SetPassword and SetServiceStartName switch it off
		/// when given a non-empty value. The calls cannot recurse, because clearing passes an empty
		/// value and switching off passes false.
		/// </summary>
		internal void SetInteractive(bool Value)
		{
			if (Value != FInteractive) {
				if (Value) {
					SetPassword("");
					SetServiceStartName("");
				}
				FInteractive = Value;
			}
		}
		
		internal void SetPassword([In] string Value)
		{
			// Null and empty are treated as equal, so changing between them does nothing.
			if ((Value ?? "") != (FPassword ?? "")) {
				if (!string.IsNullOrEmpty(Value)) SetInteractive(false);
				FPassword = Value;
			}
		}
		
		internal void SetServiceStartName([In] string Value)
		{
			if ((Value ?? "") != (FServiceStartName ?? "")) {
				if (!string.IsNullOrEmpty(Value)) SetInteractive(false);
				FServiceStartName = Value;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Called with an argument count and an array of string pointers; each pointer is read at
		/// ArgNum * IntPtr.Size and appended to FParamsList. A failed registration (handle 0) is
		/// logged and the service never starts. Otherwise DoStart blocks here until the worker
		/// thread ends.
		/// </summary>
		protected internal void Main(uint Argc, IntPtr Argv)
		{
			int ArgNum;
			WinSvc.LPHANDLER_FUNCTION CtrlHandler;
			for (ArgNum = 0; ArgNum <= (int) Argc - 1; ArgNum++)
				FParamsList.Add(Marshal.PtrToStringAuto(Marshal.ReadIntPtr(Argv, ArgNum * IntPtr.Size)));
			CtrlHandler = GetServiceController();
			FStatusHandle = (int) WinSvc.Unit.RegisterServiceCtrlHandler(get_Name(), CtrlHandler);
			if (FStatusHandle == 0) LogMessage(Elrevia.Vcl.Units.SysUtils.SysErrorMessage((int) Windows.Unit.GetLastError()), 1U, 0, 0);
			else DoStart();
		}
		
		/// <summary>
		/// Derived classes supply the handler delegate that Main registers with the service
		/// manager.
		/// </summary>
		public abstract WinSvc.LPHANDLER_FUNCTION GetServiceController();
		
		protected internal void Controller(uint CtrlCode)
		{
			// Runs on the caller's thread. The control code travels as wParam of message 1025,
			// which ProcessRequests handles on the service thread. FThread must already exist, so
			// this depends on DoStart having created it.
			Windows.Unit.PostThreadMessage((uint) FThread.ThreadID, 1025U, (int) CtrlCode, 0);
			// DoPause suspends the service thread, so it is resumed here; otherwise it would never
			// read the posted message.
			if (FThread.Suspended) FThread.Resume();
		}
		
		/// <summary>
		/// Blocks for the whole life of the service: the thread is resumed, waited for and freed.
		/// The finally block sets Status to stopped whether the thread ended normally or the code
		/// threw. Exceptions, including one from that final status report, are logged rather than
		/// rethrown.
		/// </summary>
		protected internal virtual void DoStart()
		{
			try {
				Status = TCurrentStatus.csStartPending;
				try {
					FThread = new TServiceThread(this);
					FThread.Resume();
					FThread.WaitFor();
					object Thread = FThread;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Thread);
					FThread = Thread as TServiceThread;
				} finally {
					Status = TCurrentStatus.csStopped;
				}
			} catch (System.Exception E) {
				LogMessage(Elrevia.Vcl.Units.SysUtils.Format(Consts.Unit.SServiceFailed, new object[]{Consts.Unit.SExecute, E.Message}), 1U, 0, 0);
			}
		}
		
		/// <summary>
		/// OnStop may clear Result to refuse the stop. On refusal the thread keeps running, and
		/// ProcessRequests restores the previous status.
		/// </summary>
		protected internal virtual bool DoStop()
		{
			bool Result = true;
			Status = TCurrentStatus.csStopPending;
			if (FOnStop != null) FOnStop(this, ref Result);
			if (Result) FThread.Terminate();
			return Result;
		}
		
		/// <summary>
		/// Runs on the service thread from ProcessRequests, so Suspend pauses that thread itself
		/// until Controller resumes it for the next control message.
		/// </summary>
		protected internal virtual bool DoPause()
		{
			bool Result = true;
			Status = TCurrentStatus.csPausePending;
			if (FOnPause != null) FOnPause(this, ref Result);
			if (Result) {
				Status = TCurrentStatus.csPaused;
				FThread.Suspend();
			}
			return Result;
		}
		
		/// <summary>
		/// Only changes the status, because Controller has already resumed the thread before this
		/// message is processed.
		/// </summary>
		protected internal virtual bool DoContinue()
		{
			bool Result = true;
			Status = TCurrentStatus.csContinuePending;
			if (FOnContinue != null) FOnContinue(this, ref Result);
			if (Result) Status = TCurrentStatus.csRunning;
			return Result;
		}
		
		protected internal virtual void DoInterrogate()
		{
			ReportStatus();
		}
		
		/// <summary>
		/// There is no veto, and the thread is terminated even if OnShutdown throws.
		/// </summary>
		protected internal virtual void DoShutdown()
		{
			Status = TCurrentStatus.csStopPending;
			try {
				if (FOnShutdown != null) FOnShutdown(this);
			} finally {
				FThread.Terminate();
			}
		}
		
		/// <summary>
		/// Accepts any other code by default. An override that returns false makes ProcessRequests
		/// restore the previous status.
		/// </summary>
		protected internal virtual bool DoCustomControl(uint CtrlCode)
		{
			bool Result = true;
			return Result;
		}
		
		/// <summary>
		/// Sets the defaults: Win32 type, automatic start, normal error severity, a wait hint of
		/// 5000, and stop and pause allowed.
		/// </summary>
		public TService(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCreateNewMarker))] TCreateNewMarker UnusedParam) : base(AOwner, Dummy, default(TCreateNewMarker))
		{
			FWaitHint = 5000;
			FInteractive = false;
			FServiceType = TServiceType.stWin32;
			FParamsList = new TStringList();
			FDependencies = new TDependencies(this);
			FErrorSeverity = TErrorSeverity.esNormal;
			FStartType = TStartType.stAuto;
			FTagID = 0U;
			FAllowStop = true;
			FAllowPause = true;
		}
		
		/// <summary>
		/// Frees the owned dependencies, the parameter list and the lazily created event logger,
		/// then the base. Disposed_ makes repeated calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_) {
				object Dependencies_ = FDependencies;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Dependencies_);
				FDependencies = Dependencies_ as TDependencies;
				object ParamsList = FParamsList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ParamsList);
				FParamsList = ParamsList as TStringList;
				object EventLogger = FEventLogger;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref EventLogger);
				FEventLogger = EventLogger as TEventLogger;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Builds a fresh status record on each call; no commands are accepted while the start is
		/// pending.
		/// </summary>
		public void ReportStatus()
		{
			_SERVICE_STATUS ServiceStatus = new _SERVICE_STATUS();
			ServiceStatus.dwWaitHint = (uint) FWaitHint;
			ServiceStatus.dwServiceType = (uint) GetServiceType();
			if (FStatus == TCurrentStatus.csStartPending) ServiceStatus.dwControlsAccepted = 0;
			else ServiceStatus.dwControlsAccepted = (uint) GetAcceptedCmdsFlags();
			// The checkpoint is advanced only when the status is in the PendingStatuses bit set
			// (only ordinals below 8 are tested) and matches Unit.CurrentStatus; otherwise it is
			// 0.
			if (((byte) FStatus < 8 ? (byte) Unit.PendingStatuses & (1 << (byte) FStatus) : 0) != 0 && FStatus == Unit.CurrentStatus) 
				ServiceStatus.dwCheckPoint++;
			else ServiceStatus.dwCheckPoint = 0;
			// Maps TCurrentStatus to the reported state through the StatusTransitions table.
			ServiceStatus.dwCurrentState = (uint) Unit.StatusTransitions[(byte) FStatus];
			ServiceStatus.dwWin32ExitCode = FWin32ErrCode;
			ServiceStatus.dwServiceSpecificExitCode = FErrCode;
			// A nonzero service-specific code forces the Win32 exit code to 1066, overriding
			// Win32ErrCode.
			if (FErrCode != 0) ServiceStatus.dwWin32ExitCode = 1066;
			// A failed report is logged, not thrown.
			if (WinSvc.Unit.SetServiceStatus((uint) FStatusHandle, ref ServiceStatus) == 0) LogMessage(Elrevia.Vcl.Units.SysUtils.SysErrorMessage((int) Windows.Unit.GetLastError()), 1U, 0, 0);
		}
		
		/// <summary>
		/// Creates the event logger on first use, named after the component, so it is built only if
		/// something is logged.
		/// </summary>
		public void LogMessage(string Message, [DefaultParameterValue(1U)] uint EventType, [DefaultParameterValue(0)] int Category, [DefaultParameterValue(0)] int ID)
		{
			if (FEventLogger == null) FEventLogger = new TEventLogger(get_Name());
			FEventLogger.LogMessage(Message, EventType, (ushort) Category, (uint) ID);
		}
		
		#region Delphi/Elrevia Properties
		[Browsable(false)]
		public uint ErrCode
		{
			get { return FErrCode; }
			set { FErrCode = value; }
		}
		
		[Browsable(false)]
		public int ParamCount {
			get { return GetParamCount(); }
		}
		
		/// <summary>
		/// Read-only access to the start arguments collected in Main, with ParamCount as the bound.
		/// </summary>
		[IndexerName("Param")]
		[Browsable(false)]
		public string this[int Index]
		{
			get { return GetParam(Index); }
		}
		
		[Browsable(false)]
		public TServiceThread ServiceThread {
			get { return FThread; }
		}
		
		[Browsable(false)]
		public TCurrentStatus Status
		{
			get { return FStatus; }
			set { SetStatus(value); }
		}
		
		[Browsable(false)]
		public bool Terminated {
			get { return GetTerminated(); }
		}
		
		[Browsable(false)]
		public uint Win32ErrCode
		{
			get { return FWin32ErrCode; }
			set { FWin32ErrCode = value; }
		}
		
		#endregion
		
		#region Delphi/Elrevia Published-Properties
		[DefaultValue((short) - 1)][Browsable(true)]
		public bool AllowStop
		{
			get { return FAllowStop; }
			set { FAllowStop = value; }
		}
		
		[Browsable(true)][DefaultValue((short) - 1)]
		public bool AllowPause
		{
			get { return FAllowPause; }
			set { FAllowPause = value; }
		}
		
		public TDependencies Dependencies
		{
			get { return FDependencies; }
			set { SetDependencies(value); }
		}
		
		/// <summary>
		/// Returns true only when the collection has at least one item.
		/// </summary>
		public bool stored_Dependencies()
		{
			return StoreDependencies();
		}
		
		[Browsable(true)]
		public string DisplayName
		{
			get { return GetDisplayName(); }
			set { FDisplayName_ = value; }
		}
		
		[DefaultValue((short) 1)]
		[Browsable(true)]
		public TErrorSeverity ErrorSeverity
		{
			get { return FErrorSeverity; }
			set { FErrorSeverity = value; }
		}
		
		[Browsable(true)][DefaultValue((short) 0)]
		public bool Interactive
		{
			get { return FInteractive; }
			set { SetInteractive(value); }
		}
		
		[Browsable(true)]
		public string LoadGroup
		{
			get { return FLoadGroup; }
			set { FLoadGroup = value; }
		}
		
		[Browsable(true)]
		public string Password
		{
			[param: In]
			set { SetPassword(value); }
			
			get { return FPassword; }
		}
		
		[Browsable(true)]
		public string ServiceStartName
		{
			[param: In]
			set { SetServiceStartName(value); }
			
			get { return FServiceStartName; }
		}
		
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TServiceType ServiceType
		{
			get { return FServiceType; }
			set { FServiceType = value; }
		}
		
		[DefaultValue((short) 2)]
		[Browsable(true)]
		public TStartType StartType
		{
			get { return FStartType; }
			set { FStartType = value; }
		}
		
		[DefaultValue(0)]
		[Browsable(true)]
		public uint TagID
		{
			get { return FTagID; }
			set { FTagID = value; }
		}
		
		[DefaultValue(5000)]
		[Browsable(true)]
		public int WaitHint
		{
			get { return FWaitHint; }
			set { FWaitHint = value; }
		}
		
		/// <summary>
		/// Each event holds a single handler: add replaces any earlier one, and remove clears it
		/// only when given that same delegate. Every accessor locks on this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TServiceEvent get_BeforeInstall() { return FBeforeInstall; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeInstall(TServiceEvent Value) { FBeforeInstall = Value; }
		public event TServiceEvent BeforeInstall {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_BeforeInstall(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_BeforeInstall() == value) set_BeforeInstall(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TServiceEvent get_AfterInstall() { return FAfterInstall; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterInstall(TServiceEvent Value) { FAfterInstall = Value; }
		public event TServiceEvent AfterInstall {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_AfterInstall(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_AfterInstall() == value) set_AfterInstall(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TServiceEvent get_BeforeUninstall() { return FBeforeUninstall; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeUninstall(TServiceEvent Value) { FBeforeUninstall = Value; }
		public event TServiceEvent BeforeUninstall {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_BeforeUninstall(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_BeforeUninstall() == value) set_BeforeUninstall(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TServiceEvent get_AfterUninstall() { return FAfterUninstall; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterUninstall(TServiceEvent Value) { FAfterUninstall = Value; }
		public event TServiceEvent AfterUninstall {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_AfterUninstall(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_AfterUninstall() == value) set_AfterUninstall(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContinueEvent get_OnContinue() { return FOnContinue; }
		/// <summary>
		/// Routed through SetOnContinue, so adding or removing the handler sets AllowPause. The
		/// same holds for OnPause, and for OnStop with AllowStop.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContinue(TContinueEvent Value) { SetOnContinue(Value); }
		public event TContinueEvent OnContinue {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnContinue(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnContinue() == value) set_OnContinue(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TServiceEvent get_OnExecute() { return FOnExecute; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExecute(TServiceEvent Value) { FOnExecute = Value; }
		public event TServiceEvent OnExecute {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnExecute(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnExecute() == value) set_OnExecute(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TPauseEvent get_OnPause() { return FOnPause; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPause(TPauseEvent Value) { SetOnPause(Value); }
		public event TPauseEvent OnPause {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnPause(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnPause() == value) set_OnPause(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TServiceEvent get_OnShutdown() { return FOnShutdown; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnShutdown(TServiceEvent Value) { FOnShutdown = Value; }
		public event TServiceEvent OnShutdown {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnShutdown(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnShutdown() == value) set_OnShutdown(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartEvent get_OnStart() { return FOnStart; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStart(TStartEvent Value) { FOnStart = Value; }
		public event TStartEvent OnStart {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnStart(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnStart() == value) set_OnStart(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStopEvent get_OnStop() { return FOnStop; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStop(TStopEvent Value) { SetOnStop(Value); }
		public event TStopEvent OnStop {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnStop(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnStop() == value) set_OnStop(null); }
		}
		#endregion
		
		/// <summary>
		/// Convenience constructor that passes the default extra arguments.
		/// </summary>
		public TService(System.ComponentModel.Component AOwner) : this(AOwner, 0, default(TCreateNewMarker))
		{
		}
	}
}

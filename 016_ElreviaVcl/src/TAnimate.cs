/*
 * Wraps the native animation common control as a windowed control that plays an AVI clip from a
 * file, a resource (by handle, name or id) or a common AVI. Each source setter clears the source
 * fields it competes with and then closes or resets the control, and GetActualResId and
 * CreateAviStream resolve whichever source remains. Open state changes only through SetOpen, and
 * play state through SetActive, Play and Stop. When the window is destroyed and recreated,
 * DestroyWnd keeps the open and active flags, and CreateWnd calls UpdateActiveState to reopen and
 * replay. While the form is streaming in, a true Active is parked in FStreamedActive until Loaded
 * applies it. FStopCount pairs each Stop call with one AVN_STOP notification, so OnStop fires only
 * once per stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TAnimate : TWinControl
	{
		/// <summary>
		/// Bit masks tested against the component state. The Loading bit defers frame, repetition
		/// and reset side effects, Reading defers Active, and Designing changes non-client sizing
		/// and hit testing.
		/// </summary>
		private const int ComponentLoading = 1;
		private const int ComponentReading = 2;
		private const int ComponentDesigning = 16;
		private const int WM_SIZE = 0x0005;
		private const int WM_WINDOWPOSCHANGED = 0x0047;
		private const int WM_NCCALCSIZE = 0x0083;
		private const int WM_NCHITTEST = 0x0084;
		private const int CM_COLORCHANGED = 0xB00D;
		private const int CN_COMMAND = 0xBD11;
		/// <summary>
		/// Sent by Seek and Stop with wParam 1 and the from and to frames packed into the low and
		/// high words of lParam.
		/// </summary>
		private const uint ACM_PLAY = 0x0465;
		private const int AVN_START = 1;
		private const int AVN_STOP = 2;
		private const int HTCLIENT = 1;
		private const int ICC_ANIMATE_CLASS = 0x0080;
		private const int fmOpenRead = 0x0000;
		private const int fmShareDenyNone = 0x0040;

		[CLSCompliant(false), ComVisible(false)]
		public partial class Meta : TWinControl.mg
		{
		  public Meta()
		  {
		    FInstanceTypeHandle = typeof(TAnimate).TypeHandle;
		    FClassParent = TWinControl.mg.atk;
		  }

		  static Meta()
		  {
		    bdm = new TAnimate.Meta();
		    RuntimeHelpers.RunClassConstructor(typeof(TAnimate).TypeHandle);
		  }

		  public override object __n44d8890f883820620ec58307(Component AOwner)
		  {
		    object Result;
		    Result = new TAnimate(AOwner);
		    return Result;
		  }

		}
		/// <summary>
		/// Opens on demand and throws the resource-string exception when the open fails. Seek
		/// relies on this, so a seek with no usable source raises instead of sending a message to a
		/// closed control.
		/// </summary>
		internal void CheckOpen()
		{
		  SetOpen(true);
		  if (!Open)
		    throw ExceptionHelper.CreateRes(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SCannotOpenAVI"));
		}

		/// <summary>
		/// Snapshot of all five source fields. SetFileName takes it before changing anything so
		/// that it can roll back if reopening throws.
		/// </summary>
		internal void GetAnimateParams(ref TAnimateParams Params)
		{
		  Params.FileName = FFileName;
		  Params.CommonAVI = FCommonAVI;
		  Params.ResHandle = FResHandle;
		  Params.ResName = FResName;
		  Params.ResId = FResId;
		}

		internal void SetAnimateParams([In] TAnimateParams Params)
		{
		  FFileName = Params.FileName;
		  FCommonAVI = Params.CommonAVI;
		  FResHandle = Params.ResHandle;
		  FResName = Params.ResName;
		  FResId = Params.ResId;
		}

		/// <summary>
		/// Picks the source by precedence: common AVI, then file name, then resource name, then
		/// resource id. The result is a string or an int, and CreateAviStream branches on that
		/// runtime type.
		/// </summary>
		internal object GetActualResId()
		{
		  object Result;
		  if (FCommonAVI != TCommonAVI.aviNone)
		    Result = hi.CommonAVIId[(int) FCommonAVI];
		  else
		    if (Elrevia.Delphi.Units.System.CompareStr(FFileName, "") != 0)
		      Result = FFileName;
		    else
		      if (Elrevia.Delphi.Units.System.CompareStr(FResName, "") != 0)
		        Result = FResName;
		      else
		        Result = FResId;
		  return Result;
		}

		/// <summary>
		/// Reads three 4-byte integers at fixed stream offsets into the frame count, width and
		/// height fields. A field is read only when Seek reports exactly the requested position, so
		/// a short stream leaves the earlier value in place. The stream is freed in finally even if
		/// a read throws.
		/// </summary>
		internal void GetFrameInfo()
		{
		  TStream Res = CreateAviStream(this);
		  try
		  {
		    if (Res.Seek(Convert.ToInt64(0x30), TSeekOrigin.soBeginning) == 0x30)
		      Res.ReadBuffer(ref FFrameCount, Convert.ToInt32(4));
		    if (Res.Seek(Convert.ToInt64(0x40), TSeekOrigin.soBeginning) == 0x40)
		      Res.ReadBuffer(ref FFrameWidth, Convert.ToInt32(4));
		    if (Res.Seek(Convert.ToInt64(0x44), TSeekOrigin.soBeginning) == 0x44)
		      Res.ReadBuffer(ref FFrameHeight, Convert.ToInt32(4));
		  }
		  finally
		  {
		    Res.Free();
		  }
		}

		/// <summary>
		/// While the component is being read, only a true value is remembered, for Loaded to
		/// replay. Otherwise the call acts only on a real change: true plays StartFrame to
		/// StopFrame with Repetitions, and false stops.
		/// </summary>
		internal void SetActive(bool Value)
		{
		  if (((int) TComponentHelper.get_ComponentState(this) & ComponentReading) != 0)
		  {
		    if (Value)
		      FStreamedActive = true;
		  }
		  else
		    if (FActive != Value)
		    {
		      if (Value)
		        Play((ushort) FStartFrame, (ushort) FStopFrame, FRepetitions);
		      else
		        Stop();
		    };
		}

		/// <summary>
		/// The comparison ignores case, so changing only the case of the name does nothing. Setting
		/// a file name clears every other source. An empty name just closes; any other name resets,
		/// which reopens through Seek. If that throws, the saved parameters are restored before the
		/// exception is rethrown, so the properties never describe a source that failed to open.
		/// </summary>
		internal void SetFileName(string Value)
		{
		  int n;
		  TAnimateParams Params = default(TAnimateParams);
		  string stemp = FFileName;
		  n = Elrevia.Vcl.Units.SysUtils.WideCompareText(stemp, Value);
		  if (n != 0)
		  {
		    GetAnimateParams(ref Params);
		    try
		    {
		      FFileName = Value;
		      FCommonAVI = TCommonAVI.aviNone;
		      FResHandle = IntPtr.Zero;
		      FResName = "";
		      FResId = Convert.ToInt32(0);
		      if (Elrevia.Delphi.Units.System.CompareStr(FFileName, "") == 0)
		        SetOpen(false);
		      else
		        Reset();
		    }
		    catch (Exception E)
		    {
		      // Exceptions raised as non-Exception objects are unwrapped, so CurrentException
		      // holds the object that was actually raised.
		      object RaisedObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
		      Elrevia.Delphi.Units.System.CurrentException = RaisedObject;
		      SetAnimateParams(Params);
		      throw ;
		    }
		  }
		}

		/// <summary>
		/// Center, Timers and Transparent all become window styles in CreateParams. Changing any of
		/// them therefore recreates the window.
		/// </summary>
		internal void SetCenter(bool Value)
		{
		  if (FCenter != Value)
		  {
		    FCenter = Value;
		    RecreateWnd();
		  }
		}

		internal void SetCommonAVI(TCommonAVI Value)
		{
		  if (FCommonAVI != Value)
		  {
		    // A recreate is flagged only when moving away from no common AVI and the control
		    // library version is below 262215. Both the old and new values must be tested before
		    // FCommonAVI is overwritten.
		    FRecreateNeeded = FCommonAVI == TCommonAVI.aviNone && Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215;
		    FCommonAVI = Value;
		    FFileName = "";
		    FResHandle = IntPtr.Zero;
		    FResName = "";
		    FResId = Convert.ToInt32(0);
		    if (Value == TCommonAVI.aviNone)
		      SetOpen(false);
		    else
		      Reset();
		  };
		}

		/// <summary>
		/// Opening records InternalOpen's success and then autosizes to the frame. Closing leaves
		/// FOpen true when InternalClose fails. Repeated calls with the current value do nothing.
		/// </summary>
		internal void SetOpen(bool Value)
		{
		  if (FOpen != Value)
		  {
		    if (Value)
		    {
		      FOpen = InternalOpen();
		      if (AutoSize)
		        AdjustSize();
		    }
		    else
		      FOpen = !InternalClose();
		  };
		}

		/// <summary>
		/// A changed repetition count stops playback outside loading. The new count takes effect
		/// only on the next Play.
		/// </summary>
		internal void SetRepetitions(int Value)
		{
		  if (FRepetitions != Value)
		  {
		    FRepetitions = Value;
		    if (((int) TComponentHelper.get_ComponentState(this) & ComponentLoading) == 0)
		      Stop();
		  };
		}

		/// <summary>
		/// A new handle closes the control but does not reset it, so the clip opens again on the
		/// next CheckOpen or UpdateActiveState. ResName and ResId are kept and resolved against
		/// this handle.
		/// </summary>
		internal void SetResHandle([THandle] nint Value)
		{
		  if (FResHandle != Value)
		  {
		    FResHandle = Value;
		    FRecreateNeeded = Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215;
		    FCommonAVI = TCommonAVI.aviNone;
		    FFileName = "";
		    SetOpen(false);
		  };
		}

		internal void SetResId(int Value)
		{
		  if (FResId != Value)
		  {
		    FResId = Value;
		    // The recreate is skipped when no common AVI or file name was set, or when the library
		    // version is at least 262215. For example, with a file name set on an older version,
		    // the flag becomes true.
		    FRecreateNeeded = !(FCommonAVI == TCommonAVI.aviNone && Elrevia.Delphi.Units.System.CompareStr(FFileName, "") == 0 || Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215);
		    FCommonAVI = TCommonAVI.aviNone;
		    FFileName = "";
		    FResName = "";
		    if (Value == 0)
		      SetOpen(false);
		    else
		      Reset();
		  };
		}

		internal void SetResName(string Value)
		{
		  if (Elrevia.Delphi.Units.System.CompareStr(FResName, Value) != 0)
		  {
		    FResName = Value;
		    // Unlike SetResId, the version check here applies only when no common AVI was set. A
		    // previous common AVI therefore always flags a recreate.
		    FRecreateNeeded = !(FCommonAVI == TCommonAVI.aviNone && (Elrevia.Delphi.Units.System.CompareStr(FFileName, "") == 0 || Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215));
		    FCommonAVI = TCommonAVI.aviNone;
		    FFileName = "";
		    FResId = Convert.ToInt32(0);
		    if (Elrevia.Delphi.Units.System.CompareStr(Value, "") == 0)
		      SetOpen(false);
		    else
		      Reset();
		  };
		}

		internal void SetTimers(bool Value)
		{
		  if (FTimers != Value)
		  {
		    FTimers = Value;
		    RecreateWnd();
		  }
		}

		internal void SetTransparent(bool Value)
		{
		  if (FTransparent != Value)
		  {
		    FTransparent = Value;
		    RecreateWnd();
		  }
		}

		/// <summary>
		/// Outside loading, the control stops and then shows the new first frame. Seek calls
		/// CheckOpen, so this can throw when the source cannot be opened.
		/// </summary>
		internal void SetStartFrame(short Value)
		{
		  if (FStartFrame != Value)
		  {
		    FStartFrame = Value;
		    if (((int) TComponentHelper.get_ComponentState(this) & ComponentLoading) == 0)
		    {
		      Stop();
		      Seek(Value);
		    }
		  };
		}

		internal void SetStopFrame(short Value)
		{
		  if (FStopFrame != Value)
		  {
		    FStopFrame = Value;
		    if (((int) TComponentHelper.get_ComponentState(this) & ComponentLoading) == 0)
		      Stop();
		  };
		}

		/// <summary>
		/// Reopens after window creation. FActive is cleared first so that SetActive sees a change
		/// and issues Play again, instead of treating the call as a no-op.
		/// </summary>
		internal void UpdateActiveState()
		{
		  if (((int) TComponentHelper.get_ComponentState(this) & ComponentLoading) == 0)
		  {
		    SetOpen(true);
		    if (FActive)
		    {
		      FActive = false;
		      SetActive(true);
		    }
		  }
		}

		[MessageMethod(WM_NCCALCSIZE)]
		public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
		{
		  // At design time the client rectangle shrinks by one pixel on every side, leaving a
		  // one-pixel non-client frame.
		  if (((int) TComponentHelper.get_ComponentState(this) & ComponentDesigning) != 0)
		  {
		    tagNCCALCSIZE_PARAMS CalcSize_Params;
		    CalcSize_Params = Message.CalcSize_Params;
		    Elrevia.Vcl.Units.Windows.InflateRect(ref CalcSize_Params.rgrc0, Convert.ToInt32(-1), Convert.ToInt32(-1));
		    Message.CalcSize_Params = CalcSize_Params;
		  };
		  base.WMNCCalcSize(ref Message);
		}

		[MessageMethod(WM_NCHITTEST)]
		public virtual void WMNCHitTest(ref TWMPosition Message)
		{
		  // At run time every point reports as client area. The non-client frame only exists at
		  // design time.
		  if (((int) TComponentHelper.get_ComponentState(this) & ComponentDesigning) == 0)
		    Message.Result = new IntPtr(HTCLIENT);
		  else
		    base.WMNCHitTest(ref Message);
		}

		[MessageMethod(WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
		  base.WMSize(ref Message);
		}

		[MessageMethod(WM_WINDOWPOSCHANGED)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
		  base.WMWindowPosChanged(ref Message);
		  // The whole window is invalidated with erase. The frame rectangle, centered when Center
		  // is set, is then validated so that UpdateWindow erases and paints only the surrounding
		  // area. Finally the frame itself is invalidated without erase. For example, a 100x80
		  // client with a 40x30 frame gives R = (30,25,70,55).
		  Elrevia.Vcl.Units.Windows.InvalidateRect(Handle, IntPtr.Zero, unchecked ((LongBool) (-1)));
		  TRect R = Elrevia.Vcl.Units.Types.Rect(Convert.ToInt32(0), Convert.ToInt32(0), FrameWidth, FrameHeight);
		  if (Center)
		    Elrevia.Vcl.Units.Types.OffsetRect(ref R, (ClientWidth - (R.Right - R.Left)) / 2, (ClientHeight - (R.Bottom - R.Top)) / 2);
		  Elrevia.Vcl.Units.Windows.ValidateRect(Handle, ref R);
		  Elrevia.Vcl.Units.Windows.UpdateWindow(Handle);
		  Elrevia.Vcl.Units.Windows.InvalidateRect(Handle, ref R, (LongBool) 0);
		}

		[MessageMethod(CM_COLORCHANGED)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
		  base.CMColorChanged(ref Message);
		  if (((int) TComponentHelper.get_ComponentState(this) & ComponentLoading) == 0)
		    RecreateWnd();
		}

		[MessageMethod(CN_COMMAND)]
		public virtual void CNCommand(ref TWMCommand Message)
		{
		  // The default handler runs first, so native processing happens before the events fire.
		  object MessageObject = Message;
		  DefaultHandler(ref MessageObject);
		  Message = MessageObject as TWMCommand;
		  switch (Message.NotifyCode)
		  {
		    case AVN_START:
		    {
		      DoStart();
		      break;
		    }
		
		    case AVN_STOP:
		    {
		      // A nonzero count means Stop already fired OnStop. This notification is absorbed by
		      // decrementing instead of firing a second OnStop.
		      if (FStopCount == Convert.ToInt32(0))
		        DoStop();
		      else
		        FStopCount--;
		      break;
		    }
		
		  }
		}

		/// <summary>
		/// Autosizing is offered only while open, and it sizes to the clip's frame dimensions. When
		/// closed, the current size is kept.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
		  bool Result;
		  if (Open)
		  {
		    Result = true;
		    NewWidth = FrameWidth;
		    NewHeight = FrameHeight;
		  }
		  else
		    Result = false;
		  return Result;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
		  // The animate class is registered before base.CreateParams so that CreateSubClass can
		  // find SysAnimate32.
		  Elrevia.Vcl.Units.ComCtrls.InitCommonControl(ICC_ANIMATE_CLASS);
		  base.CreateParams(ref Params);
		  // Below version 262215 the window class is registered with the resource module as its
		  // instance.
		  if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215)
		    Params.WindowClass.hInstance = GetActualResHandle();
		  CreateSubClass(ref Params, "SysAnimate32");
		  // Each boolean selects index 1 when true and 0 when false, and the three results are
		  // ORed into the style.
		  Params.Style = Params.Style | hk.CenterStyles[FCenter ? 1 : 0] | hk.TimerStyles[FTimers ? 1 : 0] | hk.TransparentStyles[FTransparent ? 1 : 0];
		  Params.WindowClass.style = Params.WindowClass.style & 4294967292u;
		  // The class name, instance handle and thread id are formatted as name.XXXXXXXX:XXXXXXXX.
		  // This gives each module and thread its own window class name.
		  if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215)
		    Params.WinClassName = Elrevia.Vcl.Units.SysUtils.Format("%s.%.8X:%.8X", new object[] { TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TAnimate.Meta), Elrevia.Vcl.Units.WinUtils.HInstance(), Elrevia.Vcl.Units.Windows.GetCurrentThreadId() });
		}

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected internal override void CreateWnd()
		{
		  // A new native window has nothing open, so FOpen is cleared before UpdateActiveState
		  // reopens it and replays any active clip.
		  FRecreateNeeded = false;
		  FOpen = false;
		  base.CreateWnd();
		  UpdateActiveState();
		}

		/// <summary>
		/// The clip is closed before the window goes away. The saved flags are then restored so the
		/// next CreateWnd knows to reopen and resume playback.
		/// </summary>
		protected internal override void DestroyWnd()
		{
		  bool WasActive;
		  bool WasOpen;
		  WasActive = FActive;
		  WasOpen = FOpen;
		  SetOpen(false);
		  base.DestroyWnd();
		  FOpen = WasOpen;
		  FActive = WasActive;
		}

		protected internal virtual void DoOpen()
		{
		  if (FOnOpen != null)
		    FOnOpen(this);
		}

		protected internal virtual void DoClose()
		{
		  if (FOnClose != null)
		    FOnClose(this);
		}

		protected internal virtual void DoStart()
		{
		  if (FOnStart != null)
		    FOnStart(this);
		}

		/// <summary>
		/// FActive is cleared after the handler runs, so OnStop still sees the control as active.
		/// </summary>
		protected internal virtual void DoStop()
		{
		  if (FOnStop != null)
		    FOnStop(this);
		  FActive = false;
		}

		/// <summary>
		/// Applies an Active value streamed while reading, once every other property is loaded.
		/// </summary>
		protected internal override void Loaded()
		{
		  base.Loaded();
		  if (FStreamedActive)
		    SetActive(true);
		}

		/// <summary>
		/// The defaults are a 100x80 size, autosizing, centered and transparent, with the first
		/// frame numbered 1.
		/// </summary>
		public TAnimate(Component AOwner) : base(AOwner)
		{
		  ControlStyle = ControlStyle | TControlStyle.csReflector;
		  Width = Convert.ToInt32(100);
		  Height = Convert.ToInt32(80);
		  AutoSize = true;
		  FCenter = true;
		  FStartFrame = Convert.ToInt16(1);
		  FTransparent = true;
		}

		[Browsable(false)]
		public int FrameCount
		{
		  get
		  {
		    int Result;
		    Result = FFrameCount;
		    return Result;
		  }

		}

		[Browsable(false)]
		public int FrameHeight
		{
		  get
		  {
		    int Result;
		    Result = FFrameHeight;
		    return Result;
		  }

		}

		[Browsable(false)]
		public int FrameWidth
		{
		  get
		  {
		    int Result;
		    Result = FFrameWidth;
		    return Result;
		  }

		}

		[Browsable(false)]
		public bool Open
		{
		  get
		  {
		    bool Result;
		    Result = FOpen;
		    return Result;
		  }

		  set
		  {
		    SetOpen(value);
		  }

		}

		/// <summary>
		/// Closes the control and seeks to frame 1, which reopens it through CheckOpen. Nothing
		/// happens during loading.
		/// </summary>
		public void Reset()
		{
		  if (((int) TComponentHelper.get_ComponentState(this) & ComponentLoading) == 0)
		  {
		    SetOpen(false);
		    Seek(Convert.ToInt16(1));
		  }
		}

		public void Seek(short Frame)
		{
		  CheckOpen();
		  // Frames are 1-based, so the value is decremented and placed in both halves for a
		  // one-shot play of a single frame. Frame 5 sends 0x00040004.
		  Elrevia.Vcl.Units.Windows.SendMessage(Handle, ACM_PLAY, new IntPtr(1), new IntPtr((ushort) (Frame - 1) | (ushort) (Frame - 1) << 16));
		}

		public void Stop()
		{
		  // Parks the control on StartFrame with a one-frame play, then fires OnStop directly.
		  // FStopCount is raised so the matching AVN_STOP notification does not fire OnStop again.
		  Elrevia.Vcl.Units.Windows.SendMessage(Handle, ACM_PLAY, new IntPtr(1), new IntPtr((ushort) (StartFrame - 1) | (ushort) (StartFrame - 1) << 16));
		  FActive = false;
		  FStopCount++;
		  DoStop();
		}

		[Browsable(false), THandle]
		public nint ResHandle
		{
		  [return: THandle]
		  get
		  {
		    nint Result;
		    Result = FResHandle;
		    return Result;
		  }

		  [param: THandle]
		  set
		  {
		    SetResHandle(value);
		  }

		}

		[Browsable(false)]
		public int ResId
		{
		  get
		  {
		    int Result;
		    Result = FResId;
		    return Result;
		  }

		  set
		  {
		    SetResId(value);
		  }

		}

		[Browsable(false)]
		public string ResName
		{
		  get
		  {
		    string Result;
		    Result = FResName;
		    return Result;
		  }

		  set
		  {
		    SetResName(value);
		  }

		}

		[DefaultValue((short) 0), Browsable(true)]
		public new TAlign Align
		{
		  get
		  {
		    TAlign Result;
		    Result = base.Align;
		    return Result;
		  }

		  set
		  {
		    base.Align = value;
		  }

		}

		[Browsable(true), DefaultValue((short) 0)]
		public bool Active
		{
		  get
		  {
		    bool Result;
		    Result = FActive;
		    return Result;
		  }

		  set
		  {
		    SetActive(value);
		  }

		}

		[SpecialName]
		public new TAnchors get_Anchors()
		{
		  TAnchors Result;
		  Result = base.Anchors;
		  return Result;
		}

		[SpecialName]
		public new void set_Anchors(TAnchors Value)
		{
		  base.Anchors = Value;
		}

		public new bool stored_Anchors()
		{
		  bool Result;
		  Result = base.stored_Anchors();
		  return Result;
		}

		[Browsable(true), DefaultValue((short) -1)]
		public new bool AutoSize
		{
		  get
		  {
		    bool Result;
		    Result = base.AutoSize;
		    return Result;
		  }

		  set
		  {
		    base.AutoSize = value;
		  }

		}

		[Browsable(true), DefaultValue(0)]
		public new TBorderWidth BorderWidth
		{
		  get
		  {
		    TBorderWidth Result;
		    Result = base.BorderWidth;
		    return Result;
		  }

		  set
		  {
		    base.BorderWidth = value;
		  }

		}

		[DefaultValue((short) -1), Browsable(true)]
		public bool Center
		{
		  get
		  {
		    bool Result;
		    Result = FCenter;
		    return Result;
		  }

		  set
		  {
		    SetCenter(value);
		  }

		}

		[SpecialName]
		public new TColor get_Color()
		{
		  TColor Result;
		  Result = base.Color;
		  return Result;
		}

		[SpecialName]
		public new void set_Color(TColor Value)
		{
		  base.Color = Value;
		}

		public new bool stored_Color()
		{
		  bool Result;
		  Result = base.stored_Color();
		  return Result;
		}

		[Browsable(true), DefaultValue((short) 0)]
		public TCommonAVI CommonAVI
		{
		  get
		  {
		    TCommonAVI Result;
		    Result = FCommonAVI;
		    return Result;
		  }

		  set
		  {
		    SetCommonAVI(value);
		  }

		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
		  get
		  {
		    TSizeConstraints Result;
		    Result = base.Constraints;
		    return Result;
		  }

		  [param: In]
		  set
		  {
		    base.Constraints = value;
		  }

		}

		[SpecialName]
		public new bool get_DoubleBuffered()
		{
		  bool Result;
		  Result = base.DoubleBuffered;
		  return Result;
		}

		[SpecialName]
		public new void set_DoubleBuffered(bool Value)
		{
		  base.DoubleBuffered = Value;
		}

		public new bool stored_DoubleBuffered()
		{
		  bool Result;
		  Result = base.stored_DoubleBuffered();
		  return Result;
		}

		[Browsable(true)]
		public string FileName
		{
		  get
		  {
		    string Result;
		    Result = FFileName;
		    return Result;
		  }

		  set
		  {
		    SetFileName(value);
		  }

		}

		[DefaultValue((short) -1), Browsable(true)]
		public new bool ParentColor
		{
		  get
		  {
		    bool Result;
		    Result = base.ParentColor;
		    return Result;
		  }

		  set
		  {
		    base.ParentColor = value;
		  }

		}

		[Browsable(true), DefaultValue((short) -1)]
		public new bool ParentDoubleBuffered
		{
		  get
		  {
		    bool Result;
		    Result = base.ParentDoubleBuffered;
		    return Result;
		  }

		  set
		  {
		    base.ParentDoubleBuffered = value;
		  }

		}

		[DefaultValue((short) -1), Browsable(true)]
		public new bool ParentShowHint
		{
		  get
		  {
		    bool Result;
		    Result = base.ParentShowHint;
		    return Result;
		  }

		  set
		  {
		    base.ParentShowHint = value;
		  }

		}

		[DefaultValue(0), Browsable(true)]
		public int Repetitions
		{
		  get
		  {
		    int Result;
		    Result = FRepetitions;
		    return Result;
		  }

		  set
		  {
		    SetRepetitions(value);
		  }

		}

		[SpecialName]
		public new bool get_ShowHint()
		{
		  bool Result;
		  Result = base.ShowHint;
		  return Result;
		}

		[SpecialName]
		public new void set_ShowHint(bool Value)
		{
		  base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
		  bool Result;
		  Result = base.stored_ShowHint();
		  return Result;
		}

		[DefaultValue((short) 1), Browsable(true)]
		public short StartFrame
		{
		  get
		  {
		    short Result;
		    Result = FStartFrame;
		    return Result;
		  }

		  set
		  {
		    SetStartFrame(value);
		  }

		}

		[DefaultValue((short) 0), Browsable(true)]
		public short StopFrame
		{
		  get
		  {
		    short Result;
		    Result = FStopFrame;
		    return Result;
		  }

		  set
		  {
		    SetStopFrame(value);
		  }

		}

		[DefaultValue((short) 0), Browsable(true)]
		public bool Timers
		{
		  get
		  {
		    bool Result;
		    Result = FTimers;
		    return Result;
		  }

		  set
		  {
		    SetTimers(value);
		  }

		}

		[Browsable(true), DefaultValue((short) -1)]
		public bool Transparent
		{
		  get
		  {
		    bool Result;
		    Result = FTransparent;
		    return Result;
		  }

		  set
		  {
		    SetTransparent(value);
		  }

		}

		[SpecialName]
		public new bool get_Visible()
		{
		  bool Result;
		  Result = base.Visible;
		  return Result;
		}

		[SpecialName]
		public new void set_Visible(bool Value)
		{
		  base.Visible = Value;
		}

		public new bool stored_Visible()
		{
		  bool Result;
		  Result = base.stored_Visible();
		  return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnOpen()
		{
		  TNotifyEvent Result;
		  Result = FOnOpen;
		  return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnOpen(TNotifyEvent Value)
		{
		  FOnOpen = Value;
		}

		/// <summary>
		/// This event holds a single handler: add replaces it, and remove clears it only when the
		/// same handler is passed. The other three events follow the same rule.
		/// </summary>
		public event TNotifyEvent OnOpen
		{
		  [MethodImpl(MethodImplOptions.Synchronized)]
		  add
		  {
		    set_OnOpen(value);
		  }

		  [MethodImpl(MethodImplOptions.Synchronized)]
		  remove
		  {
		    if (FOnOpen == value)
		      set_OnOpen(null);
		  }

		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClose()
		{
		  TNotifyEvent Result;
		  Result = FOnClose;
		  return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClose(TNotifyEvent Value)
		{
		  FOnClose = Value;
		}

		public event TNotifyEvent OnClose
		{
		  [MethodImpl(MethodImplOptions.Synchronized)]
		  add
		  {
		    set_OnClose(value);
		  }

		  [MethodImpl(MethodImplOptions.Synchronized)]
		  remove
		  {
		    if (FOnClose == value)
		      set_OnClose(null);
		  }

		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnStart()
		{
		  TNotifyEvent Result;
		  Result = FOnStart;
		  return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStart(TNotifyEvent Value)
		{
		  FOnStart = Value;
		}

		public event TNotifyEvent OnStart
		{
		  [MethodImpl(MethodImplOptions.Synchronized)]
		  add
		  {
		    set_OnStart(value);
		  }

		  [MethodImpl(MethodImplOptions.Synchronized)]
		  remove
		  {
		    if (FOnStart == value)
		      set_OnStart(null);
		  }

		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnStop()
		{
		  TNotifyEvent Result;
		  Result = FOnStop;
		  return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStop(TNotifyEvent Value)
		{
		  FOnStop = Value;
		}

		public event TNotifyEvent OnStop
		{
		  [MethodImpl(MethodImplOptions.Synchronized)]
		  add
		  {
		    set_OnStop(value);
		  }

		  [MethodImpl(MethodImplOptions.Synchronized)]
		  remove
		  {
		    if (FOnStop == value)
		      set_OnStop(null);
		  }

		}

		/// <summary>
		/// Forces the ComCtrls unit's class constructor to run before this control is used.
		/// </summary>
		static TAnimate()
		{
		  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}

		/// <summary>
		/// A file name takes precedence and is opened read-only without denying sharing. Otherwise
		/// an "AVI" resource is loaded from the resource module, by name or by GetActualResId's
		/// string or integer id.
		/// </summary>
		private static TStream CreateAviStream([In] TAnimate Self)
		{
		  TStream Result;
		  if (Elrevia.Delphi.Units.System.CompareStr(Self.FFileName, "") != 0)
		    Result = new TFileStream(Self.FFileName, (ushort) (fmOpenRead | fmShareDenyNone));
		  else
		  {
		    nint Instance;
		    object Value;
		    Instance = Self.GetActualResHandle();
		    if (Elrevia.Delphi.Units.System.CompareStr(Self.FResName, "") != 0)
		      Result = new TResourceStream(Instance, Self.FResName, "AVI");
		    else
		    {
		      Value = Self.GetActualResId();
		      if (Value is string)
		        Result = new TResourceStream(Instance, Value as string, "AVI");
		      else
		        Result = new TResourceStream(Instance, (int) Value, "AVI", default(TResourceStream.__nfc4d602aa16170b89bda4c70));
		    };
		  };
		  return Result;
		}

	}
}

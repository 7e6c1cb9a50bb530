using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Units
{
	public sealed partial class VCLSurface
	{
		internal static ushort DsgnWindowAtom;
		internal static bool DisableDrawSelection;
		internal static bool PrintWindowLookedup;
		internal static bool PrintWindowFound;
		internal static TList DropTargetList;
		internal static TFNWndProc DefWndProc;
		internal static TWndClassInfo ContainerWindowClass;
		internal static Hashtable GrabHandleHash;

		internal static GrabHandleSet CreateGrabHandleInstance;

		internal static readonly TFNWndProc GrabHandleWndProcDelegate;

		internal static TWndClassInfo GrabHandleWindowClass;
		[TResourceKeyString]
		public const String SPositionItems = "Elrevia.Vcl.Design.VCLSurface:SPositionItems";
		internal static uint RM_UnthemedDesigner;
		internal static nint HintHook;

		[TResourceKeyString]
		public const String SOriginHint = "Elrevia.Vcl.Design.VCLSurface:SOriginHint";

		[TResourceKeyString]
		public const String SSizeHint = "Elrevia.Vcl.Design.VCLSurface:SSizeHint";

		[TResourceKeyString]
		public const String SNameHint = "Elrevia.Vcl.Design.VCLSurface:SNameHint";

		[TResourceKeyString]
		public const String SPosHint = "Elrevia.Vcl.Design.VCLSurface:SPosHint";

		[TResourceKeyString]
		public const String SExtTabHint = "Elrevia.Vcl.Design.VCLSurface:SExtTabHint";
		internal static TList DragTargetList;
		internal static TList DragClassRegistry;

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = false, ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal static extern nint SendMessage([THandle] nint hWnd, uint Msg, [THandle] nint wParam, [THandle] nint lParam);

		[DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto, SetLastError = false, ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
		[SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal static extern nint DefWindowProc([THandle] nint hWnd, uint Msg, [THandle] nint wParam, [THandle] nint lParam);

		[DllImport("user32.dll", EntryPoint = "PrintWindow", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern LongBool PrintWindowProc([THandle] nint hWnd, [THandle] nint DC, uint Flags);

		[DllImport("ole32.dll", EntryPoint = "RegisterDragDrop", CharSet = CharSet.Unicode, SetLastError = false, ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
		[SuppressUnmanagedCodeSecurity]
		[return: HRESULT]
		internal static extern int RegisterDragDrop([THandle] nint wnd, IDragDropTarget dropTarget);

		static VCLSurface()
		{
			ContainerWindowClass = new TWndClassInfo();
			ContainerWindowClass.style = 8;
			GrabHandleWndProcDelegate = new TFNWndProc(GrabHandleWndProc);
			GrabHandleWindowClass = new TWndClassInfo();
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			InitializeDesigner();
		}

		internal static IItem ItemFor(System.MarshalByRefObject Value, [In] IDesigner Designer, DesignSurface2 Surface)
		{
			IItem Result;

			if (Value is TControl) {
				if (Value is TWinControl) {
					Result = new WinControlItem(Value as TWinControl, Designer, Surface);
				} else {
					Result = new ControlItem(Value as TControl, Designer, Surface);
				}
			} else if (Value is System.ComponentModel.Component) {
				Result = new TNonControlItem(Value as System.ComponentModel.Component, Designer);
			} else if (Value != null) {
				Result = new TNonControlItem(Value, Designer);
			} else {
				Result = null;
			}
			return Result;
		}

		internal static tagWNDCLASS WndClassInfoToWndClass([In] TWndClassInfo WndClassInfo)
		{
			var Result = new tagWNDCLASS();
			{
				Result.style = WndClassInfo.style;
				Result.cbClsExtra = WndClassInfo.cbClsExtra;
				Result.cbWndExtra = WndClassInfo.cbWndExtra;
				Result.hInstance = WndClassInfo.hInstance;
				Result.hIcon = WndClassInfo.hIcon;
				Result.hCursor = WndClassInfo.hCursor;
				Result.hbrBackground = WndClassInfo.hbrBackground;
				Result.lpszMenuName = System.Runtime.InteropServices.Marshal.PtrToStringAuto(WndClassInfo.lpszMenuName);
			}
			return Result;
		}

		internal static void DrawGrabHandle([In] ref DeviceContextState d, int X, int Y)
		{
			uint i;

			if (d.Anchor) {
				i = (uint)THandleHelper.op_Implicit(Elrevia.Vcl.Units.Windows.GetStockObject(3));
			} else {
				i = (uint)THandleHelper.op_Implicit(Elrevia.Vcl.Units.Windows.GetStockObject(2));
			}
			nint DC = d.DeviceContext;
			TRect r = Elrevia.Vcl.Units.Types.Rect(X, Y, X + 5, Y + 5);
			Elrevia.Vcl.Units.Windows.FillRect(DC, ref r, THandleHelper.op_Implicit(i));
		}

		internal static void DrawSelection([THandle] nint DC, [In] TRect R, bool Anchor)
		{
			DeviceContextState d = new DeviceContextState();
			{
				d.Anchor = Anchor;
				d.DeviceContext = DC;
				if (!DisableDrawSelection) {
					DrawGrabHandle(ref d, R.Left, R.Top);
					DrawGrabHandle(ref d, R.Right - 5, R.Top);
					DrawGrabHandle(ref d, R.Right - 5, R.Bottom - 5);
					DrawGrabHandle(ref d, R.Left, R.Bottom - 5);
				}
			}
		}

		internal static TMenuItem NewActionItem([In] ISurfaceHost Host, [In] String AActionName, [In] String ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, TNotifyEvent AOnClick, ushort hCtx, [In] String AName)
		{
			TMenuItem Result;
			TBasicAction Action;

			Action = null;
			try {
				if (Elrevia.Delphi.Units.System.CompareStr(AActionName, "") != 0) {
					Action = (TBasicAction)(object)Host.FindGlobalComponent(AActionName);
				}
			} catch (System.Exception E) {
				object LE = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? (((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException) : (E);
				Elrevia.Delphi.Units.System.CurrentException = LE;
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			if (Action != null) {
				Result = new TMenuItem(null);
				{
					Result.Action = Action;
					Result.Name = AName;
				}
			} else {
				Result = Elrevia.Vcl.Units.Menus.NewItem(ACaption, AShortCut, AChecked, AEnabled, AOnClick, (THelpContext)hCtx, AName);
			}
			return Result;
		}

		internal static void DoPrintWindow(TWinControl Control, TBitmap Bitmap)
		{
			nint DC;

			DC = Elrevia.Vcl.Units.Windows.GetWindowDC((nint)Control.Handle);
			try {
				nint MemDC = Elrevia.Vcl.Units.Windows.CreateCompatibleDC(DC);
				try {
					nint PrintBitmap = Elrevia.Vcl.Units.Windows.CreateCompatibleBitmap(DC, Control.Width, Control.Height);
					try {
						nint OldActive = Elrevia.Vcl.Units.Windows.SelectObject(MemDC, PrintBitmap);
						if (PrintWindowProc((nint)Control.Handle, MemDC, 0) != (LongBool)0) {
							Elrevia.Vcl.Units.Windows.SelectObject(MemDC, OldActive);
							Bitmap.Handle = PrintBitmap;
						} else {
							Elrevia.Vcl.Units.Windows.DeleteObject(PrintBitmap);
						}
					} catch (System.Exception E) {
						object LE = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? (((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException) : (E);
						Elrevia.Delphi.Units.System.CurrentException = LE;
						Elrevia.Vcl.Units.Windows.DeleteObject(PrintBitmap);
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
				} finally {
					Elrevia.Vcl.Units.Windows.DeleteDC(MemDC);
				}
			} finally {
				Elrevia.Vcl.Units.Windows.ReleaseDC((nint)Control.Handle, DC);
			}
		}

		public static IComponentDesignSurface GetVCLDesignSurface([In] IHostForm Form, TWinControl Container, [In] System.ComponentModel.Component Root, [In] ISurfaceHost Host, [In] IEditHandler EditHandler, IDesigner Designer)
		{
			IComponentDesignSurface Result = new DesignSurface2(Form, Container, Root, Host, EditHandler, Designer);
			return Result;
		}

		internal static void InitAtom()
		{
		}

		internal static TDragTarget CreateDragTarget([In] IDesigner Designer, [In] String ASourceName)
		{
			TDragTarget Result;
			int i;
			DragRoute Target;
			TDragTarget.DragTargetClass TargetClass = DesignerDragTarget.DesignerDragTargetFactory.afc;

			i = DragTargetList.Count - 1;
			if (i >= 0) {
				do {
					Target = DragTargetList.get_Items(i) as DragRoute;
					if (Elrevia.Delphi.Units.System.CompareStr(ASourceName, Target.SourceName) == 0) {
						TargetClass = Target.TargetClass;
						break;
					}
					i--;
				} while (i != -1);
			}
			Result = TargetClass.CreateInstance(Designer) as TDragTarget;
			return Result;
		}

		internal static void RegisterDragTarget([In] String SourceName, TDragTarget.DragTargetClass TargetClass)
		{
			DragTargetList.Add(new DragRoute(TargetClass, SourceName));
		}

		internal static void RegisterIDropTarget([In] IDropTarget ADropTarget)
		{
			DropTargetList.Add(new DropTargetAdapter(ADropTarget));
		}

		internal static void RegisterDesignDragObject([TAliasType(typeof(TDragObject.DragObjectClass2))] TDragObject.DragObjectClass2 DragObjectClass)
		{
			if (object.Equals(DragObjectClass, TDragObject.DragObjectClass2.Instance) || object.Equals(DragObjectClass, TBaseDragControlObject.__n119f0ad6848a1a06bf3aeb10.Instance) || object.Equals(DragObjectClass, TDragControlObject.MetaTDragControlObject.Instance)) {
				return;
			}
			var X = new DragObjectGroup(DragObjectClass, Elrevia.Vcl.Units.Classes.CurrentGroup);
			DragClassRegistry.Add(X);
		}

		internal static bool IsDesignDragObject(TDragObject DragObject)
		{
			bool Result;
			int i;
			DragObjectGroup Registry;

			Result = false;
			for (i = 0; i < DragClassRegistry.Count; i++) {
				Registry = DragClassRegistry.get_Items(i) as DragObjectGroup;
				if (TDragObject.InheritsFrom(Elrevia.Delphi.Units.System.ClassOfObject(DragObject) as TDragObject.DragObjectClass2, Registry.DesignDragClass)) {
					Result = true;
					break;
				}
			}
			return Result;
		}

		internal static void GroupChanged(int Group)
		{
			int i;
			DragRoute Target;
			DragObjectGroup Registry;
			DropTargetAdapter DropTarget;

			for (i = DragTargetList.Count - 1; i >= 0; i--) {
				Target = DragTargetList.get_Items(i) as DragRoute;
				if (Target.Group == Group) {
					DragTargetList.Delete(i);
					Target.Free();
				}
			}
			for (i = DragClassRegistry.Count - 1; i >= 0; i--) {
				Registry = DragClassRegistry.get_Items(i) as DragObjectGroup;
				if (Registry.Group == Group) {
					DragClassRegistry.Delete(i);
					Registry.Free();
				}
			}
			for (i = DropTargetList.Count - 1; i >= 0; i--) {
				DropTarget = DropTargetList.get_Items(i) as DropTargetAdapter;
				if (DropTarget.Group == Group) {
					DropTargetList.Delete(i);
					DropTarget.Free();
				}
			}
		}

		public static void Finalization()
		{
			DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(GroupChanged));
			DesignIntf.RegisterDesignDragObjectProc = null;
			DesignIntf.RegisterDragTargetProc = null;
			DesignIntf.RegisterIDropTargetProc = null;
			object Registry = DragClassRegistry;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Registry);
			DragClassRegistry = Registry as TList;
			object Targets = DragTargetList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Targets);
			DragTargetList = Targets as TList;
			object DropTargets = DropTargetList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref DropTargets);
			DropTargetList = DropTargets as TList;
		}

		public static void InitializeDesigner()
		{
			if (RM_UnthemedDesigner == 0) {
				RM_UnthemedDesigner = Elrevia.Vcl.Units.Windows.RegisterWindowMessage("QUAVABEXUnthemedDesigner");
			}
			InitAtom();
			DragTargetList = new TList();
			DragClassRegistry = new TList();
			DropTargetList = new TList();
			DesignIntf.RegisterDragTargetProc = new TRegisterDragTargetProc(RegisterDragTarget);
			DesignIntf.RegisterDesignDragObjectProc = new TRegisterDesignDragObject(RegisterDesignDragObject);
			DesignIntf.RegisterIDropTargetProc = new TRegisterIDropTarget(RegisterIDropTarget);
			DesignEditors.NotifyGroupChange(new TGroupChangeProc(GroupChanged));
		}
	}
}

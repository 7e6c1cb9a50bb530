/*
 * Supports a VCL design surface. It turns designed objects into surface items, draws 5-pixel
 * corner markers, builds menu items from named actions and snapshots window controls into bitmaps.
 * It also keeps three shared registries: drag target bindings, drag object classes and drop
 * targets. The VCLSurface static constructor initializes its dependencies, registers Finalization
 * and calls InitializeSurface. InitializeSurface creates the lists, publishes the three Register
 * methods through DesignIntf and subscribes UnregisterGroup to group changes. Entries carry a
 * group number, so UnregisterGroup can drop one group's entries. Finalization unhooks everything
 * before freeing the lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.Units;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Design.Units {
	/// <summary>
	/// Exists only to run its dependencies' type initializers in a fixed order before InitSurface.
	/// VCLSurface lists it among its own dependencies, so it is initialized before VCLSurface
	/// finishes.
	/// </summary>
	public sealed class Surface {
		/// <summary>
		/// Each listed type initializer completes before the next call starts. InitSurface, whose
		/// body is empty, runs only after all of them.
		/// </summary>
		static Surface() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Surface).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Designer).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibHelp).TypeHandle);
			InitSurface();
		}
		public static void InitSurface() {
		}
	}		

	public sealed partial class VCLSurface {
		/// <summary>
		/// These are resource keys rather than display text. Each value is
		/// "Elrevia.Vcl.Design.VCLSurface:" followed by the constant's own name, and the attribute
		/// marks the constant as such a key.
		/// </summary>
		[TResourceKeyString]
		public const string SPositionItems = "Elrevia.Vcl.Design.VCLSurface:SPositionItems";
		[TResourceKeyString]
		public const string SOriginHint = "Elrevia.Vcl.Design.VCLSurface:SOriginHint";
		[TResourceKeyString]
		public const string SSizeHint = "Elrevia.Vcl.Design.VCLSurface:SSizeHint";
		[TResourceKeyString]
		public const string SNameHint = "Elrevia.Vcl.Design.VCLSurface:SNameHint";
		[TResourceKeyString]
		public const string SPosHint = "Elrevia.Vcl.Design.VCLSurface:SPosHint";
		[TResourceKeyString]
		public const string SExtTabHint = "Elrevia.Vcl.Design.VCLSurface:SExtTabHint";
		/// <summary>
		/// CharSet.Auto selects the Unicode entry points on current Windows.
		/// SuppressUnmanagedCodeSecurity skips the per-call security stack walk on runtimes that
		/// perform one.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr WParam, IntPtr LParam);
		[DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern IntPtr DefWindowProc(IntPtr hWnd, uint Msg, IntPtr WParam, IntPtr LParam);
		/// <summary>
		/// PrintWindow asks the window to draw itself into hdcBlt and returns false on failure.
		/// SetLastError = true lets the caller read the reason through Marshal.GetLastWin32Error
		/// right after a failed call.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "PrintWindow", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern Boolean PrintWindow(IntPtr hWnd, IntPtr hdcBlt, uint nFlags);
		/// <summary>
		/// Returns an HRESULT as int: zero means success and negative values are failures.
		/// </summary>
		[DllImport("ole32.dll", EntryPoint = "RegisterDragDrop", CharSet = CharSet.Unicode)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int RegisterDragDrop(IntPtr hwnd, IDragDropTarget pDropTarget);
		internal static ushort CurrentHelpContext;
		/// <summary>
		/// When true, DrawCornerMarkers draws no corner squares at all.
		/// </summary>
		internal static bool SuppressAnchors;
		internal static bool EnableThemes;
		internal static bool IsInitialized;
		/// <summary>
		/// Holds DropTargetHandler entries. The list is created in InitializeSurface, filled by
		/// RegisterDropTarget, pruned by UnregisterGroup and freed in Finalization.
		/// </summary>
		internal static TList DropTargets;
		internal static TFNWndProc ClassWndProc;
		/// <summary>
		/// Starts with only style set; every other field keeps its default value.
		/// </summary>
		internal static TWndClassInfo DefaultWndClass = new TWndClassInfo { style = 8u };
		internal static System.Collections.Hashtable ItemCache;
		internal static SurfaceRegistry SurfaceRegistry;
		/// <summary>
		/// A single readonly delegate to DesignerWndProc, created once when the type initializes.
		/// Every use shares this instance, and it stays reachable for as long as the type is
		/// loaded.
		/// </summary>
		internal static readonly TFNWndProc WndProcHandler = new TFNWndProc(DesignerWndProc);
		internal static TWndClassInfo BlankWndClass = new TWndClassInfo();
		/// <summary>
		/// Stays zero until InitializeSurface registers the message; once it is set, the zero test
		/// there stops it from being registered again.
		/// </summary>
		internal static uint UnthemedMessageId;
		internal static IntPtr HookHandle;
		/// <summary>
		/// Holds DragTargetBinding entries added by RegisterDragTarget. Their order matters because
		/// FindDragTarget searches from the end.
		/// </summary>
		internal static TList DragTargetList;
		/// <summary>
		/// Holds DragObjectGroup entries that RegisterDragObject adds and IsDragObjectRegistered
		/// tests against.
		/// </summary>
		internal static TList DragObjectList;
		/// <summary>
		/// Forces each dependency's type initializer, registers Finalization with the System unit,
		/// and only then calls InitializeSurface to create the lists and publish the register
		/// procedures.
		/// </summary>
		static VCLSurface() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Designer).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibHelp).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Surface).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnPopup).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignerTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShlObj).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.UxTheme).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			Elrevia.Delphi.Units.System.RegisterFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			InitializeSurface();
		}
		/// <summary>
		/// Chooses the item type by testing the most specific case first. A TControl that is also a
		/// TWinControl becomes a WinControlItem, and any other TControl becomes a ControlItem. A
		/// Component becomes a TNonControlItem built from the Component, and any other non-null
		/// object a TNonControlItem built from the object itself. Only the control items receive
		/// self, and a null aObj returns null.
		/// </summary>
		internal static IItem CreateItem(MarshalByRefObject aObj, [In()] IDesigner Designer, DesignSurface self) {
			IItem result_CreateItem = null;
			if (aObj is TControl) {
				if (aObj is TWinControl) {
					result_CreateItem = new WinControlItem((aObj as TWinControl), Designer, self);
				} else {
					result_CreateItem = new ControlItem((aObj as TControl), Designer, self);
				}
			} else if (aObj is System.ComponentModel.Component) {
				result_CreateItem = new TNonControlItem((aObj as System.ComponentModel.Component), Designer);
			} else if (aObj != null) {
				result_CreateItem = new TNonControlItem(aObj, Designer);
			}
			return result_CreateItem;
		}
		/// <summary>
		/// Copies the scalar fields and handles one to one. It turns lpszMenuName from a pointer
		/// into a string with Marshal.PtrToStringAuto, which gives null for a zero pointer. Any
		/// field of the result not assigned here keeps its default value.
		/// </summary>
		internal static tagWNDCLASS ToNativeWndClass([In()] TWndClassInfo AInfo) {
			tagWNDCLASS result_ToWNDCLASS = default(tagWNDCLASS);
			result_ToWNDCLASS.style = AInfo.style;
			result_ToWNDCLASS.cbClsExtra = AInfo.cbClsExtra;
			result_ToWNDCLASS.cbWndExtra = AInfo.cbWndExtra;
			result_ToWNDCLASS.hInstance = AInfo.hInstance;
			result_ToWNDCLASS.hIcon = AInfo.hIcon;
			result_ToWNDCLASS.hCursor = AInfo.hCursor;
			result_ToWNDCLASS.hbrBackground = AInfo.hbrBackground;
			result_ToWNDCLASS.lpszMenuName = Marshal.PtrToStringAuto(AInfo.lpszMenuName);
			return result_ToWNDCLASS;
		}
		/// <summary>
		/// Fills a 5 by 5 square whose top-left corner is (x, y), using one of two stock objects
		/// chosen by Anchor. For x = 10 and y = 20 the rectangle is (10, 20, 15, 25). FillRect
		/// leaves out the right and bottom edges, so pixels 10 to 14 by 20 to 24 are painted.
		/// </summary>
		internal static void DrawCorner([In()] ref DeviceContextHolder DragInfo, int x, int y) {
			uint PatMode;
			if (DragInfo.Anchor) {
				PatMode = (uint)Elrevia.Vcl.Units.Windows.GetStockObject(3);
			} else {
				PatMode = (uint)Elrevia.Vcl.Units.Windows.GetStockObject(2);
			}
			IntPtr dc = DragInfo.DC;
			TRect Rect = Elrevia.Vcl.Units.Types.Rect(x, y, (x + 5), (y + 5));
			Elrevia.Vcl.Units.Windows.FillRect(dc, ref Rect, (IntPtr)PatMode);
		}
		/// <summary>
		/// Draws a square at each corner, insetting the right and bottom ones by 5 so all four lie
		/// inside CtlRect. For CtlRect (0, 0, 100, 50) the squares start at (0, 0), (95, 0), (95,
		/// 45) and (0, 45). A rectangle narrower or shorter than 10 pixels makes the squares
		/// overlap.
		/// </summary>
		internal static void DrawCornerMarkers([THandle()] IntPtr DC, [In()] TRect CtlRect, bool AAnchor) {
			DeviceContextHolder DragInfo;
			DragInfo.Anchor = AAnchor;
			DragInfo.DC = DC;
			if ((!SuppressAnchors)) {
				DrawCorner(ref DragInfo, CtlRect.Left, CtlRect.Top);
				DrawCorner(ref DragInfo, (CtlRect.Right - 5), CtlRect.Top);
				DrawCorner(ref DragInfo, (CtlRect.Right - 5), (CtlRect.Bottom - 5));
				DrawCorner(ref DragInfo, CtlRect.Left, (CtlRect.Bottom - 5));
			}
		}
		/// <summary>
		/// Prefers an action looked up by name through Host.FindGlobalComponent; only a null or
		/// empty Action skips the lookup. When no action is found, Menus.NewItem builds the item
		/// from the explicit caption, shortcut, checked and enabled state, handler and help
		/// context.
		/// </summary>
		internal static TMenuItem CreateMenuItem([In()] ISurfaceHost Host, [In()] string Action, [In()] string Caption, TShortCut ShortCut, bool Checked, bool Enabled, TNotifyEvent OnClick, ushort HelpContext, [In()] string Name) {
			TBasicAction act = default(TBasicAction);
			try {
				if (!string.IsNullOrEmpty(Action)) {
					act = (TBasicAction)(object)Host.FindGlobalComponent(Action);
				}
			} catch (System.Exception error) {
				// Any failure of the lookup is recorded in RaisedException and then cleared, so it
				// is swallowed. This includes an InvalidCastException when the component found is
				// not a TBasicAction. In that case act stays unset and the code falls back to
				// NewItem.
				object ex = (error is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)error).WrappedException : error;
				Elrevia.Delphi.Units.System.RaisedException = ex;
				Elrevia.Delphi.Units.System.RaisedException = null;
			}
			TMenuItem Item;
			// With an action, the item receives only Action and Name. Caption, ShortCut, Checked,
			// Enabled, OnClick and HelpContext are not applied in this branch.
			if (act != null) {
				Item = new TMenuItem(null);
				Item.Action = act;
				Item.Name = Name;
			} else {
				Item = Elrevia.Vcl.Units.Menus.NewItem(Caption, ShortCut, Checked, Enabled, OnClick, (THelpContext)HelpContext, Name);
			}
			return Item;
		}
		/// <summary>
		/// Renders aWinControl into a new bitmap sized Width by Height. The bitmap is selected into
		/// a memory DC compatible with the control's window DC, and PrintWindow with flags 0 draws
		/// the window into it. The nested blocks release resources in reverse order of acquisition:
		/// the bitmap on failure, then memDC, then the window DC.
		/// </summary>
		internal static void CaptureControl(TWinControl aWinControl, TBitmap aBitmap) {
			IntPtr srcDC = Elrevia.Vcl.Units.Windows.GetDC(aWinControl.Handle);
			try {
				IntPtr memDC = Elrevia.Vcl.Units.Windows.CreateCompatibleDC(srcDC);
				try {
					IntPtr bmp = Elrevia.Vcl.Units.Windows.CreateCompatibleBitmap(srcDC, aWinControl.Width, aWinControl.Height);
					try {
						IntPtr tmp = Elrevia.Vcl.Units.Windows.SelectObject(memDC, bmp);
						// On success, the previous object is selected back into memDC before the
						// handle is given to aBitmap, which then holds bmp. On failure, bmp is
						// deleted and aBitmap is left unchanged.
						if ((PrintWindow(aWinControl.Handle, memDC, 0u) != false)) {
							Elrevia.Vcl.Units.Windows.SelectObject(memDC, tmp);
							aBitmap.Handle = bmp;
						} else {
							Elrevia.Vcl.Units.Windows.DeleteObject(bmp);
						}
					} catch (System.Exception error) {
						// An exception here deletes bmp and is swallowed after being recorded in
						// RaisedException and cleared. The finally blocks still delete memDC and
						// then release srcDC.
						object ex = (error is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)error).WrappedException : error;
						Elrevia.Delphi.Units.System.RaisedException = ex;
						Elrevia.Vcl.Units.Windows.DeleteObject(bmp);
						Elrevia.Delphi.Units.System.RaisedException = null;
					}
				} finally {
					Elrevia.Vcl.Units.Windows.DeleteDC(memDC);
				}
			} finally {
				Elrevia.Vcl.Units.Windows.ReleaseDC(aWinControl.Handle, srcDC);
			}
		}
		/// <summary>
		/// Each call builds a new DesignSurface from the six arguments; no instance is cached or
		/// reused.
		/// </summary>
		public static IComponentDesignSurface GetVCLDesignSurface([In()] IHostForm Form, TWinControl Container, [In()] System.ComponentModel.Component Root, [In()] ISurfaceHost Host, [In()] IEditHandler EditHandler, IDesigner Designer) {
			IComponentDesignSurface result_GetVCLDesignSurface = new DesignSurface(Form, Container, Root, Host, EditHandler, Designer);
			return result_GetVCLDesignSurface;
		}
		internal static void ReserveScratch() {
			char[] ClassName = new char[32];
		}
		/// <summary>
		/// Starts from the default DesignDragTargetFactory and scans DragTargetList from the end,
		/// so the most recently registered binding for a name wins. Names compare ordinally and
		/// case-sensitively, with null treated as empty. For example, after "TMyControl" is
		/// registered to factory A and then to factory B, a lookup for "TMyControl" uses B. A
		/// lookup for "tmycontrol" matches neither binding and uses the default factory.
		/// </summary>
		internal static TDragTarget FindDragTarget([In()] IDesigner Designer, [In()] string ASourceClassName) {
			int i;
			DragTargetBinding dt;
			TDragTarget.DragTargetFactory Result = DesignDragTarget.DesignDragTargetFactory.Instance;
			for (i = (DragTargetList.Count - 1); i >= 0; i--) {
				dt = (DragTargetList[i] as DragTargetBinding);
				if (string.CompareOrdinal(ASourceClassName ?? "", dt.SourceName ?? "") == 0) {
					Result = dt.TargetClass;
					break;
				}
			}
			// The as cast yields null when the chosen factory's instance is not a TDragTarget.
			TDragTarget result_TargetClass = (Result.CreateInstance(Designer) as TDragTarget);
			return result_TargetClass;
		}
		/// <summary>
		/// Appends without checking for an existing binding with the same name. Duplicates are
		/// kept, and the latest one wins in FindDragTarget.
		/// </summary>
		internal static void RegisterDragTarget([In()] string ASourceClassName, TDragTarget.DragTargetFactory ATargetClass) {
			DragTargetList.Add(new DragTargetBinding(ATargetClass, ASourceClassName));
		}
		/// <summary>
		/// Each call adds a new handler, so registering the same target twice creates two entries.
		/// </summary>
		internal static void RegisterDropTarget([In()] IDropTarget ATarget) {
			DropTargets.Add(new DropTargetHandler(ATarget));
		}
		/// <summary>
		/// Ignores the three base drag object class references, compared through object.Equals with
		/// their Instance singletons. Every other class is stored with Classes.CurrentGroup as read
		/// at this call, so UnregisterGroup can remove it when called with that group number.
		/// </summary>
		internal static void RegisterDragObject([Elrevia.Delphi.TAliasType(typeof(TDragObject.DragObjectClass))] TDragObject.DragObjectClass DragObjectClass) {
			if (object.Equals(DragObjectClass, TDragObject.DragObjectClass.Instance) || object.Equals(DragObjectClass, TBaseDragControlObject.BaseDragControlObjectClass.Instance) || object.Equals(DragObjectClass, TDragControlObject.DragControlFactoryBase.Instance)) {
				return;
			}
			DragObjectGroup di = new DragObjectGroup(DragObjectClass, Elrevia.Vcl.Units.Classes.CurrentGroup);
			DragObjectList.Add(di);
		}
		/// <summary>
		/// Returns true at the first registered class that the object's class inherits from, as
		/// decided by TDragObject.InheritsFrom. It returns false after scanning the whole list
		/// without a match, including when the list is empty.
		/// </summary>
		internal static bool IsDragObjectRegistered([In()] TDragObject aDragObj) {
			int i;
			DragObjectGroup dd;
			bool Result = true;
			for (i = 0; i <= (DragObjectList.Count - 1); i++) {
				dd = (DragObjectList[i] as DragObjectGroup);
				if (TDragObject.InheritsFrom(Elrevia.Delphi.Units.System.GetClassReference(aDragObj) as TDragObject.DragObjectClass, (ClassReference)dd.ObjectClass)) {
					return Result;
				}
			}
			Result = false;
			return Result;
		}
		/// <summary>
		/// Walks each of the three lists from the last index down to 0, so Delete(i0) only shifts
		/// entries already visited; a forward loop would skip the entry after each deletion. Each
		/// matching entry is removed from its list before Free is called on it. For example, with
		/// groups [1, 2, 1] and aGroup = 1, index 2 and then index 0 are removed, leaving [2].
		/// </summary>
		internal static void UnregisterGroup([In()] int aGroup) {
			DragTargetBinding dt;
			DragObjectGroup dd;
			int i0;
			DropTargetHandler td;
			for (i0 = (DragTargetList.Count - 1); i0 >= 0; i0--) {
				dt = (DragTargetList[i0] as DragTargetBinding);
				if (dt.Group == aGroup) {
					DragTargetList.Delete(i0);
					dt.Free();
				}
			}
			for (i0 = (DragObjectList.Count - 1); i0 >= 0; i0--) {
				dd = (DragObjectList[i0] as DragObjectGroup);
				if (dd.Group == aGroup) {
					DragObjectList.Delete(i0);
					dd.Free();
				}
			}
			for (i0 = (DropTargets.Count - 1); i0 >= 0; i0--) {
				td = (DropTargets[i0] as DropTargetHandler);
				if (td.Group == aGroup) {
					DropTargets.Delete(i0);
					td.Free();
				}
			}
		}
		/// <summary>
		/// Undoes InitializeSurface in reverse order. It stops group-change notifications and
		/// clears the three DesignIntf registration procedures, so no later registration reaches
		/// the lists. Only then does it free the lists.
		/// </summary>
		public static void Finalization() {
			// A new delegate to the same static method compares equal to the one created in
			// InitializeSurface, because .NET delegate equality goes by target and method.
			DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(UnregisterGroup));
			DesignIntf.RegisterDesignDragObjectProc = null;
			DesignIntf.RegisterDragTargetProc = null;
			DesignIntf.RegisterIDropTargetProc = null;
			{
				// FreeAndNil takes an object by reference, so each list passes through a
				// temporary, and the result, cast back with as TList, is written back to the
				// field.
				object arg20 = DragObjectList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref arg20);
				DragObjectList = (arg20 as TList);
			}
			{
				object arg19 = DragTargetList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref arg19);
				DragTargetList = (arg19 as TList);
			}
			{
				object arg14 = DropTargets;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref arg14);
				DropTargets = (arg14 as TList);
			}
		}
		/// <summary>
		/// Sets up the shared state that the register methods, FindDragTarget and UnregisterGroup
		/// rely on. The static constructor runs it once, but because it is public it can also be
		/// called again.
		/// </summary>
		public static void InitializeSurface() {
			// RegisterWindowMessage returns the same identifier for the same string within a
			// session and zero on failure. The zero test therefore avoids repeat registration and
			// retries after a failure on a later call.
			if (UnthemedMessageId == 0u) {
				UnthemedMessageId = Elrevia.Vcl.Units.Windows.RegisterWindowMessage("QUAVABEXUnthemedDesigner");
			}
			ReserveScratch();
			// Replaces any existing lists, so a second call drops all earlier registrations. The
			// lists are created before the register procedures are published, so no registration
			// call reaches a null list.
			DragTargetList = new TList();
			DragObjectList = new TList();
			DropTargets = new TList();
			DesignIntf.RegisterDragTargetProc = new TRegisterDragTargetProc(RegisterDragTarget);
			DesignIntf.RegisterDesignDragObjectProc = new TRegisterDesignDragObject(RegisterDragObject);
			DesignIntf.RegisterIDropTargetProc = new TRegisterIDropTarget(RegisterDropTarget);
			DesignEditors.NotifyGroupChange(new TGroupChangeProc(UnregisterGroup));
		}
	}		
}

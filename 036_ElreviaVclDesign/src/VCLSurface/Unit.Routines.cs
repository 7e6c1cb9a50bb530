/*
 * Supports the VCL design surface. It wraps components as surface items, draws grab points and
 * routes messages for grab-handle windows, builds menu items, and keeps two registries of drag
 * targets and designer drag classes. Initialization creates both lists, publishes
 * RegisterDragTarget and RegisterDragControlClass through DesignIntf hooks, and subscribes
 * UnregisterGroup so entries can be dropped by group. GetTarget and CheckDragClass read the lists
 * newest-first. Finalization withdraws the hooks before freeing the lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.VCLSurface
{
	public class Unit
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity()]
		internal static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);
		[DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity()]
		internal static extern int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);
		/// <summary>
		/// This is the property atom removed from each grab window on WM_NCDESTROY; nothing in this
		/// unit sets it from zero.
		/// </summary>
		internal static UInt16 AtomPropName = 0;
		internal static TFNWndProc GrabWindowProc;
		internal static TWndClassInfo GrabClass = new TWndClassInfo { style = 8, lpfnWndProc = IntPtr.Zero, cbClsExtra = 0, cbWndExtra = 0, hInstance = 0, hIcon = 0, hCursor = 0, hbrBackground = 0, lpszMenuName = IntPtr.Zero, lpszClassName = IntPtr.Zero };
		/// <summary>
		/// Maps a grab window handle to its TGrabHandles. It is created lazily on the first
		/// handoff, and on WM_NCDESTROY entries are set to null rather than removed.
		/// </summary>
		internal static Hashtable GrabWindowsCreating;
		/// <summary>
		/// The next message reaching GrabWindowProc_create binds this pending grab to that
		/// message's window handle and clears this field.
		/// </summary>
		internal static TGrabHandles TempGrab;
		/// <summary>
		/// A static readonly field keeps this delegate alive as long as the type is loaded.
		/// </summary>
		internal static readonly TFNWndProc OldWndProc = new TFNWndProc(GrabWindowProc_create);
		internal static TWndClassInfo WndClass = new TWndClassInfo { style = 0, lpfnWndProc = IntPtr.Zero, cbClsExtra = 0, cbWndExtra = 0, hInstance = 0, hIcon = 0, hCursor = 0, hbrBackground = 0, lpszMenuName = IntPtr.Zero, lpszClassName = IntPtr.Zero };

		[TResourceKeyString()]
		public const string SPositionItems = "Elrevia.Vcl.Design.VCLSurface:SPositionItems";
		internal static uint hNavigatorHook;
		[TResourceKeyString()]
		public const string SOriginHint = "Elrevia.Vcl.Design.VCLSurface:SOriginHint";
		[TResourceKeyString()]
		public const string SSizeHint = "Elrevia.Vcl.Design.VCLSurface:SSizeHint";
		[TResourceKeyString()]
		public const string SNameHint = "Elrevia.Vcl.Design.VCLSurface:SNameHint";
		[TResourceKeyString()]
		public const string SPosHint = "Elrevia.Vcl.Design.VCLSurface:SPosHint";
		[TResourceKeyString()]
		public const string SExtTabHint = "Elrevia.Vcl.Design.VCLSurface:SExtTabHint";
		/// <summary>
		/// Drag-target registrations, searched newest-first by source name; the list exists only
		/// between Initialization and Finalization.
		/// </summary>
		internal static TList DragTargetList;
		/// <summary>
		/// Accepted drag-object classes, each tagged with the group current at registration; it has
		/// the same lifetime as DragTargetList.
		/// </summary>
		internal static TList DesignDragClassList;

		/// <summary>
		/// Tests the most specific type first. A TWinControl is checked inside the TControl branch,
		/// so it gets TWinControlItem, and other controls get TControlItem. Non-controls get
		/// TNonControlItem through the Component overload when possible, or the general overload
		/// otherwise. Only controls receive the surface, and a null component yields null.
		/// </summary>
		internal static IItem GetVCLItem(MarshalByRefObject AComponent, [In()] IDesigner ADesigner, TVclDesignSurface ASurface)
		{
			object Result = null;
			if (AComponent is TControl)
			{
				if (AComponent is TWinControl)
					Result = new TWinControlItem((TWinControl) AComponent, ADesigner, ASurface) as IItem;
				else
					Result = new TControlItem((TControl) AComponent, ADesigner, ASurface) as IItem;
			}
			else if (AComponent is System.ComponentModel.Component)
				Result = new TNonControlItem((Component) AComponent, ADesigner) as IItem;
			else if (AComponent != null)
				Result = new TNonControlItem(AComponent, ADesigner) as IItem;
			else
				Result = null;
			return (IItem) Result;
		}

		/// <summary>
		/// Copies the class info field by field, leaving out the window procedure and class name.
		/// The menu name pointer is read as a string, so a zero pointer gives null.
		/// </summary>
		internal static tagWNDCLASS GetWindowClass([In()] TWndClassInfo AWndClass)
		{
			tagWNDCLASS Result = new tagWNDCLASS();
			Result.style = AWndClass.style;
			Result.cbClsExtra = AWndClass.cbClsExtra;
			Result.cbWndExtra = AWndClass.cbWndExtra;
			Result.hInstance = AWndClass.hInstance;
			Result.hIcon = AWndClass.hIcon;
			Result.hCursor = AWndClass.hCursor;
			Result.hbrBackground = AWndClass.hbrBackground;
			Result.lpszMenuName = Marshal.PtrToStringAuto(AWndClass.lpszMenuName);
			return Result;
		}

		internal static void DrawGrabPt([In()] ref TGrabDrawInfo Grab, int x, int y)
		{
			TRect R = new TRect();
			uint DC = Grab.DC;
			// Each grab point is a 5 by 5 square with its top-left corner at (x, y), filled with
			// the stock gray brush.
			R = Elrevia.Vcl.Types.Unit.Rect(x, y, x + 5, y + 5);
			Elrevia.Vcl.Windows.Unit.FillRect(DC, ref R, Elrevia.Vcl.Windows.Unit.GetStockObject(Elrevia.Vcl.Windows.Unit.GRAY_BRUSH));
		}

		internal static void DrawGrabPoints([HDC] uint DC, [In()] TRect R)
		{
			TGrabDrawInfo BlankGrab = new TGrabDrawInfo();
			BlankGrab.DC = DC;
			// The squares sit inside R's corners: for R = (10, 20, 110, 60) they start at (10,
			// 20), (105, 20), (105, 55) and (10, 55).
			DrawGrabPt(ref BlankGrab, R.Left, R.Top);
			DrawGrabPt(ref BlankGrab, R.Right - 5, R.Top);
			DrawGrabPt(ref BlankGrab, R.Right - 5, R.Bottom - 5);
			DrawGrabPt(ref BlankGrab, R.Left, R.Bottom - 5);
		}

		internal static TMenuItem NewMenuItem([In()] ISurfaceHost Host, [In()] string AActionName, [In()] string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, TNotifyEvent OnClickProc, UInt16 ACommand, [In()] string AName)
		{
			Elrevia.Vcl.Classes.TBasicAction AAction = null;
			TMenuItem Result;
			try
			{
				// A null or empty name skips the lookup, and an exception from FindGlobalComponent
				// or the cast leaves AAction null.
				if (!string.IsNullOrEmpty(AActionName))
					AAction = (Elrevia.Vcl.Classes.TBasicAction) Host.FindGlobalComponent(AActionName);
			}
			catch (Exception)
			{
				// a failed lookup falls back to a plain menu item
			}
			// With an action found, only the action and name are used; caption, shortcut, checked,
			// enabled, click handler and command matter only for NewItem, where ACommand becomes
			// the help context.
			if (AAction != null)
			{
				Result = new TMenuItem(null);
				Result.Action = AAction;
				Result.Name = AName;
			}
			else
				Result = Elrevia.Vcl.Menus.Unit.NewItem(ACaption, AShortCut, AChecked, AEnabled, OnClickProc, (THelpContext) (int) ACommand, AName);
			return Result;
		}

		internal static int GrabWindowProc_create([HWND] uint Wnd, uint AMessage, int WParam, int LParam)
		{
			// A pending TempGrab is bound to whichever window sends the first message after it is
			// set, then cleared so later windows do not share it.
			if (TempGrab != null)
			{
				if (GrabWindowsCreating == null)
					GrabWindowsCreating = new Hashtable();
				GrabWindowsCreating[Wnd] = TempGrab;
				TempGrab = null;
			}
			switch (AMessage)
			{
				case Elrevia.Vcl.Messages.Unit.WM_PAINT:
				case Elrevia.Vcl.Messages.Unit.WM_SETCURSOR:
				case Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN:
				case Elrevia.Vcl.Messages.Unit.WM_RBUTTONDOWN:
				{
					TGrabHandles Grab = GrabWindowsCreating[Wnd] as TGrabHandles;
					// By operator precedence, WM_PAINT and WM_RBUTTONDOWN always reach the grab,
					// while WM_SETCURSOR and WM_LBUTTONDOWN reach it only when the host is not
					// locked.
					if (AMessage != Elrevia.Vcl.Messages.Unit.WM_SETCURSOR && AMessage != Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN || !Grab.tj.Host.GetLocked())
						Grab.GrabWndProc(Wnd, AMessage, WParam, LParam);
				}break;

				case Elrevia.Vcl.Messages.Unit.WM_NCDESTROY:
				{
					// On the window's last message, the grab is told, the property is removed, and
					// the handle's table entry is cleared.
					TGrabHandles Grab = GrabWindowsCreating[Wnd] as TGrabHandles;
					if (Grab != null)
						Grab.HandleDestroyed(Wnd);
					Elrevia.Vcl.Windows.Unit.RemoveProp(Wnd, AtomPropName);
					GrabWindowsCreating[Wnd] = null;
				}break;
			}
			
			// Every message, handled or not, still goes to DefWindowProc, whose value this
			// procedure returns.
			return Unit.DefWindowProc(Wnd, AMessage, WParam, LParam);
		}

		internal static void Grabs_Init()
		{
			int Dummy = (int) hNavigatorHook;
		}

		internal static void Grabs_Done()
		{
			// Unhooks only a set hook, then zeroes the handle so a second call does nothing.
			if (hNavigatorHook != 0)
				Elrevia.Vcl.Windows.Unit.UnhookWindowsHookEx(hNavigatorHook);
			hNavigatorHook = 0;
		}

		public static IComponentDesignSurface GetVCLDesignSurface([In()] IHostForm Form, TWinControl Container, [In()] Component Root, [In()] ISurfaceHost Host, [In()] IEditHandler EditHandler, IDesigner Designer)
		{
			return new TVclDesignSurface(Form, Container, Root, Host, EditHandler, Designer) as IComponentDesignSurface;
		}

		internal static void CreateCustomClass()
		{
			char[] className = new char[32];
		}

		internal static TDragTarget GetTarget([In()] IDesigner ADesigner, [In()] string ASourceName)
		{
			int I;
			TDragTargetEntry DTE;
			TDragTarget.cc FClass = TDragNilTarget.MetaClass.Instance;
			// Searching from the end lets the latest registration win: after "A" with X and then
			// "A" with Y, looking up "A" uses Y. Null and empty names compare equal, and with no
			// match the TDragNilTarget class is used.
			for (I = DragTargetList.Count - 1; I >= 0; I--)
			{
				DTE = DragTargetList[I] as TDragTargetEntry;
				if ((ASourceName ?? "") == (DTE.SourceName ?? ""))
				{
					FClass = DTE.TargetClass;
					break;
				}
			}
			// The result of calling __n44d8890f883820620ec58307 on the chosen class is cast with
			// as, so a non-TDragTarget result becomes null.
			return FClass.__n44d8890f883820620ec58307(ADesigner) as TDragTarget;
		}

		internal static void RegisterDragTarget([In()] string ASourceName, [TAliasType(typeof(TDragTargetClass))] TDragTarget.cc ATargetClass)
		{
			// Duplicates are allowed; a later entry for the same source name shadows earlier ones
			// in GetTarget.
			DragTargetList.Add(new TDragTargetEntry(ATargetClass, ASourceName));
		}

		internal static void RegisterDragControlClass([TAliasType(typeof(TDragObjectClass))] Elrevia.Vcl.Controls.TDragObject.gw ADragObjectClass)
		{
			// Values equal to any of the three compared here are not recorded. Others are stored
			// with the current group so UnregisterGroup can remove them.
			if (!object.Equals(ADragObjectClass, Elrevia.Vcl.Controls.TDragObject.gw.clw) && !object.Equals(ADragObjectClass, Elrevia.Vcl.Controls.TBaseDragControlObject.TBaseDragControlObjectClass.InitSDI) && !object.Equals(ADragObjectClass, Elrevia.Vcl.Controls.TDragControlObject.MetaTDragControlObject.Instance))
			{
				TDesignDragClassEntry E = new TDesignDragClassEntry(ADragObjectClass, Elrevia.Vcl.Classes.Unit.CurrentGroup);
				DesignDragClassList.Add(E);
			}
		}

		internal static bool CheckDragClass(Elrevia.Vcl.Controls.TDragObject ADragObject)
		{
			int I;
			TDesignDragClassEntry Entry;
			bool Result = false;
			// Returns true as soon as the object's class inherits from any registered class; an
			// empty list gives false.
			for (I = DesignDragClassList.Count - 1; I >= 0; I--)
			{
				Entry = DesignDragClassList[I] as TDesignDragClassEntry;
				if (TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassOf(ADragObject), Entry.DragClass))
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		internal static void UnregisterGroup(int Group)
		{
			int I;
			TDragTargetEntry DTE;
			TDesignDragClassEntry DDCE;
			// Walking backwards keeps deletions from shifting the indices still to visit; each
			// removed entry is freed after leaving the list.
			for (I = DragTargetList.Count - 1; I >= 0; I--)
			{
				DTE = DragTargetList[I] as TDragTargetEntry;
				if (DTE.Group == Group)
				{
					DragTargetList.Delete(I);
					DTE.Free();
				}
			}
			for (I = DesignDragClassList.Count - 1; I >= 0; I--)
			{
				DDCE = DesignDragClassList[I] as TDesignDragClassEntry;
				if (DDCE.Group == Group)
				{
					DesignDragClassList.Delete(I);
					DDCE.Free();
				}
			}
		}

		public static void Finalization()
		{
			// Withdrawing the group subscription and both hooks first keeps later registrations
			// away from the lists once they are freed.
			Elrevia.Vcl.Design.DesignEditors.Unit.UnnotifyGroupChange(new TGroupChangeProc(UnregisterGroup));
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignDragObjectProc = null;
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDragTargetProc = null;
			// FreeAndNil takes an object by reference, so each list passes through an object local
			// and the null result is copied back.
			object DragClasses = DesignDragClassList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref DragClasses);
			DesignDragClassList = DragClasses as TList;
			object Targets = DragTargetList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Targets);
			DragTargetList = Targets as TList;
		}

		public static void Initialization()
		{
			CreateCustomClass();
			// Both lists must exist before the hooks below are published, because the hooked
			// procedures add to them.
			DragTargetList = new TList();
			DesignDragClassList = new TList();
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDragTargetProc = new TRegisterDragTargetProc(RegisterDragTarget);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignDragObjectProc = new TRegisterDesignDragObjectProc(RegisterDragControlClass);
			Elrevia.Vcl.Design.DesignEditors.Unit.NotifyGroupChange(new TGroupChangeProc(UnregisterGroup));
		}

		//initialization portion (in .NET: static constructor)
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Designer.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Surface.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnPopup.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignerTypes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
			// The VCLMenus unit (left out: its menu wrappers wait for DesignMenus' IMainMenu) has no start of its own.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			// Finalization is registered only after every unit above has run its class
			// constructor, and before Initialization runs.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			Initialization();
		}
	}
}

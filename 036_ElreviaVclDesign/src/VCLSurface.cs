/*
 * Manages the eight small child windows that act as grab handles around the selected item on a
 * design surface, plus a base class for other surface windows. GrabHandleSet registers a
 * "TGrabHandle" window class once and keeps one wrapped window and one cursor per GripPosition;
 * each window's GWL_ID maps its messages back to a grip. SetSelection and Update hide the handles,
 * move them with SyncParent into the control that holds the selection, and then lay all eight out
 * in one deferred batch around the selection's bounds. WndProc paints each handle from a locked or
 * unlocked icon, sets cursors, and forwards clicks to the surface. AbstractSurfaceOwner wraps one
 * window whose messages pass through an exception-catching MainWndProc, and its subclasses supply
 * Position for Sync.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Vcl.Design
{
	internal partial class GrabHandleSet: IGrabHandles, IDisposable
	{
		/// <summary>
		/// The item the handles surround; null means there is nothing to show.
		/// </summary>
		internal IItem FSelection;
		/// <summary>
		/// The control that currently parents the handle windows; SyncParent changes it and
		/// re-parents all eight.
		/// </summary>
		internal TWinControl FParent;
		/// <summary>
		/// Show, Hide and Update check this flag, so layout and hiding only happen while the
		/// handles are shown.
		/// </summary>
		internal bool FVisible;
		internal bool FActive;
		/// <summary>
		/// Indexed by (int)GripPosition, with eight slots; every loop here walks gTopLeft through
		/// gMiddleLeft over them.
		/// </summary>
		internal THwndWrapper[] FHandles;
		/// <summary>
		/// Indexed the same way as FHandles and read on WM_SETCURSOR to choose the cursor for each
		/// grip.
		/// </summary>
		internal IntPtr[] FCursors;
		protected internal bool Disposed_;

/*--- Class methods ---*/
		internal void ClearHandle([THandle] IntPtr Window)
		{
			GripPosition Grip;

			// The grip is recovered from the window's GWL_ID. The slot is cleared only if it still
			// holds this exact window, so a slot that now holds a different window is left alone.
			Grip = (GripPosition)Windows.GetWindowLong(Window, Windows.GWL_ID).ToInt32();
			if (FHandles[(int)Grip].Handle == Window)
			{
				if (FHandles[(int)Grip].FObjInstance != null)
				{
					WinUtils.FreeObjectInstance(FHandles[(int)Grip].FObjInstance);
				}
				FHandles[(int)Grip].FObjInstance = null;
				FHandles[(int)Grip].Handle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Active selects which icon WM_PAINT draws, so the handles are repainted only when they
		/// are visible.
		/// </summary>
		internal void SetActive(bool Value)
		{
			FActive = Value;
			if (FVisible)
			{
				Invalidate();
			}
		}
		void IGrabHandles.SetActive(bool Value)
		{
			SetActive(Value);
		}

		/// <summary>
		/// Nothing happens if the same item is set again. The old handles are hidden first, and
		/// they reappear only if SyncParent finds a parent for a non-null selection.
		/// </summary>
		internal void SetSelection([In] IItem Value)
		{
			if (FSelection != Value)
			{
				Hide();
				FSelection = Value;
				if (SyncParent())
				{
					Show();
				}
			}
		}
		void IGrabHandles.SetSelection(IItem Value)
		{
			SetSelection(Value);
		}

		internal void Update()
		{
			int I;
			int Y;
			TRect R;
			IntPtr DeferHandle;

			if (FVisible)
			{
				CreateHandles();
				// If the selection now lives under a different control, the handles are
				// re-parented; if SyncParent returns false, they stay hidden and the layout is
				// skipped.
				if (!object.Equals(GetParentOf(Selection), FParent))
				{
					Hide();
					if (SyncParent())
					{
						Show();
					}
					else
					{
						return;
					}
				}

				R = Selection.BoundsRect;
				// Batching all eight moves in one deferred window-position call applies them
				// together rather than one at a time.
				DeferHandle = Windows.BeginDeferWindowPos(8);

				for (GripPosition LHandle = GripPosition.gTopLeft; LHandle <= GripPosition.gMiddleLeft; LHandle++)
				{
					switch (LHandle)
					{
						case GripPosition.gTopLeft:
						case GripPosition.gMiddleLeft:
						case GripPosition.gBottomLeft:
						{
							// The left column sits at R.Left-3, the right column at R.Right-4, and
							// the middle column at (Left+Right-7)/2. With Left=10 and Right=110
							// this gives 7, 106 and 56, and a 7-wide handle at 56 is centred on
							// 60.
							I = R.Left - 3;
							break;
						}

						case GripPosition.gBottomRight:
						case GripPosition.gMiddleRight:
						case GripPosition.gTopRight:
						{
							I = (R.Right - 4);
							break;
						}

						default:
						{
							I = (R.Left + R.Right - 7) / 2;
							break;
						}
					}

					switch (LHandle)
					{
						case GripPosition.gTopLeft:
						case GripPosition.gTopMiddle:
						case GripPosition.gTopRight:
						{
							// Rows follow the same scheme: with Top=20 and Bottom=70, the top row
							// is at y=17, the bottom row at 66 and the middle row at 41.
							Y = R.Top - 3;
							break;
						}
						case GripPosition.gBottomLeft:
						case GripPosition.gBottomMiddle:
						case GripPosition.gBottomRight:
						{
							Y = R.Bottom - 4;
							break;
						}
						default:
						{
							Y = (R.Top + R.Bottom - 7) / 2;
							break;
						}
					}

					// Each handle is 7×7, and SWP_SHOWWINDOW makes it visible in the same move.
					DeferHandle = Windows.DeferWindowPos(DeferHandle, FHandles[(int)LHandle].Handle, IntPtr.Zero, I, Y, 7, 7, (uint)Windows.SWP_SHOWWINDOW);
				}
				Windows.EndDeferWindowPos(DeferHandle);
			}
		}
		void IGrabHandles.Update()
		{
			Update();
		}

		/// <summary>
		/// One procedure serves all eight handle windows, and Handle says which grip received the
		/// message.
		/// </summary>
		internal int WndProc([THandle] IntPtr Window, uint Message, int WParam, int LParam)
		{
			GripPosition Handle;
			TMessage Msg;
			int Result;
			TWMMouse Mouse;
			IntPtr DC;
			IntPtr Icon;
			tagPAINTSTRUCT PS;
			TRect R;
			TPoint P;
			PS = new tagPAINTSTRUCT();
			Result = 0;
			Msg = new TMessage(Message, WParam, LParam);
			Handle = (GripPosition)Windows.GetWindowLong(Window, Windows.GWL_ID).ToInt32();

			switch (Message)
			{
				case (uint)Messages.WM_PAINT:
				{
					DC = Windows.BeginPaint(Window, out PS);

					// EndPaint sits in a finally block, so it runs even if loading or drawing the
					// icon throws.
					try
					{
						{
							// The normal icon is drawn only when the handles are active and the
							// host is not locked; otherwise the locked icon is drawn. The icon is
							// loaded on every paint and destroyed right after drawing.
							if (Active && (!FSurface.Host.GetLocked()))
							{
								Icon = Windows.LoadImage(WinUtils.HInstance(), "SELECT_BALL", (uint)Windows.IMAGE_ICON, 8, 8, 0);
							}
							else
							{
								Icon = Windows.LoadImage(WinUtils.HInstance(), "LOCKED_SELECT_BALL", (uint)Windows.IMAGE_ICON, 8, 8, 0);
							}

							try
							{
								Windows.GetClientRect(Window, out R);
								Windows.DrawIconEx(DC, 0, 0, Icon, 8, 8, 0, IntPtr.Zero, (uint)Windows.DI_NORMAL);

							}
							finally
							{
								Windows.DestroyIcon(Icon);
							}
						}

					}
					finally
					{
						Windows.EndPaint(Window, ref PS);
					}
					break;
				}

				case (uint)Messages.WM_ERASEBKGND:
				{
					// A nonzero result tells Windows the background is already handled, so the
					// class's black brush is not painted before each WM_PAINT.
					Result = 1;
					break;
				}
				case (uint)Messages.WM_SETCURSOR:
				{
					Windows.SetCursor(FCursors[(int)Handle]);
					break;
				}
				case (uint)Messages.WM_LBUTTONDOWN:
				{
					// The click point arrives in the handle's client coordinates and is converted
					// to screen coordinates before the surface gets it, along with the shift state
					// from WParam and the grip.
					Mouse = new TWMMouse(Msg);
					P = Windows.SmallPointToPoint(Mouse.Pos);
					Windows.ClientToScreen(Window, ref P);
					FSurface.GrabHandleMouseDown(P, Forms.KeysToShiftState((ushort)WParam), Handle);
					break;
				}

				case (uint)Messages.WM_RBUTTONUP:
				{
					// A right-button release opens the surface's local menu at the screen position
					// of the click.
					Mouse = new TWMMouse(Msg);
					P = Windows.SmallPointToPoint(Mouse.Pos);
					Windows.ClientToScreen(Window, ref P);
					FSurface.InvokeLocalMenu(P.X, P.Y);
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns true only when there is a selection and a non-null parent. If the selection is a
		/// drag controller whose control is the surface container itself, it returns false without
		/// re-parenting. With no selection, the handles are parked on the container and the result
		/// is false.
		/// </summary>
		internal bool SyncParent()
		{
			TWinControl NewParent;
			object Intf;
			IDragController Controller;
			bool Result = false;

			CreateHandles();
			if (FSelection != null)
			{
				if (SysUtils.Supports(Selection, typeof(IDragController).TypeHandle, out Intf))
				{
					Controller = Intf as IDragController;
					if (object.Equals(Controller.GetControl(), FSurface.FContainer))
					{
						return Result;
					}
				}
				NewParent = GetParentOf(Selection);
			}
			else
			{
				NewParent = FSurface.FContainer;
			}

			if (NewParent != null)
			{
				if (!object.Equals(FParent, NewParent))
				{
					FParent = NewParent;
					// All eight handle windows are re-parented, but only when the parent actually
					// changes.
					for (GripPosition LHandle = GripPosition.gTopLeft; LHandle <= GripPosition.gMiddleLeft; LHandle++)
					{
						Windows.SetParent(FHandles[(int)LHandle].Handle, NewParent.Handle);
					}
				}
				Result = FSelection != null;
			}
			return Result;
		}

		/// <summary>
		/// A null item gives null. An item whose parent is a drag controller maps to that
		/// controller's control, except when that control is the container's own parent, which
		/// gives null. Any other item falls back to the container.
		/// </summary>
		internal TWinControl GetParentOf([In] IItem Item)
		{
			object Intf;
			IDragController Controller;
			TWinControl Result = default(TWinControl);
			Result = null;
			if (Item != null)
			{
				if (SysUtils.Supports(Item.Parent, typeof(IDragController).TypeHandle, out Intf))
				{
					Controller = Intf as IDragController;
					Result = (TWinControl)Controller.GetControl();
					if ((Result != null) && (FSurface.FContainer != null) && object.Equals(Result, FSurface.FContainer.Parent))
					{
						Result = null;
					}
				}
				else
				{
					Result = FSurface.FContainer;
				}

			}
			return Result;
		}
		protected internal IItem GetSelection()
		{
			IItem Result = default(IItem);
			Result = FSelection;
			return Result;
		}
		IItem IGrabHandles.GetSelection()
		{
			return GetSelection();
		}
		public GrabHandleSet(DesignSurface2 ASurface)
		{
			bool bClassRegistered;
			tagWNDCLASS wc;
			TWndClassInfo WndClassInfo;
			// Both arrays have one slot per grip, eight in all.
			FHandles = new THwndWrapper[8];
			FCursors = new IntPtr[8];
			FSurface = ASurface;
			FParent = ASurface.FContainer;

			// If the container has no window handle yet, the form becomes the parent instead.
			if (!FParent.HandleAllocated())
			{
				FParent = (TWinControl)ASurface.FForm.GetForm();
			}

			// GetClassInfo lets the window class be registered only once per module instance; a
			// failed registration raises the last OS error.
			bClassRegistered = ((int)Windows.GetClassInfo(Marshal.GetHINSTANCE(typeof(TWinControl).Module), "TGrabHandle", out WndClassInfo) != 0);

			if (!bClassRegistered)
			{
				wc = VCLSurface.WndClassInfoToWndClass(VCLSurface.GrabHandleWindowClass);
				wc.hInstance = Marshal.GetHINSTANCE(typeof(TWinControl).Module);
				wc.hbrBackground = Windows.GetStockObject(Windows.BLACK_BRUSH);
				wc.lpfnWndProc = VCLSurface.GrabHandleWndProcDelegate;
				wc.lpszClassName = "TGrabHandle";

				if (Windows.RegisterClass(ref wc) == 0)
				{
					SysUtils.RaiseLastOSError();
				}
			}
			return;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// The handle windows are cleared only on the first Dispose call.
				ClearHandles();
				Disposed_ = true;
			}
		}

		public void Hide()
		{
			IntPtr DeferHandle;

			// CreateHandles runs first here, as in Update, SyncParent and Invalidate, so FHandles
			// holds windows before they are moved.
			CreateHandles();
			if (FVisible)
			{
				DeferHandle = Windows.BeginDeferWindowPos(8);
				for (GripPosition LHandle = GripPosition.gTopLeft; LHandle <= GripPosition.gMiddleLeft; LHandle++)
				{
					// Only visibility changes: position, size and z-order are kept by the NOMOVE,
					// NOSIZE and NOZORDER flags.
					DeferHandle = Windows.DeferWindowPos(DeferHandle, FHandles[(int)LHandle].Handle, IntPtr.Zero, 0, 0, 0, 0, (uint)(Windows.SWP_HIDEWINDOW | Windows.SWP_NOMOVE | Windows.SWP_NOSIZE | Windows.SWP_NOZORDER));
				}
				Windows.EndDeferWindowPos(DeferHandle);
				// Updating the parent lets the area the handles covered be redrawn.
				FParent.Update();
				FVisible = false;
			}
		}

		public void Show()
		{
			if (!FVisible && (FSelection != null))
			{
				// FVisible must be set before the call, because Update does nothing while the
				// handles are not visible.
				FVisible = true;
				Update();
			}
		}

		public void Invalidate()
		{
			CreateHandles();
			for (GripPosition LHandle = GripPosition.gTopLeft; LHandle <= GripPosition.gMiddleLeft; LHandle++)
			{
				Windows.InvalidateRect(FHandles[(int)LHandle].Handle, IntPtr.Zero, (LongBool)(true));
			}
		}

/*--- Property accessors ---*/
		[Browsable(false)]
		public bool Active
		{
			get
			{
				System.Boolean Result = default(System.Boolean);
				Result = FActive;
				return Result;
			}
			set
			{
				SetActive(value);
			}
		}
		[Browsable(false)]
		public IItem Selection
		{
			get
			{
				IItem Result = default(IItem);
				Result = FSelection;
				return Result;
			}
			set
			{
				SetSelection(value);
			}
		}
/*--- Forwards ---*/
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String ClassName(GrabHandleSet.GrabHandleSetClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool ClassNameIs(GrabHandleSet.GrabHandleSetClassRef Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(GrabHandleSet.GrabHandleSetClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static Type ClassInfo(GrabHandleSet.GrabHandleSetClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool InheritsFrom(GrabHandleSet.GrabHandleSetClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static MemberInfo MethodAddress(GrabHandleSet.GrabHandleSetClassRef Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String MethodName(GrabHandleSet.GrabHandleSetClassRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static GrabHandleSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
		}
	}
	internal abstract partial class AbstractSurfaceOwner: IDisposable
	{
		internal TWinControl FParent;
		/// <summary>
		/// Holds the window handle and the object instance built from MainWndProc that serves as
		/// its window procedure.
		/// </summary>
		internal THwndWrapper FHandle;
		protected internal bool Disposed_;

/*--- Class methods ---*/
		public abstract TRect Position();

		public void Invalidate()
		{
			Windows.InvalidateRect(FHandle.Handle, IntPtr.Zero, (LongBool)(false));
		}
		[return: THandle]
		internal IntPtr GetHandle()
		{
			IntPtr Result = default(IntPtr);
			Result = FHandle.Handle;
			return Result;
		}
		/// <summary>
		/// Exceptions from WndProc do not escape into the window procedure. A
		/// RuntimeWrappedException is unwrapped to the object actually thrown, and that object is
		/// exposed as CurrentException while the application handles it, then cleared.
		/// </summary>
		internal void MainWndProc(ref TMessage Message)
		{
			try
			{
				WndProc(ref Message);
			}
			catch (Exception E)
			{
				object ExceptionObject = E;
				if (E is RuntimeWrappedException)
				{
					ExceptionObject = ((RuntimeWrappedException)E).WrappedException;
				}
				Elrevia.Delphi.Units.System.CurrentException = ExceptionObject;
				Forms.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}
		/// <summary>
		/// A right-button release opens the local menu, and every other message goes to
		/// DefWindowProc. A second pass then does cleanup: WM_DESTROY removes the DsgnWindowAtom
		/// property, and WM_NCDESTROY zeroes the stored handle so Handle reports zero afterwards.
		/// </summary>
		protected internal virtual void WndProc(ref TMessage Message)
		{
			switch (Message.Msg)
			{
				case (int)Messages.WM_RBUTTONUP:
				{
					TWMMouse Mouse = new TWMMouse(Message);
					TPoint P = Windows.SmallPointToPoint(Mouse.Pos);
					Windows.ClientToScreen(Handle, ref P);
					FSurface.InvokeLocalMenu(P.X, P.Y);
					break;
				}
				default:
				{
					Message.Result = VCLSurface.DefWindowProc(Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
					break;
				}
			}
			switch (Message.Msg)
			{
				case (int)Messages.WM_NCDESTROY:
				{
					FHandle.Handle = IntPtr.Zero;
					break;
				}
				case (int)Messages.WM_DESTROY:
				{
					Windows.RemoveProp(Handle, VCLSurface.DsgnWindowAtom);
					break;
				}
			}
		}
		public AbstractSurfaceOwner(DesignSurface2 Surface, TWinControl Parent)
		{
			FSurface = Surface;
			FParent = Parent;
			FHandle = new THwndWrapper();
			// The object instance is made before CreateHandle, so the window procedure exists when
			// the window is created.
			FHandle.FObjInstance = WinUtils.MakeObjectInstance(MainWndProc);
			CreateHandle();
			return;
		}

		/// <summary>
		/// The window is moved and sized to Position, with width Right-Left and height Bottom-Top;
		/// for example, (5,5,105,55) gives 100×50. With flags 0 and a zero insert-after handle, the
		/// window is also moved to the top of the z-order.
		/// </summary>
		public virtual void Sync()
		{
			TRect Pos;

			Pos = Position();
			Windows.SetWindowPos(Handle, IntPtr.Zero, Pos.Left, Pos.Top, (Pos.Right - Pos.Left), (Pos.Bottom - Pos.Top), 0);
		}

/*--- Property accessors ---*/
		[Browsable(false), THandle]
		public IntPtr Handle
		{
			[return: THandle]
			get
			{
				IntPtr Result = default(IntPtr);
				Result = GetHandle();
				return Result;
			}
		}
		[Browsable(false)]
		public DesignSurface2 Surface
		{
			get
			{
				DesignSurface2 Result = default(DesignSurface2);
				Result = FSurface;
				return Result;
			}
		}
		[Browsable(false)]
		public TWinControl Parent
		{
			get
			{
				TWinControl Result = default(TWinControl);
				Result = FParent;
				return Result;
			}
		}
/*--- Forwards ---*/
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String ClassName(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool ClassNameIs(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static Type ClassInfo(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool InheritsFrom(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static MemberInfo MethodAddress(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String MethodName(AbstractSurfaceOwner.AbstractSurfaceOwnerFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static AbstractSurfaceOwner()
		{
			RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
		}
	}
	/// <summary>
	/// A menu item that carries a verb index and two verb objects alongside the standard TMenuItem
	/// state.
	/// </summary>
	internal class DesignMenuItem: TMenuItem
	{
		public int VerbIndex;
		public object VerbObject;
		public object VerbIntf;

/*--- Class methods constructor ---*/
		static DesignMenuItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
		}
		public DesignMenuItem(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

	}
}

/*
 * Supports dragging and hints on the VCL design surface. TDesignerHintWindow decides which window
 * messages count as hint messages, partly from the surface's Dragging flag and the current mouse
 * capture. TMarkedItem repaints an item through Invalidate when its marked state changes. The two
 * entry classes record a drag class or drag target together with a group number. TVclDragBoxes
 * drives a drag: its constructor clips the cursor, captures the mouse and sets Dragging and
 * DragControl on the surface; Change and MoveBy refresh the drag hint from the boxes' bounding
 * rect; and Done reverses that setup.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Design.VCLSurface
{
	internal partial class TDesignerHintWindow : THintWindow
	{
		// public 
		public TDesignerHintWindow(global::System.ComponentModel.Component AOwner)
			: base(default)
		{
			// The owner is kept as the surface only when it is a TVclDesignSurface, otherwise
			// FSurface is null; the base is constructed with no owner.
			FSurface = AOwner as TVclDesignSurface;
		}

		public override bool IsHintMsg(ref tagMSG Msg)
		{
			bool result = default;
			// A message counts as a hint message when any of these holds: it lies in 256 to 264
			// inclusive, equals one of the listed single values, lies in 513 to 522 (the strict
			// comparison excludes 512), or equals 160. The last clause is true only when the
			// surface is not dragging and some window holds the mouse capture, so while dragging
			// it never contributes. For example, message 512 with no drag and no capture gives
			// false.
			if (((((((Msg.message >= 256u && Msg.message <= 264u)
				|| Msg.message == 45056u)
				|| Msg.message == 45057u)
				|| Msg.message == 45078u)
				|| Msg.message == 45079u)
				|| Msg.message == 273u)
				|| (Msg.message > 512u
				&& Msg.message <= 522u)
				|| Msg.message == 160u
				|| !(FSurface.Dragging || Elrevia.Vcl.Windows.Unit.GetCapture() == 0u))
				result = true;
			else
				result = false;
			return result;
		}
	}

	/// <summary>
	///   Provides a list item of marked items
	///
	///   Descendants must provide an Invalidate method
	/// </summary>
	internal abstract partial class TMarkedItem : TComponentItem
	{
		/// <summary>
		/// Read by GetMarked and updated by SetMarked, which repaints on change.
		/// </summary>
		internal bool FMarked;

		protected internal bool GetMarked() => FMarked;

		protected internal void SetMarked([In] bool Value)
		{
			// Repaints only when the state really changes, so setting true twice invalidates once.
			if (FMarked != Value)
			{
				FMarked = Value;
				Invalidate();
			}
		}

		protected internal abstract void Invalidate();

		public TMarkedItem(global::System.ComponentModel.Component AComponent, [In] IDesigner ADesigner)
			: base(AComponent, ADesigner) { }

		public TMarkedItem(global::System.MarshalByRefObject Persistent, [In] IDesigner ADesigner)
			: base(Persistent, ADesigner) { }
	}

	/// <summary>
	///   Used to register drag and drop classes
	/// </summary>
	internal partial class TDesignDragClassEntry
	{
		internal int Group;

		public TDesignDragClassEntry([TAliasType(typeof(TDragObjectClass))] TDragObject.gw AClass, int AGroup)
		{
			DragClass = AClass;
			Group = AGroup;
		}

		// PUBLIC METHODS

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			ClassReference result = default;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		public static string ClassName(MetaClass Self)
		{
			string result = default;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = default;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = default;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			global::System.Type result = default;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = default;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = default;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = default;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = default;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	/// <summary>
	///   An entry used to register a target for a TDragObject class
	/// </summary>
	internal partial class TDragTargetEntry
	{
		internal string FSourceName;

		internal int FGroup;

		[TAliasType(typeof(TDragTargetClass))]
		[Browsable(false)]
		public TDragTarget.cc TargetClass
		{
			[return: TAliasType(typeof(TDragTargetClass))]
			get => FTargetClass;
		}

		[Browsable(false)]
		public string SourceName => FSourceName;

		[Browsable(false)]
		public int Group => FGroup;

		public TDragTargetEntry([TAliasType(typeof(TDragTargetClass))] TDragTarget.cc ATargetClass, [In] string ASourceName)
		{
			FTargetClass = ATargetClass;
			FSourceName = ASourceName;
			// The group is not passed in but taken from Classes.Unit.CurrentGroup at construction,
			// so the entry belongs to whichever group is current when it is created.
			FGroup = Elrevia.Vcl.Classes.Unit.CurrentGroup;
		}

		// PUBLIC METHODS

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			ClassReference result = default;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		public static string ClassName(MetaClass Self)
		{
			string result = default;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = default;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = default;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			global::System.Type result = default;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = default;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = default;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = default;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = default;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	/// <summary>
	///   A drag object target that is always nil
	/// </summary>
	internal partial class TDragNilTarget : TDragTarget
	{
		public TDragNilTarget([In] IDesigner ADesigner)
			: base(ADesigner) { }

		/// <summary>
		/// Always returns false, rejecting every drag over this target.
		/// </summary>
		public override bool DragOver(object Target, object Source, int X, int Y, TDragState State)
		{
			bool result = default;
			result = false;
			return result;
		}

		/// <summary>
		/// Does nothing, matching DragOver never accepting a drop.
		/// </summary>
		public override void DragDrop(object Target, object Source, int X, int Y)
		{
		}
	}

	/// <summary>
	///   Drag boxes for VCL surface
	/// </summary>
	internal partial class TVclDragBoxes : TXorDragBoxes, IDragBoxes, IDisposable
	{
		internal TWinControl FControl;

		internal TControlCanvas FCanvas;

		/// <summary>
		/// Style of the last box drawn, used to skip resetting the pen when consecutive boxes share
		/// a style.
		/// </summary>
		internal TDesignBoxStyle FLastStyle;

		/// <summary>
		/// True from construction until a selection box is added; while true, Change and MoveBy
		/// refresh the surface's drag hint.
		/// </summary>
		internal bool FlipFlop;

		protected internal bool Disposed_;

		protected internal int Add([In] TRect Rect, TDesignBoxStyle Style)
		{
			int result = default;
			result = base.Add(Rect, Style);
			// Adding a selection box ends hint tracking: FlipFlop is cleared and any hint
			// cancelled, so later Change and MoveBy calls leave the hint alone.
			if (Style == TDesignBoxStyle.dbsSelection)
			{
				FlipFlop = false;
				FSurface.CancelHint();
			}
			return result;
		}

		int Elrevia.Vcl.Design.Designer.IDragBoxes.Add(TRect Rect, TDesignBoxStyle Style)
		{
			return Add(Rect, Style);
		}

		protected internal new void Change(int Index, [In] TRect New)
		{
			// The hint is hidden before the base redraws the boxes. It is then rebuilt from
			// BoundingRect, the rect around all current boxes, and reported as a create action.
			if (FlipFlop)
				FSurface.HideDragHint();
			base.Change(Index, New);
			if (FlipFlop)
			{
				FSurface.DragControl = FControl;
				FSurface.DragRect = BoundingRect();
				FSurface.UpdateDragHint(TDragAction.daCreate);
			}
		}

		void Elrevia.Vcl.Design.Designer.IDragBoxes.Change(int Index, TRect New)
		{
			Change(Index, New);
		}

		protected internal new void MoveBy(int DX, int DY)
		{
			// Same sequence as Change, but the hint is updated as a move action.
			if (FlipFlop)
				FSurface.HideDragHint();
			base.MoveBy(DX, DY);
			if (FlipFlop)
			{
				FSurface.DragControl = FControl;
				FSurface.DragRect = BoundingRect();
				FSurface.UpdateDragHint(TDragAction.daMove);
			}
		}

		void Elrevia.Vcl.Design.Designer.IDragBoxes.MoveBy(int DX, int DY)
		{
			MoveBy(DX, DY);
		}

		protected internal override void DrawBox([In] TRect Rect, TDesignBoxStyle Kind)
		{
			TControlCanvas canvas = FCanvas;
			switch (Kind)
			{
			case TDesignBoxStyle.dbsSelection:
				// Pen and brush are reconfigured only when the style differs from the last box
				// drawn; in XOR mode, drawing the same box twice restores the pixels underneath.
				if (FLastStyle != Kind)
				{
					canvas.Pen.Color = (TColor)16777215;
					canvas.Pen.Style = TPenStyle.psDot;
					canvas.Pen.Width = 1;
					canvas.Pen.Mode = TPenMode.pmXor;
					canvas.Brush.Style = TBrushStyle.bsClear;
				}
				// Five points trace the four edges and return to TopLeft to close the outline.
				canvas.Polyline(new TPoint[] { Rect.TopLeft, Elrevia.Vcl.Types.Unit.Point(Rect.Right, Rect.Top), Rect.BottomRight, Elrevia.Vcl.Types.Unit.Point(Rect.Left, Rect.Bottom), Rect.TopLeft });
				break;
			case TDesignBoxStyle.dbsItem:
				if (FLastStyle != Kind)
				{
					canvas.Pen.Color = (TColor)8421504;
					canvas.Pen.Style = TPenStyle.psSolid;
					canvas.Pen.Width = 2;
					canvas.Pen.Mode = TPenMode.pmXor;
					canvas.Brush.Style = TBrushStyle.bsClear;
				}
				// Left and top are inset by one pixel: a Rect of (10, 10, 50, 30) draws
				// Rectangle(11, 11, 50, 30).
				canvas.Rectangle(Rect.Left + 1, Rect.Top + 1, Rect.Right, Rect.Bottom);
				break;
			}
			// Recorded even for a style neither case handles; that style draws nothing, but the
			// next handled style then sets up the pen again.
			FLastStyle = Kind;
		}

		protected internal void Done()
		{
			// Undoes what the constructor set up: the hint is cancelled, the surface drag state
			// cleared, the mouse capture released and the cursor clip removed by passing
			// IntPtr.Zero.
			base.Done();
			FSurface.CancelHint();
			FSurface.Dragging = false;
			FSurface.DragAction = TDragAction.daNone;
			Elrevia.Vcl.Windows.Unit.ReleaseCapture();
			Elrevia.Vcl.Windows.Unit.ClipCursor(IntPtr.Zero);
		}

		void Elrevia.Vcl.Design.Designer.IDragBoxes.Done()
		{
			Done();
		}

		public TVclDragBoxes(TWinControl Control, TVclDesignSurface Surface)
		{
			FControl = Control;
			FCanvas = new TControlCanvas();
			FCanvas.Control = Control;
			// Update lets pending paints finish before XOR boxes are drawn over the control.
			FControl.Update();
			FSurface = Surface;
			// One past the last handled style, so neither case matches it and the first DrawBox of
			// any handled style sets up the pen.
			FLastStyle = (TDesignBoxStyle)((int)(TDesignBoxStyle.dbsItem) + 1);
			bool SwapButtons;
			// The client rect is converted corner by corner to screen coordinates, the space that
			// cursor position and clipping use.
			TRect R = Control.ClientRect;
			R.TopLeft = Control.ClientToScreen(R.TopLeft);
			R.BottomRight = Control.ClientToScreen(R.BottomRight);
			SwapButtons = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(23) != 0;
			bool ButtonDown;
			// A negative GetAsyncKeyState result means the key is down. The key checked depends on
			// the swapped-buttons metric, so ButtonDown is true only when that key reports down.
			if (((SwapButtons) && (Elrevia.Vcl.Windows.Unit.GetAsyncKeyState(2) >= 0)) || !(SwapButtons) && (Elrevia.Vcl.Windows.Unit.GetAsyncKeyState(1) >= 0))
				ButtonDown = false;
			else
				ButtonDown = true;
			TPoint P;
			// The cursor is confined to the control's screen rect if it is already inside it or
			// the button is down; otherwise it stays free.
			if ((Elrevia.Vcl.Windows.Unit.GetCursorPos(out P) != (LongBool)0 && Elrevia.Vcl.Windows.Unit.PtInRect(ref R, P) != (LongBool)0) || ButtonDown)
				Elrevia.Vcl.Windows.Unit.ClipCursor(ref R);
			// Capture goes to the surface's container, not to the control, until Done releases it.
			Elrevia.Vcl.Windows.Unit.SetCapture(Surface.Container.Handle);
			// Starts hint tracking so Change and MoveBy update the drag hint, then marks the
			// surface as dragging this control.
			FlipFlop = true;
			Surface.CancelHint();
			Surface.StartHintTimer(0, TTimerMode.tmShow);
			Surface.Dragging = true;
			Surface.DragControl = Control;
		}

		public virtual void Dispose()
		{
			// Disposed_ makes a second Dispose call a no-op, so the canvas is freed once.
			if (!Disposed_)
			{
				FCanvas.Free();
				Disposed_ = true;
			}
		}
	}
}

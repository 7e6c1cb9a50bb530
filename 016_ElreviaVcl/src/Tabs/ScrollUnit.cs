/*
 * A two-button scroller control: pressing the left half steps Position down by Change and the
 * right half steps it up, always kept within Min..Max. A press captures the mouse and starts a 100
 * ms timer that repeats the step while the pointer stays over the pressed half. Mouse move pauses
 * or resumes the timer as the pointer leaves or re-enters that half, and mouse up releases capture
 * and applies one last step if still down. Every position change goes through SetPosition, which
 * clamps, repaints and raises OnClick. Paint picks enabled, pressed or disabled bitmaps per
 * orientation from the assembly's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Tabs;
namespace Elrevia.Vcl.Tabs
{
	public enum TScrollBtn : byte
	{
	sbLeft = 0,
	sbRight = 1
	}
	public class TScroller : TCustomControl
	{
		private const int WM_SIZE = 0x0005;
		private const int WM_MOUSEMOVE = 0x0200;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_LBUTTONDBLCLK = 0x0203;

		private int FMin;
		private int FMax;
		private int FPosition;
		private TNotifyEvent FOnClick;
		private int FChange;
		private TScrollOrientation FScrollOrientation;
		private TBitmap FBitmap;
		private bool FPressed;
		private bool FDown;
		private TScrollBtn FCurrent;
		private TTimer FTimer;
		private int FScrollerWidth;
		private int FScrollerHeight;

		/// <summary>
		/// Min is accepted only below Max, and Max only above Min, and Position is not re-clamped
		/// here; with both at 0, setting Min to 3 is ignored, so raise Max first.
		/// </summary>
		internal void SetMin(int u) { if (u < FMax) FMin = u; }
		internal void SetMax(int u) { if (u > FMin) FMax = u; }
		/// <summary>
		/// Clamping happens after the equality test, so with Position 5 and Max 5, assigning 7
		/// clamps back to 5 yet still repaints and fires OnClick.
		/// </summary>
		internal void SetPosition(int u)
		{
			if (u != FPosition)
			{
				if (u < Min) u = Min;
				if (u > Max) u = Max; FPosition = u; Invalidate();
				if ((FOnClick != null)) FOnClick(this);
			}
		}
		internal bool CanScrollLeft() { return (Position > Min); }
		internal bool CanScrollRight() { return (Position < Max); }
		/// <summary>
		/// The x coordinate picks the half: with width 24, x 0..11 is left. A press toward a side
		/// that cannot scroll is ignored, with no capture and no timer.
		/// </summary>
		internal void DoMouseDown(int u)
		{
			if (u < FScrollerWidth / 2) FCurrent = TScrollBtn.sbLeft;
			else FCurrent = TScrollBtn.sbRight;
			switch (FCurrent)
			{
				case TScrollBtn.sbLeft:
					if (!CanScrollLeft()) return;
					break;
				case TScrollBtn.sbRight:
					if (!CanScrollRight()) return;
					break;
			}
			FPressed = true; FDown = true; Invalidate();
			Elrevia.Vcl.Windows.Unit.SetCapture(Handle); FTimer.Enabled = true;
		}
		/// <summary>
		/// Width and height come from tables indexed by orientation; Resize lets WMSize apply the
		/// new size before repainting.
		/// </summary>
		internal void SetScrollOrientation([In] TScrollOrientation u)
		{
			if (FScrollOrientation != u)
			{
				FScrollerWidth = Unit.ScrollerWidths[(int)(u)];
				FScrollerHeight = Unit.ScrollerHeights[(int)(u)]; FScrollOrientation = u;
				Resize(); Invalidate();
			}
		}
		/// <summary>
		/// Timer tick; when a side cannot scroll, v stays equal to Position and SetPosition does
		/// nothing. A step past the range is clamped by SetPosition.
		/// </summary>
		internal void DoScrollTimer(object u)
		{
			if (FDown)
			{
				int v = Position;
				switch (FCurrent)
				{
					case TScrollBtn.sbLeft:
						if (CanScrollLeft()) v -= Change;
						break;
					case TScrollBtn.sbRight:
						if (CanScrollRight()) v += Change;
						break;
				} Position = v;
			}
		}
		/// <summary>
		/// One bitmap is reloaded for each half: the left image is drawn at x 0 and the right at
		/// FScrollerWidth/2 - 1. With width 24 that is x 11, overlapping the left image by one
		/// pixel.
		/// </summary>
		protected internal override void Paint()
		{
			System.Reflection.Assembly u;
			TCanvas v = Canvas; u = System.Reflection.Assembly.GetExecutingAssembly();
			if (CanScrollLeft())
				if (FDown && (FCurrent == TScrollBtn.sbLeft)) FBitmap.LoadFromResourceName(Unit.PrevButtonDownNames[(int)(FScrollOrientation)], "Elrevia.Vcl.Tabs", u);
				else FBitmap.LoadFromResourceName(Unit.PrevButtonNames[(int)(FScrollOrientation)], "Elrevia.Vcl.Tabs", u);
			else FBitmap.LoadFromResourceName(Unit.PrevButtonDisabledNames[(int)(FScrollOrientation)], "Elrevia.Vcl.Tabs", u);
			v.Draw(0, 0, FBitmap);
			if (CanScrollRight())
				if (FDown && (FCurrent == TScrollBtn.sbRight)) FBitmap.LoadFromResourceName(Unit.NextButtonDownNames[(int)(FScrollOrientation)], "Elrevia.Vcl.Tabs", u);
				else FBitmap.LoadFromResourceName(Unit.NextButtonNames[(int)(FScrollOrientation)], "Elrevia.Vcl.Tabs", u);
			else FBitmap.LoadFromResourceName(Unit.NextButtonDisabledNames[(int)(FScrollOrientation)], "Elrevia.Vcl.Tabs", u);
			v.Draw(FScrollerWidth / 2 - 1, 0, FBitmap);
		}
		[MessageMethodAttribute(WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message) { DoMouseDown(Message.XPos); }
		[MessageMethodAttribute(WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message) { DoMouseDown(Message.XPos); }
		[MessageMethodAttribute(WM_MOUSEMOVE)]
		public virtual void WMMouseMove(ref TWMMouse Message)
		{
			// The hit rectangle is the pressed half, shifted right by half the width for sbRight;
			// toggling FDown also starts or stops the timer.
			if (FPressed)
			{
				TPoint u = Elrevia.Vcl.Types.Unit.Point(Message.XPos, Message.YPos); TRect v = Elrevia.Vcl.Types.Unit.Rect(0, 0, FScrollerWidth / 2, FScrollerHeight);
				if (FCurrent == TScrollBtn.sbRight) Elrevia.Vcl.Types.Unit.OffsetRect(ref v, FScrollerWidth / 2, 0);
				if (Elrevia.Vcl.Types.Unit.PtInRect(v, u) != FDown)
				{
					FDown = !FDown; FTimer.Enabled = FDown; Invalidate();
				}
			}
		}
		[MessageMethodAttribute(WM_LBUTTONUP)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			// A final step is taken only if the pointer is still over the pressed half, so a quick
			// click moves one step even if the timer never fired; there is no CanScroll check, and
			// SetPosition clamps.
			FTimer.Enabled = false; Elrevia.Vcl.Windows.Unit.ReleaseCapture(); FPressed = false;
			if (FDown)
			{
				FDown = false; int u = Position;
				switch (FCurrent)
				{
					case TScrollBtn.sbLeft:
						u -= Change; break;
					case TScrollBtn.sbRight:
						u += Change; break;
				} Position = u;
			}
		}
		[MessageMethodAttribute(WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			// The size is forced after base handling to one pixel narrower than the scroller
			// width, matching the overlapping images.
			base.WMSize(ref Message); Width = FScrollerWidth - 1; Height = FScrollerHeight;
		}
		public TScroller(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// With the range starting at 0..0, neither button can scroll until Max is raised.
			ControlStyle |= TControlStyle.csOpaque; FBitmap = new TBitmap(); FScrollerWidth = 24;
			FScrollerHeight = 13; FMin = 0; FMax = 0;
			FPosition = 0; FChange = 1; FTimer = new TTimer(null); FTimer.Enabled = false;
			FTimer.Interval = 100; FTimer.OnTimer += new TNotifyEvent(DoScrollTimer);
		}
		public override void Dispose()
		{
			// Disposed_ makes repeated calls a no-op; the timer and bitmap are freed and their
			// fields nulled before base disposal.
			if (!Disposed_)
			{
				object u = FTimer as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref u); FTimer = u as TTimer;
				object v = FBitmap as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref v); FBitmap = v as TBitmap; base.Dispose();
				Disposed_ = true;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick() { return FOnClick; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value) { FOnClick = Value; }
		/// <summary>
		/// Only one handler is held: add replaces it, and remove clears it only when given the same
		/// delegate.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnClick(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnClick(), value)) set_OnClick(null); }
		}
		[DefaultValue(0)]
		[Browsable(true)]
		public int Min
		{
			get { return FMin; }
			set { SetMin(value); }
		}
		[Browsable(true)]
		[DefaultValue(0)]
		public int Max
		{
			get { return FMax; }
			set { SetMax(value); }
		}
		[DefaultValue(0)]
		[Browsable(true)]
		public int Position
		{
			get { return FPosition; }
			set { SetPosition(value); }
		}
		[Browsable(true)]
		public TScrollOrientation ScrollOrientation
		{
			get { return FScrollOrientation; }
			[param: In]
			set { SetScrollOrientation(value); }
		}
		/// <summary>
		/// Change is not validated; steps add or subtract it as is.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(1)]
		public int Change
		{
			get { return FChange; }
			set { FChange = value; }
		}
		[CLSCompliantAttribute(false), ComVisibleAttribute(false)]
		public class uj : TCustomControl.hd
		{
			public static uj czb;
			public uj()
			{
				FInstanceTypeHandle = typeof(TScroller).TypeHandle;
				FClassParent = TCustomControl.hd.cme;
			}
			static uj()
			{
				czb = new TScroller.uj();
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TScroller(AOwner);
			}
		}
	}
}

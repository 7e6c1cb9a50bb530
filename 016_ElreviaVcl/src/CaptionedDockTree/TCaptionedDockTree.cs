/*
 * Implements a dock tree that reserves a caption strip of FGrabberSize pixels on each docked zone
 * and draws it through a TDockCaptionDrawer. AdjustDockRect shrinks the client area,
 * GetCaptionRect places the strip inside a zone's bounds, and both painting and hit testing use
 * that strip. The caption style depends on whether the docked form contains the focused control.
 * WndProc catches one dock notification and has the host site repaint the docked form's area.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Messages;
namespace Elrevia.Vcl.CaptionedDockTree
{
	public partial class TCaptionedDockTree : TDockTree
	{
		/// <summary>
		/// The drawer is made with the default orientation; the orientation overload rebuilds it
		/// after it sets its field.
		/// </summary>
		public TCaptionedDockTree(TWinControl DockSite) : base(DockSite) {FGrabberSize = 16;FDockCaptionDrawer = new TDockCaptionDrawer(FDockCaptionOrientation);}
		
		public TCaptionedDockTree(TWinControl DockSite, TDockCaptionOrientation ADockCaptionOrientation) : this(DockSite) {FDockCaptionOrientation = ADockCaptionOrientation;FDockCaptionDrawer.Free();FDockCaptionDrawer = new TDockCaptionDrawer(FDockCaptionOrientation);}
		
		static TCaptionedDockTree()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// The Disposed_ flag turns repeated Dispose calls into no-ops. The drawer, which this tree
		/// owns, is freed before the base disposal.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FDockCaptionDrawer.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Focused is true only when Control is a form, the screen has an active control, that
		/// control is focused, and the form contains it. A non-form control gets an empty caption
		/// and is never focused.
		/// </summary>
		public static TParentFormState GetParentFormState(TCaptionedDockTree.uh Self, TControl Control)
		{
			TParentFormState result = default(TParentFormState);
			if (Control is TCustomForm)
			{
				result.Caption = (Control as TCustomForm).Caption;
				result.Focused = ((Forms.Unit.Screen.ActiveControl != null) && Forms.Unit.Screen.ActiveControl.Focused() && (Control as TWinControl).ContainsControl(Forms.Unit.Screen.ActiveControl));
			}
			else
			{
				result.Caption = "";
				result.Focused = false;
			}
			// Picks one fixed set of colour values for the focused state and another for the
			// unfocused state. In both sets the start and end colours are equal.
			if (result.Focused)
			{
				result.StartColor = (TColor)(-16777214);
				result.EndColor = (TColor)(-16777214);
				result.FontColor = (TColor)(-16777207);
			}
			else
			{
				result.StartColor = (TColor)(-16777213);
				result.EndColor = (TColor)(-16777213);
				result.FontColor = (TColor)(-16777197);
			}
			return result;
		}
		
		internal int FGrabberSize;
		
		internal TDockCaptionOrientation FDockCaptionOrientation;
		
		internal TDockCaptionDrawer FDockCaptionDrawer;
		
		/// <summary>
		/// Works only when the control's parent form is docked into a host site that uses a dock
		/// manager. It asks the manager for the form's bounds and invalidates just that rectangle
		/// on the host's window handle.
		/// </summary>
		internal void InvalidateDockHost(TControl Control) {
      TCustomForm ParentForm;
      ParentForm = Forms.Unit.GetParentForm(Control, false);
      if ((ParentForm != null) && (ParentForm.HostDockSite != null)) {
         TWinControl HostSite;
         HostSite = ParentForm.HostDockSite;
         if (HostSite.UseDockManager && HostSite.DockManager != null) {
            TRect Bounds;
            HostSite.DockManager.GetControlBounds(ParentForm, out Bounds);
            Windows.Unit.InvalidateRect(HostSite.Handle, ref Bounds, (LongBool)0);
         }
      }
   }
		
		/// <summary>
		/// Worked example, horizontal, with ARect (0,0,100,50) and FGrabberSize 16: Bottom becomes
		/// 15, Top becomes 1, Right becomes 97. For vertical captions the same rules apply to the
		/// left edge and the width.
		/// </summary>
		internal TRect GetCaptionRect(TRect ARect) {
      TRect Result;
      Result = ARect;
      if (FDockCaptionOrientation == TDockCaptionOrientation.dcoHorizontal)
      {
         // Bottom must be computed from the unshifted Top. Doing Top first would push the strip
         // down one pixel.
         Result.Bottom = (Result.Top + FGrabberSize) - 1;
         Result.Top = Result.Top + 1;
         Result.Right = Result.Right - 3;}
      else
      {
         Result.Right = (Result.Left + FGrabberSize) - 1;
         Result.Left = Result.Left + 1;
         Result.Bottom = Result.Bottom - 3;
      }
      return Result;
   }
		
		/// <summary>
		/// Shifts Top (horizontal) or Left (vertical) by FGrabberSize so docked content starts
		/// below or beside the caption strip. With the default size of 16 and Top 0, content starts
		/// at 16.
		/// </summary>
		public override void AdjustDockRect(TControl Control, ref TRect ARect) {
      if (FDockCaptionOrientation == TDockCaptionOrientation.dcoHorizontal)
         ARect.Top = ARect.Top + FGrabberSize;
      else
         ARect.Left = ARect.Left + FGrabberSize;
   }
		
		/// <summary>
		/// Rebuilds the caption rectangle from the child control's bounds: first the dock
		/// adjustment, then the frame adjustment, then GetCaptionRect. The drawer then tests the
		/// mouse point against that rectangle.
		/// </summary>
		protected internal TDockCaptionHitTest InternalCaptionHitTest(TDockZone Zone, TPoint MousePos)
		{
			
			TRect ZoneRect = Zone.ChildControl.BoundsRect;
			AdjustDockRect(Zone.ChildControl, ref ZoneRect);
			AdjustFrameRect(Zone.ChildControl, ref ZoneRect);
			TRect R = GetCaptionRect(ZoneRect);
			return FDockCaptionDrawer.DockCaptionHitTest(R, MousePos);}
		
		/// <summary>
		/// Passes the caption rectangle and the form state, so colours follow focus each time the
		/// frame is painted.
		/// </summary>
		protected internal override void PaintDockFrame(TCanvas Canvas, TControl Control, TRect ARect) {
      FDockCaptionDrawer.DrawDockCaption(Canvas, GetCaptionRect(ARect), GetParentFormState((object)Elrevia.Delphi.Units.System.ClassOfObject(this) as TCaptionedDockTree.uh, Control));
   }
		
		/// <summary>
		/// Returns true for any hit other than dchtNone. A close hit sets HTFlag to 20 and a
		/// caption hit sets it to 2. Any other non-none result returns true but leaves HTFlag as
		/// the caller passed it.
		/// </summary>
		protected internal override bool ZoneCaptionHitTest(TDockZone Zone, TPoint MousePos, ref int HTFlag) {
			
			bool result;
			TDockCaptionHitTest InternalResult = InternalCaptionHitTest(Zone, MousePos);
			if (InternalResult == TDockCaptionHitTest.dchtNone) result = false;
			else
				{
					result = true;
					if (InternalResult == TDockCaptionHitTest.dchtClose) HTFlag = 20;
					else if (InternalResult == TDockCaptionHitTest.dchtCaption) HTFlag = 2;
			}
			return result;}

		protected internal TDockCaptionOrientation DockCaptionOrientation
		{
			get
			{
				return FDockCaptionOrientation;
			}
		}

		protected internal TDockCaptionDrawer DockCaptionDrawer
		{
			get
			{
				return FDockCaptionDrawer;
			}
		}

		/// <summary>
		/// Only message 45378 carrying client message 45382 is handled here, and that case does not
		/// reach the base WndProc. Every other message is passed to the base.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			if (Message.Msg == 45378)
			{
				TCMDockNotification Notify = (object)Message as TCMDockNotification;
				if (Notify.NotifyRec.ClientMsg == 45382) {
                    if (Notify.NotifyRec.MsgWParam != 0) {
                        // A non-zero WParam is treated as a GCHandle. Only an allocated handle is
                        // used, and its target is read as a TControl. A zero WParam does nothing.
                        GCHandle ObjHandle = (GCHandle)(IntPtr)Notify.NotifyRec.MsgWParam;
						if (ObjHandle.IsAllocated)
						{
							InvalidateDockHost(ObjHandle.Target as TControl);
						}
                    }
                } else {
					base.WndProc(ref Message);
				}
			}
			else
			{
				base.WndProc(ref Message);
			}
		}}
}

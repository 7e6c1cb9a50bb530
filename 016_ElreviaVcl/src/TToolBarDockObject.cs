/*
 * Controls how a tool button being dragged over a toolbar is drawn as a dock outline. The outline
 * snaps to button positions and is drawn by XOR onto the desktop. Draw and erase share
 * ToolDockImage, which records the last drawn rectangle in FEraseDockRect, so an unchanged
 * position is neither erased nor redrawn and the outline does not flicker. Targets that are not
 * toolbars fall back to the base docking image.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TToolBarDockObject : TDragDockObject
	{
		private const int crDrag = -12;
		private const int crNoDrop = -13;
		private const uint DCX_CACHE = 0x00000002;
		private const uint DCX_LOCKWINDOWUPDATE = 0x00000400;
		private const uint PATINVERT = 0x005A0049;

		[CLSCompliant(false), ComVisible(false)]
		public partial class Meta : TDragDockObject.ol
		{
		  public Meta()
		  {
		    FInstanceTypeHandle = typeof(TToolBarDockObject).TypeHandle;
		    FClassParent = TDragDockObject.ol.avo;
		  }

		  static Meta()
		  {
		    bdn = new TToolBarDockObject.Meta();
		    RuntimeHelpers.RunClassConstructor(typeof(TToolBarDockObject).TypeHandle);
		  }

		  public override object __n44d8890f883820620ec58307(TControl AControl)
		  {
		    object Result;
		    Result = new TToolBarDockObject(AControl);
		    return Result;
		  }

		}
		/// <summary>
		/// Shifts the base rectangle by the distance from its top-left corner to the drag point,
		/// which puts the top-left at the mouse. For a left of 100 and a drag X of 130, the
		/// rectangle moves 30 to the right.
		/// </summary>
		protected internal override void AdjustDockRect(TRect ARect)
		{
		  int HorzMousePos;
		  int VertMousePos;
		  TRect OldDockRect;
		  TPoint OldDragPos;
		  base.AdjustDockRect(ARect);
		  OldDockRect = DockRect;
		  OldDragPos = DragPos;
		  HorzMousePos = OldDragPos.X - OldDockRect.Left;
		  VertMousePos = DragPos.Y - OldDockRect.Top;
		  DockRect = Elrevia.Vcl.Units.Types.Rect(OldDockRect.Left + HorzMousePos, OldDockRect.Top + VertMousePos, OldDockRect.Right + HorzMousePos, OldDockRect.Bottom + VertMousePos);
		}

		protected internal override void DrawDragDockImage()
		{
		  // FErase marks that the toolbar outline is on screen, so EraseDragDockImage knows to
		  // remove it with ToolDockImage.
		  if (DragTarget is TToolBar)
		  {
		    FErase = true;
		    ToolDockImage(false);
		  }
		  else
		  {
		    FEraseDockRect = Elrevia.Vcl.Units.Types.Rect(Convert.ToInt32(0), Convert.ToInt32(0), Convert.ToInt32(0), Convert.ToInt32(0));
		    base.DrawDragDockImage();
		  }
		}

		protected internal override void EraseDragDockImage()
		{
		  if (FErase)
		  {
		    FErase = false;
		    ToolDockImage(true);
		  }
		  else
		    base.EraseDragDockImage();
		}

		protected internal override TCursor GetDragCursor(bool Accepted, int X, int Y)
		{
		  TCursor Result;
		  if (Accepted)
		    Result = (TCursor) crDrag;
		  else
		    Result = (TCursor) crNoDrop;
		  return Result;
		}

		/// <summary>
		/// The outline snaps to the top-left of the button at NewIndex, or to the right of the last
		/// button when appending, keeping the dragged size, and is mapped to screen coordinates.
		/// The function returns whether the outline must change.
		/// </summary>
		protected internal virtual bool ToolDockImage(bool Erase)
		{
		  TRect R = default(TRect);
		  TPoint ClientPos;
		  int W;
		  bool DoErase;
		  bool DoDraw;
		  TToolBar ToolBar;
		  nint BarDC;
		  nint DragDC;
		  nint OldBrush;
		  if (!Erase || DragTarget is TToolBar)
		  {
		    ToolBar = DragTarget as TToolBar;
		    int idx;
		    // The dragged control's own index is passed only when it already sits on this toolbar;
		    // otherwise -1 is used.
		    if (object.Equals(Control.Parent, ToolBar))
		      idx = FindButton(this);
		    else
		      idx = Convert.ToInt32(-1);
		    int NewIndex;
		    ClientPos = ToolBar.ScreenToClient(DockRect.TopLeft);
		    NewIndex = ToolBar.ButtonIndex(idx, ClientPos.X, ClientPos.Y);
		    R = DockRect;
		    if (NewIndex >= 0)
		    {
		      TPoint P;
		      TToolButton NewButton;
		      if (ToolBar.ButtonCount == 0)
		        P = Elrevia.Vcl.Units.Types.Point(Convert.ToInt32(0), Convert.ToInt32(0));
		      else
		        if (NewIndex == ToolBar.ButtonCount)
		        {
		          NewButton = ToolBar[NewIndex - 1];
		          P = Elrevia.Vcl.Units.Types.Point(NewButton.Left + NewButton.Width, NewButton.Top);
		        }
		        else
		        {
		          NewButton = ToolBar[NewIndex];
		          P = Elrevia.Vcl.Units.Types.Point(NewButton.Left, NewButton.Top);
		        }
		      R = TRect.Bounds(P.X, P.Y, R.Right - R.Left, R.Bottom - R.Top);
		      Elrevia.Vcl.Units.Windows.MapWindowPoints(ToolBar.Handle, IntPtr.Zero, ref R, Convert.ToUInt32(Convert.ToInt32(2)));
		    }
		    // True when not cancelling and the rectangle equals the one last drawn.
		    DoErase = !(Cancelling || !Elrevia.Vcl.Units.Types.EqualRect(R, FEraseDockRect));
		  }
		  else
		    DoErase = false;
		  if (Erase)
		  {
		    // The old rectangle is redrawn, which removes it, only when the position changed, when
		    // cancelling, or when the target is not a toolbar.
		    DoDraw = !DoErase;
		    if (DoDraw)
		      R = FEraseDockRect;
		  }
		  else
		  {
		    DockRect = R;
		    // Drawing happens only when the position differs from what is on screen, or when
		    // cancelling.
		    DoErase = !DoErase;
		    DoDraw = DoErase;
		    if (DoDraw)
		      FEraseDockRect = R;
		  }
		  if (DoDraw)
		  {
		    W = FrameWidth;
		    BarDC = Elrevia.Vcl.Units.Windows.GetDesktopWindow();
		    DragDC = Elrevia.Vcl.Units.Windows.GetDCEx(BarDC, IntPtr.Zero, DCX_CACHE | DCX_LOCKWINDOWUPDATE);
		    try
		    {
		      OldBrush = Elrevia.Vcl.Units.Windows.SelectObject(DragDC, Brush.Handle);
		      // The four strips form a pinwheel that never overlaps, because an overlap would be
		      // inverted twice and vanish. Drawing the same rectangle again inverts it back.
		      Elrevia.Vcl.Units.Windows.PatBlt(DragDC, R.Left + W, R.Top, R.Right - R.Left - W, W, PATINVERT);
		      Elrevia.Vcl.Units.Windows.PatBlt(DragDC, R.Right - W, R.Top + W, W, R.Bottom - R.Top - W, PATINVERT);
		      Elrevia.Vcl.Units.Windows.PatBlt(DragDC, R.Left, R.Bottom - W, R.Right - R.Left - W, W, PATINVERT);
		      Elrevia.Vcl.Units.Windows.PatBlt(DragDC, R.Left, R.Top, W, R.Bottom - R.Top - W, PATINVERT);
		      Elrevia.Vcl.Units.Windows.SelectObject(DragDC, OldBrush);
		    }
		    finally
		    {
		      Elrevia.Vcl.Units.Windows.ReleaseDC(BarDC, DragDC);
		    }
		  }
		  return DoErase;
		}

		static TToolBarDockObject()
		{
		  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}

		public TToolBarDockObject(TControl AControl) : base(AControl)
		{
		}

		/// <summary>
		/// A linear search of the target toolbar's buttons for the dragged control, returning -1
		/// when it is absent.
		/// </summary>
		private static int FindButton([In] TToolBarDockObject Self)
		{
		  int Result;
		  int Last;
		  Last = (Self.DragTarget as TToolBar).ButtonCount - 1;
		  for (int i = 0; i <= Last; i++)
		  {
		    if (object.Equals((Self.DragTarget as TToolBar)[i], Self.Control))
		    {
		      Result = i;
		      return Result;
		    }
		  }
		  Result = Convert.ToInt32(-1);
		  return Result;
		}

	}
}

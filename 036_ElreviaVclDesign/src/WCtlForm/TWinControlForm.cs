/*
 * Hosts a windowed control at design time. The form either fits itself to the control or, in
 * sizing mode, shows three 5-pixel handles at the control's top-right, bottom-left and
 * bottom-right corners. A handle's tag also serves as its drag mode: bit 1 changes width and bit 2
 * changes height. BeginSizing records the start point and size, Size applies the mouse offset on
 * each move, and EndSizing clears the mode. Initialize adopts the root control, collects the
 * handle shapes by tag and inserts the control with the designer hook cleared, while Modified
 * keeps size, handles and caption current.
 */
namespace Elrevia.Vcl.Design.WCtlForm {
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Forms;


public class TWinControlForm : TForm, IDesignNotification {
  public TShape WidthHandle, SizeHandle, HeightHandle;

  internal Elrevia.Vcl.Controls.TWinControl FControl;
  /// <summary>
  /// True in sizing mode: the handles are shown, and the form no longer copies its client size onto
  /// the control.
  /// </summary>
  internal bool FSizing;
  /// <summary>
  /// Zero when no drag is in progress; otherwise it holds the tag of the handle being dragged.
  /// </summary>
  internal int FDragMode;
  internal TPoint FDragOrigin;
  /// <summary>
  /// Holds the control's width and height at the start of a drag, not a position.
  /// </summary>
  internal TPoint FOriginalBounds;
  internal IDesigner FDesigner;
  /// <summary>
  /// Indexed by handle tag minus one and filled by Initialize.
  /// </summary>
  internal TShape[] FSizers = new TShape[3];

  public void FormResize(object Sender) {
    // Skipped in sizing mode, so the form does not overwrite sizes set by dragging the handles.
    if (this.Control != null && !FSizing) {
      this.Control.Width = this.ClientWidth;
      this.Control.Height = this.ClientHeight;
    }
  }

  public void SizerMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
    TShape Owner = (TShape) Sender;
    // The point passes through the form's ScreenToClient and the handle's ClientToScreen;
    // SizerMouseMove applies the same transform, so later points differ from the start point by
    // the drag distance.
    TPoint P = Owner.ClientToScreen(this.ScreenToClient(Elrevia.Vcl.Types.Unit.Point(X, Y)));
    BeginSizing(global::System.Convert.ToInt32(Elrevia.Vcl.Classes.TComponentHelper.get_Tag(Owner)), P.X, P.Y);
  }

  public void SizerMouseMove(object Sender, TShiftState Shift, int X, int Y) {
    TPoint P = ((Elrevia.Vcl.Controls.TControl) Sender).ClientToScreen(this.ScreenToClient(Elrevia.Vcl.Types.Unit.Point(X, Y)));
    Size(P.X, P.Y);
  }

  public void SizerMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
    EndSizing();
  }

  internal void UpdateResizeHandles() {
    for (int I = 1; I <= 3; I++) {
      if (FSizing) {
        int X = this.Control.Left;
        // Bit 1 of the index moves the handle to the right edge and bit 2 moves it to the bottom:
        // 1 is top-right, 2 bottom-left, 3 bottom-right.
        if ((I & 1) != 0) X += this.Control.Width;
        int Y = this.Control.Top;
        if ((I & 2) != 0) Y += this.Control.Height;
        TShape Shape = FSizers[I - 1];
        Shape.Visible = true;
        Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(Shape, false, true);
        Shape.SetBounds(X, Y, 5, 5);
      }
      else FSizers[I - 1].Visible = false;
    }
  }

  internal void BeginSizing(int ADragMode, int X, int Y) {
    FDragMode = ADragMode;
    FDragOrigin.X = X;
    FDragOrigin.Y = Y;
    FOriginalBounds.X = this.Control.Width;
    FOriginalBounds.Y = this.Control.Height;
    // Auto range is disabled for the drag and re-enabled by EndSizing, so the two calls must pair.
    this.DisableAutoRange();
  }

  /// <summary>
  /// Example: a drag that starts at width 200 with an origin X of 500 reaches a mouse X of 530 in
  /// mode 1, giving a width of 530 − 500 + 200 = 230 while the height keeps its starting value.
  /// </summary>
  internal void Size(int X, int Y) {
    if (FDragMode != 0) {
      TPoint NewSize = FOriginalBounds;
      if ((FDragMode & 1) != 0)
        NewSize.X = X - FDragOrigin.X + FOriginalBounds.X;
      if ((FDragMode & 2) != 0)
        NewSize.Y = Y - FDragOrigin.Y + FOriginalBounds.Y;
      // Left and Top stay fixed; only the size changes, and the handles then move to the new
      // corners.
      Control.SetBounds(Control.Left, Control.Top, NewSize.X, NewSize.Y);
      UpdateResizeHandles();
    }
  }

  internal void EndSizing() {
    FDragMode = 0;
    this.EnableAutoRange();
  }

   public TWinControlForm(Component AOwner, int Dummy = 0, Elrevia.Vcl.Forms.va c = default(Elrevia.Vcl.Forms.va)) : base(AOwner, Dummy, c) {
      this.FSizers = new TShape[3];
   }

  public TWinControlForm(IDesigner ADesigner, bool ASizing) : base(null) {
    FDesigner = ADesigner;
    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotification(this as IDesignNotification);
    FSizing = ASizing;
    Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, true, true);
  }

  public override void Destroy() {
    if (!this.Disposed_) {
      Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotification(this as IDesignNotification);
      base.Destroy();
      this.Disposed_ = true;
    }
  }

  public void Initialize(TWinControl AControl, bool ASizing) {
    FSizing = ASizing;
    this.HorzScrollBar.Visible = ASizing;
    this.VertScrollBar.Visible = ASizing;
    FControl = AControl;
    this.SetBounds(0, 0, Control.Width, Control.Height);
    Control.Parent = this;
    {
      for (int I = 0, Last = this.ControlCount - 1; I <= Last; I ++) {
        Elrevia.Vcl.Controls.TControl C = this.get_Controls(I);
        if (C is TShape) {
          // A shape's tag must be 1 to 3, because tag minus one indexes the three-slot array.
          FSizers[global::System.Convert.ToByte(Elrevia.Vcl.Classes.TComponentHelper.get_Tag(C)) - 1] = C as TShape;
          ((TShape) C).Visible = ASizing;
          Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(C, false, true);
        }
      }
    }
    Modified();
    // The designer hook is cleared around InsertComponent and restored in finally, even if the
    // insertion throws.
    IDesignerHook SaveDesigner = Designer;
    try {
      Designer = null;
      Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, Control);
    }
    finally {
      Designer = SaveDesigner;
    }
  }

  public void Modified() {
    if (Control != null) {
      if (FSizing)
        UpdateResizeHandles();
      else {
        Control.Top = 0;
        Control.Left = 0;
        TRect R = this.GetClientRect();
        // The control is pinned at the origin and the form grows by the control's size plus its
        // non-client extra; for example, width 300, client right 284 and control width 200 give
        // 216.
        this.SetBounds(Left, Top, Width - R.Right + Control.Width, Height - R.Bottom + Control.Height);
      }
      Caption = Control.Name;
    }
  }

  // IDesignNotification methods
  public void ItemDeleted(IDesigner ADesigner, System.MarshalByRefObject AItem) {
  }

  public void ItemInserted(IDesigner ADesigner, System.MarshalByRefObject AItem) {
  }

  public void ItemsModified(IDesigner Designer) {
    // Runs for notifications from any designer, not only FDesigner.
    Modified();
  }

  public void SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection) {
  }

  public void DesignerOpened(IDesigner Designer, bool AResurrecting) {
    // Initialize takes the root from this form's own Designer hook, not from the notifying
    // designer, and keeps the current sizing mode.
    if (Designer == FDesigner) this.Initialize((TWinControl) ((IDesignerHook) this.Designer).GetRoot(), FSizing);
  }

  public void DesignerClosed(IDesigner Designer, bool AGoingDormant) {
  }

  // Properties
  [Browsable(false)]
  public TWinControl Control {
    get { return this.FControl; }
  }
}
}

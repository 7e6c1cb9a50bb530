/*
 * Hosts a designed control in a form that a native editor window can embed, and frames that
 * control with a resizable sizer. TControlSizer shares the control's parent and takes over the
 * control's window procedure, so moving or resizing the control re-fits the sizer. Dragging the
 * sizer's bottom and right edges resizes the control and reports the change to the designer.
 * TFormContainerForm owns the sizer, re-fits or hides it on design notifications, and offers
 * selected messages to the hosted form's designer. TVCLFormDesignerWrapper registers the container
 * with the interop environment, places it into or removes it from the editor window, and forwards
 * edit actions and states.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.VclFormContainer {
    /// <summary>
    /// The hosted control fills the sizer's interior. It is offset by the handle bitmap's size at
    /// the top-left and shrunk by the grip plus handle sizes, so with the 8-pixel bitmaps a 200x200
    /// sizer holds a 184x184 control. FUpdating breaks the feedback loop: when the sizer is
    /// re-fitted to the control, Resize does not push the bounds back onto the control.
    /// </summary>
    public class TControlSizer : TGraphicControl {

    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Sizing {
      get { return FSizing ; }
    }

    internal TControl FControl;

    internal IDesigner FDesigner;

    internal TBitmap FPatternBitmap;

    internal TBitmap FGripBitmap;

    internal TBitmap FHandleBitmap;

    /// <summary>
    /// True from a left-button press on a sizing zone until the next mouse release. While it is
    /// set, Paint draws no frame and mouse moves resize instead of setting the cursor.
    /// </summary>
    internal bool FSizing;

    /// <summary>
    /// Set once a drag has changed the bounds. MouseUp re-enables alignment and reports a
    /// modification only when this is set.
    /// </summary>
    internal bool FSizeChanged;

    /// <summary>
    /// Set while this code assigns the sizer's bounds itself, so that Resize skips ResizeControl.
    /// </summary>
    internal bool FUpdating;

    /// <summary>
    /// The hosted control's previous window procedure, captured by SetControl. ControlWndProc ends
    /// by calling it, and SetControl restores it when the control is swapped out.
    /// </summary>
    internal TWndMethod FOldWindowProc;

    internal Elrevia.Vcl.Types.TSize FStartSize;

    /// <summary>
    /// Distance from the press point to the right and bottom edges, so the dragged edge keeps its
    /// place under the pointer.
    /// </summary>
    internal Elrevia.Vcl.Types.TSize FSizeOffset;

    internal TSizeDimensions FSizeDimensions;

    internal bool FLocked;

    internal bool FShowSizer;

    /// <summary>
    /// Replaces the hosted control's window procedure. It always passes the message on to the saved
    /// procedure at the end, so the control still handles it.
    /// </summary>
    protected internal void ControlWndProc(ref TMessage Message) {
      TWMWindowPosMsg PosMsg;
      Elrevia.Vcl.Types.TRect NewBounds = new Elrevia.Vcl.Types.TRect();
      tagWINDOWPOS ChangingPos;
      tagWINDOWPOS ChangedPos;
      int Msg;

      Msg = (int)Message.Msg;
      // For message 70 the pending position is rewritten unless flag value 1 is set. This pins the
      // control one handle size inside the sizer's top-left, so a sizer at (10, 20) forces (18,
      // 28).
      if (((int) Msg) == 70) {
        PosMsg = new TWMWindowPosMsg(Message) ;
        ChangingPos = PosMsg.WindowPos;
        if ((uint)((uint)(ChangingPos.flags) & 1) == 0) {
          ChangingPos.x = base.Left + ((TGraphic) FHandleBitmap).Width;
          ChangingPos.y = base.Top + ((TGraphic) FHandleBitmap).Height;
        }

        PosMsg.WindowPos = ChangingPos;
      }
      else {
        // For message 71 the sizer is grown around the control's new size at its current top-left.
        // With 8-pixel bitmaps, a control resized to 100x50 gives a 116x66 sizer.
        if (((int) Msg) == 71) {
          ChangedPos = new TWMWindowPosMsg(Message).WindowPos;
          if ((uint)((uint)(ChangedPos.flags) & 1) == 0) {
            NewBounds.TopLeft = Elrevia.Vcl.Types.Unit.Point(base.Left, base.Top);
            NewBounds.BottomRight = Elrevia.Vcl.Types.Unit.Point(base.Left + ChangedPos.cx + (((TGraphic) FHandleBitmap).Width << 1), base.Top + ChangedPos.cy + (((TGraphic) FHandleBitmap).Height << 1));
            // Keeps Resize from sending these bounds back to the control; the finally clears the
            // flag even if the assignment raises.
            FUpdating = true;
            try {
              base.BoundsRect = NewBounds;
            }
            finally {
               FUpdating = false;
            }
          }

          // When flag value 64 is present, the control is sent message 134 with parameter 1, the
          // same call DisplayDesigner makes.
          if ((uint)((uint)(ChangedPos.flags) & 64) != 0) FControl.Perform(134, 1, 0);
        }
      }

      FOldWindowProc(ref Message) ;
    }

    /// <summary>
    /// Tests the bottom-right grip square first, then the bottom strip, then the right strip, and
    /// returns 0 outside them. For a 200x200 sizer with an 8-pixel grip, (196, 196) falls in the
    /// square and yields both dimensions.
    /// </summary>
    protected internal TSizeDimensions GetSizeDimension(int X, int Y) {
      if ((Elrevia.Vcl.Types.Unit.PtInRect(Elrevia.Vcl.Types.Unit.Rect(((TGraphicControl) this).Width - ((TGraphic) FGripBitmap).Width, ((TGraphicControl) this).Height - ((TGraphic) FGripBitmap).Height, ((TGraphicControl) this).Width, ((TGraphicControl) this).Height), Elrevia.Vcl.Types.Unit.Point(X, Y)))) return TSizeDimensions.sdWidth | TSizeDimensions.sdHeight;

      else {
        if ((Elrevia.Vcl.Types.Unit.PtInRect(Elrevia.Vcl.Types.Unit.Rect(((TGraphicControl) this).Left + ((TGraphic) FGripBitmap).Width, ((TGraphicControl) this).Height - ((TGraphic) FGripBitmap).Height, ((TGraphicControl) this).Width - ((TGraphic) FGripBitmap).Width, ((TGraphicControl) this).Height), Elrevia.Vcl.Types.Unit.Point(X, Y)))) return TSizeDimensions.sdHeight;

        else if ((Elrevia.Vcl.Types.Unit.PtInRect(Elrevia.Vcl.Types.Unit.Rect(((TGraphicControl) this).Width - ((TGraphic) FGripBitmap).Width, ((TGraphicControl) this).Top + ((TGraphic) FGripBitmap).Height, ((TGraphicControl) this).Width, ((TGraphicControl) this).Height - ((TGraphic) FGripBitmap).Height), Elrevia.Vcl.Types.Unit.Point(X, Y)))) return TSizeDimensions.sdWidth;
        else return (TSizeDimensions) 0;
      }
    }

    /// <summary>
    /// A drag starts only on a left-button press inside a sizing zone while the sizer is unlocked.
    /// Parent alignment is disabled and the edge offsets are recorded; for example, a 200-wide
    /// sizer pressed at X = 195 stores a width offset of 5.
    /// </summary>
    protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) {
      base.MouseDown(Button, Shift, X, Y) ;
      if (Button == TMouseButton.mbLeft && !FLocked) {
        FSizeDimensions = GetSizeDimension(X, Y);
        if (FSizeDimensions != ((TSizeDimensions) 0)) {
          if ((object)base.Parent != null) base.Parent.DisableAlign();
          FSizing = true;
          FSizeChanged = false;
          FSizeOffset.cx = this.Width - X;
          FSizeOffset.cy = this.Height - Y;
          FStartSize.cx = this.Width;
          FStartSize.cy = this.Height;
        }
      }
    }

    /// <summary>
    /// During a drag only the dimensions chosen at the press follow the pointer plus the stored
    /// offset. With an offset of 5, moving to X = 250 gives width 255. The top-left never moves,
    /// and the Resize triggered here re-fits the control.
    /// </summary>
    protected override void MouseMove(TShiftState Shift, int X, int Y) {
      base.MouseMove(Shift, X, Y) ;
      if (FSizing) {
        int NewWidth;
        if ((FSizeDimensions & TSizeDimensions.sdWidth) != 0) { NewWidth = X + FSizeOffset.cx; }
        else { NewWidth = this.Width; };
        int NewHeight;
        if ((FSizeDimensions & TSizeDimensions.sdHeight) != 0) { NewHeight = Y + FSizeOffset.cy; }
        else { NewHeight = this.Height; };
        base.BoundsRect = Elrevia.Vcl.Types.Unit.Bounds(base.Left, base.Top, NewWidth, NewHeight);
        FSizeChanged = true;
      }
      else {
        // Outside a drag, the cursor is set per zone; points outside every zone set cursor value
        // 0.
        if (!FLocked) {
          TSizeDimensions Dimensions = GetSizeDimension(X, Y);
          if (Dimensions == (TSizeDimensions.sdWidth | TSizeDimensions.sdHeight)) base.Cursor = ((TCursor) (-8));
          else { if (Dimensions == TSizeDimensions.sdHeight) base.Cursor = ((TCursor) (-7));
            else { if (Dimensions == TSizeDimensions.sdWidth) base.Cursor = ((TCursor) (-9)); else base.Cursor = ((TCursor) 0); } }
        }
      }
    }

    /// <summary>
    /// Any mouse release ends sizing. Alignment is restored, the designer notified and the frame
    /// repainted only when the drag changed the size and a designer is set.
    /// </summary>
    protected override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) {
      base.MouseUp(Button, Shift, X, Y) ;
      FSizing = false;
      if (FSizeChanged && (object)FDesigner != null) {
        if ((object)base.Parent != null) base.Parent.EnableAlign();
        FDesigner.Modified();
        FSizeChanged = false;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Clearing through the Control setter gives the departing control its saved window procedure
    /// back and clears both references.
    /// </summary>
    protected override void Notification(System.ComponentModel.Component AComponent, TOperation AOperation) {
      base.Notification(AComponent, AOperation) ;
      if (AOperation == TOperation.opRemove && object.Equals((object) AComponent, (object) FControl)) this.Control = null;
    }

    /// <summary>
    /// Draws nothing while dragging or when the sizer is hidden. Otherwise it fills four checkered
    /// border bands, one pattern bitmap wide, and stamps handles at the top-left, top-middle,
    /// top-right, left-middle and bottom-left corners and edges. The bottom-right corner gets the
    /// grip when unlocked and a plain handle when locked.
    /// </summary>
    protected override void Paint() {
      base.Paint() ;
      if (!FSizing && FShowSizer) {
        TCanvas LCanvas = this.Canvas;
        LCanvas.Brush.Bitmap = FPatternBitmap;
        LCanvas.Pen.Style = TPenStyle.psClear;
        LCanvas.Rectangle(0, -1, ((TGraphicControl) this).Width, ((TGraphic) FPatternBitmap).Height);
        LCanvas.Rectangle(-1, 0, ((TGraphic) FPatternBitmap).Width, ((TGraphicControl) this).Height);
        LCanvas.Rectangle(((TGraphicControl) this).Width - ((TGraphic) FPatternBitmap).Width + 1, 0, ((TGraphicControl) this).Width + 1, ((TGraphicControl) this).Height);
        LCanvas.Rectangle(0, ((TGraphicControl) this).Height - ((TGraphic) FPatternBitmap).Height + 1, ((TGraphicControl) this).Width, ((TGraphicControl) this).Height + 1);
        LCanvas.Pen.Style = TPenStyle.psSolid;
        LCanvas.Brush.Style = TBrushStyle.bsClear;
        LCanvas.Draw (0, 0, (TGraphic) FHandleBitmap) ;
        LCanvas.Draw (((TGraphicControl) this).Width - ((TGraphic) FHandleBitmap).Width, 0, (TGraphic) FHandleBitmap) ;
        LCanvas.Draw ((((TGraphicControl) this).Width - ((TGraphic) FHandleBitmap).Width) / 2, 0, (TGraphic) FHandleBitmap) ;
        LCanvas.Draw (0, ((TGraphicControl) this).Height - ((TGraphic) FHandleBitmap).Height, (TGraphic) FHandleBitmap) ;
        LCanvas.Draw (0, (((TGraphicControl) this).Height - ((TGraphic) FHandleBitmap).Height) / 2, (TGraphic) FHandleBitmap) ;
        if (!FLocked) LCanvas.Draw(((TGraphicControl) this).Width - ((TGraphic) FGripBitmap).Width, ((TGraphicControl) this).Height - ((TGraphic) FGripBitmap).Height, (TGraphic) FGripBitmap);
        else LCanvas.Draw(((TGraphicControl) this).Width - ((TGraphic) FHandleBitmap).Width, ((TGraphicControl) this).Height - ((TGraphic) FHandleBitmap).Height, (TGraphic) FHandleBitmap);
      }
    }

    /// <summary>
    /// Any size change not made by this code itself moves the hosted control to fit the new
    /// interior.
    /// </summary>
    protected override void Resize() {
      base.Resize() ;
      if (!FUpdating) ResizeControl();
    }

    /// <summary>
    /// A 200x200 sizer at (10, 20) puts the control at (18, 28) with size 184x184. ResizeContainer
    /// then fits the sizer to whatever size the control ended up with. The designer is notified
    /// here except during a drag, where MouseUp reports the change instead.
    /// </summary>
    protected internal void ResizeControl() {
      if ((object)FControl != null) {
        FControl.BoundsRect = Elrevia.Vcl.Types.Unit.Bounds(base.Left + ((TGraphic) FHandleBitmap).Width, base.Top + ((TGraphic) FHandleBitmap).Height, ((TGraphicControl) this).Width - ((TGraphic) FGripBitmap).Width - ((TGraphic) FHandleBitmap).Width, ((TGraphicControl) this).Height - ((TGraphic) FGripBitmap).Height - ((TGraphic) FHandleBitmap).Height);
        ResizeContainer();
        if ((object)FDesigner != null && !FSizing) FDesigner.Modified();
      }
    }

    /// <summary>
    /// Sizes the sizer to the control plus grip and handle sizes, keeping its top-left corner. It
    /// does nothing without a control or when the sizes already match, as with a 184x184 control in
    /// a 200x200 sizer.
    /// </summary>
    protected internal void ResizeContainer() {
      if ((object)FControl != null && (((TGraphicControl) this).Width != FControl.Width + ((TGraphic) FGripBitmap).Width + ((TGraphic) FHandleBitmap).Width || ((TGraphicControl) this).Height != FControl.Height + ((TGraphic) FGripBitmap).Height + ((TGraphic) FHandleBitmap).Height)) {
        FUpdating = true;
        try {
          base.BoundsRect = Elrevia.Vcl.Types.Unit.Bounds(base.Left, base.Top, FControl.Width + ((TGraphic) FGripBitmap).Width + ((TGraphic) FHandleBitmap).Width, FControl.Height + ((TGraphic) FGripBitmap).Height + ((TGraphic) FHandleBitmap).Height);
        }
        finally {
          FUpdating = false;
        }
      }
    }

    /// <summary>
    /// Assigning the current control again does nothing. A new control must share the sizer's
    /// parent, or an exception is raised before any state changes. The old control gets its saved
    /// window procedure back; the new one is hooked, registered for free notification and framed.
    /// </summary>
    protected internal void SetControl(TControl AControl) {
      if (!object.Equals((object) AControl, (object) FControl)) {
        if ((object)AControl != null && !object.Equals((object) AControl.Parent, (object) base.Parent)) throw new System.Exception(global::Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.VclFormContainer:sControlParentWrong"));
        if ((object)FControl != null && (object)FOldWindowProc is System.Delegate) FControl.WindowProc = FOldWindowProc;
        FControl = AControl;
        if ((object)FControl != null) {
          FControl.Parent = this.Parent;
          FOldWindowProc = FControl.WindowProc;
          FControl.WindowProc = new TWndMethod(this.ControlWndProc);
          FControl.FreeNotification(this);
          ResizeContainer();
        }
        else FOldWindowProc = null;
      }
    }

    /// <summary>
    /// Repaints only on a real change, so the bottom-right corner switches between grip and plain
    /// handle.
    /// </summary>
    protected internal void SetLocked(bool Value) {
      if (FLocked != Value) {
        FLocked = Value;
        this.Invalidate();
      }
    }

    protected internal void SetShowSizer(bool Value) {
      if (FShowSizer != Value) {
        FShowSizer = Value;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Builds the three 8x8 bitmaps that every size calculation above depends on; the sizer is
    /// shown by default.
    /// </summary>
    public TControlSizer(System.ComponentModel.Component AOwner) : base (AOwner) {
      base.ControlStyle |= ((TControlStyle) 2048);
      FShowSizer = true;
      FPatternBitmap = new TBitmap();
      ((TGraphic) FPatternBitmap).Width = 8;
      ((TGraphic) FPatternBitmap).Height = 8;
      int Row;
      int Col;
      Col = 0;
      // Checkerboard fill: a pixel whose column plus row is odd takes the first color and the rest
      // take the second, so (0,1) and (1,0) differ from (0,0).
      do {
        Row = 0;
        do {
          if ((uint)((uint)(Col + Row) & 1) == 1) FPatternBitmap.Canvas[Col, Row] = unchecked((TColor) (-16777200)); else FPatternBitmap.Canvas[Col, Row] = unchecked((TColor) (-16777211));
          Row++;
        }
        while (Row != 8);
        Col++;
      }
      while (Col != 8);
      FGripBitmap = new TBitmap();
      ((TGraphic) FGripBitmap).Width = 8;
      ((TGraphic) FGripBitmap).Height = 8;
      TCanvas GripCanvas;
      GripCanvas = FGripBitmap.Canvas;
      GripCanvas.Pen.Color = (TColor) 0;
      GripCanvas.Brush.Color = unchecked((TColor) (-16777201));
      GripCanvas.Rectangle(0, 0, ((TGraphic) FGripBitmap).Width, ((TGraphic) FGripBitmap).Height);
      FHandleBitmap = new TBitmap();
      ((TGraphic) FHandleBitmap).Width = 8;
      ((TGraphic) FHandleBitmap).Height = 8;
      TCanvas HandleCanvas;
      HandleCanvas = FHandleBitmap.Canvas;
      HandleCanvas.Pen.Color = (TColor) 0;
      HandleCanvas.Brush.Color = unchecked((TColor) (-16777200));
      HandleCanvas.Rectangle(0, 0, ((TGraphic) FHandleBitmap).Width, ((TGraphic) FHandleBitmap).Height);
    }

    /// <summary>
    /// Disposed_ keeps a second call from freeing the bitmaps again.
    /// </summary>
    public override void Destroy() {
      if (!Disposed_) {
        ((TGraphic) FPatternBitmap).Free();
        ((TGraphic) FGripBitmap).Free();
        ((TGraphic) FHandleBitmap).Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    [System.ComponentModel.BrowsableAttribute(true)]
    public IDesigner Designer {
      get { return FDesigner ; }
      set { FDesigner = value; }
    }

    [System.ComponentModel.BrowsableAttribute(true)]
    public TControl Control {
      get { return FControl ; }
      set { SetControl(value) ; }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new bool get_Enabled() { return base.Enabled; }

    public new bool stored_Enabled() { return (bool)base.stored_Enabled(); }

    [System.ComponentModel.BrowsableAttribute(true)]
    public new TSizeConstraints Constraints {
      get { return (TSizeConstraints)((TControl) this).Constraints; }
      [param: System.Runtime.InteropServices.In]
      set { ((TControl) this).Constraints = value; }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Enabled(bool Value) { base.Enabled = Value; }

    [System.ComponentModel.BrowsableAttribute(true)]
    public bool Locked {
      get { return FLocked ; }
      set { SetLocked(value) ; }
    }

    [System.ComponentModel.DefaultValueAttribute((short) -1)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public bool ShowSizer {
      get { return FShowSizer ; }
      set { SetShowSizer(value) ; }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new bool get_Visible() { return base.Visible; }

    public new bool stored_Visible() { return (bool)base.stored_Visible(); }

    [System.Runtime.CompilerServices.SpecialName]
    public new void set_Visible(bool Value) { base.Visible = Value; }

  }

  public partial class TFormContainerForm : TForm, IDesignNotification {

    [System.ComponentModel.BrowsableAttribute(false)]
    public TControlSizer Sizer {
      get { return FSizer ; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public IDesigner FormDesigner {
      get { return FFormDesigner ; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public IOTAModule Module {
      get { return FModule ; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TControl Control {
      get { return FControl ; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TWinControl Container {
      get { return FContainer ; }
    }

    internal TControlSizer FSizer;

    internal IDesigner FFormDesigner;

    internal IOTAModule FModule;

    internal TControl FControl;

    internal TWinControl FContainer;

    /// <summary>
    /// SelectionChanged compares a single selected item against this to decide whether the frame is
    /// shown.
    /// </summary>
    internal System.ComponentModel.Component FComponent;

    /// <summary>
    /// Created in the constructor; Destroy unregisters and frees it.
    /// </summary>
    internal object FDesignerWrapper;

    protected internal void ItemDeleted([System.Runtime.InteropServices.In] IDesigner ADesigner, MarshalByRefObject AItem) {
    }

    void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem) {
      this.ItemDeleted(ADesigner, AItem) ;
    }

    protected internal void ItemInserted([System.Runtime.InteropServices.In] IDesigner ADesigner, MarshalByRefObject AItem) {
    }

    void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem) {
      this.ItemInserted(ADesigner, AItem) ;
    }

    /// <summary>
    /// Ignores which designer reported the change and re-fits the sizer to the control's current
    /// size.
    /// </summary>
    protected internal void ItemsModified([System.Runtime.InteropServices.In] IDesigner Designer) {
      FSizer.ResizeContainer() ;
    }

    void IDesignNotification.ItemsModified(IDesigner Designer) {
      this.ItemsModified(Designer) ;
    }

    /// <summary>
    /// Shows the frame when there is no selection object, or when exactly one item is selected and
    /// it is FComponent; any other selection hides it.
    /// </summary>
    protected internal void SelectionChanged([System.Runtime.InteropServices.In] IDesigner ADesigner, [System.Runtime.InteropServices.In] IDesignerSelections ASelection) {
      TControlSizer LSizer;
      int Show;

      LSizer = FSizer;
      if ((object)ASelection != null && (ASelection.Count != 1 || !object.Equals((object) ASelection[0], (object) FComponent))) Show = 0;
      else Show = 1;
      LSizer.ShowSizer = Show != 0;
    }

    void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection) {
      this.SelectionChanged(ADesigner, ASelection) ;
    }

    /// <summary>
    /// Reacts only to this form's own designer. It fits the sizer to the control first, then the
    /// control to the sizer.
    /// </summary>
    protected internal void DesignerOpened([System.Runtime.InteropServices.In] IDesigner Designer, bool AResurrecting) {
      if ((object)Designer == (object)FFormDesigner) {
        this.Container.TabStop = true;
        this.Sizer.ResizeContainer();
        this.Sizer.ResizeControl();
      }
    }

    void IDesignNotification.DesignerOpened(IDesigner Designer, bool AResurrecting) {
      this.DesignerOpened(Designer, AResurrecting) ;
    }

    protected internal void DesignerClosed([System.Runtime.InteropServices.In] IDesigner Designer, bool AGoingDormant) {
      if ((object)Designer == (object)FFormDesigner) FFormDesigner = null;
    }

    void IDesignNotification.DesignerClosed(IDesigner Designer, bool AGoingDormant) {
      this.DesignerClosed(Designer, AGoingDormant) ;
    }

    /// <summary>
    /// While a control is hosted, messages numbered 256 to 258 or 260 to 262 are offered to the
    /// hosted form's designer first. If the designer claims one, the message stops here.
    /// </summary>
    protected override void WndProc(ref TMessage Message) {
      if ((object)FControl != null) {
        int Msg;
        Msg = (int)Message.Msg;
        if (((uint)(Msg - 256) <= 2 || (uint)(Msg - 260) <= 2) && ((TCustomForm)(object)FControl).Designer.IsDesignMsg(FControl, ref Message)) return;
      }

      base.WndProc(ref Message) ;
    }

    /// <summary>
    /// Finds the module through the designer's unit file name and the IDE module services. It then
    /// creates the wrapper, which makes this form borderless and registers it, and a 200x200 sizer
    /// at the origin. Notification registration comes last, so the handlers always find FSizer
    /// created.
    /// </summary>
    public TFormContainerForm(IDesigner ADesigner) : base((System.ComponentModel.Component)null, 0, (va)0) {
      this.BorderWidth = (TBorderWidth)5;
      base.PopupMenu = (TPopupMenu)new TPopupMenu(this) ;
      this.Color = unchecked((TColor) (-16777211));
      this.Cursor = ((TCursor) (-2));
      FFormDesigner = ADesigner;
      TControlSizer LSizer;
      string UnitFileName = null;
      string FormFileName = null;
      string ProjectFileName = null;
      FFormDesigner.ModuleFileNames(ref UnitFileName, ref FormFileName, ref ProjectFileName);
      FModule = (ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices).FindModule(UnitFileName);
      FDesignerWrapper = new TVCLFormDesignerWrapper(this);
      FSizer = new TControlSizer(this);
      LSizer = FSizer;
      ((TControl) LSizer).BoundsRect = Elrevia.Vcl.Types.Unit.Bounds(0, 0, 200, 200);
      ((TControl) LSizer).Parent = this;
      LSizer.Visible = true;
      this.AutoScroll = true;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotification((IDesignNotification)this);
    }

    /// <summary>
    /// Unregisters from notifications before anything is torn down. It deactivates the active
    /// designer when a designer list exists, then unregisters and frees the wrapper.
    /// </summary>
    public override void Destroy() {
      if (!Disposed_) {
        Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotification((IDesignNotification)this);
        if (Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers() != null) Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers().DeactivateActiveDesigner();
        if (FDesignerWrapper != null) Elrevia.Vcl.Design.Interop.Unit.InteropEnvironment().RemoveFormContainer(FDesignerWrapper as Elrevia.Vcl.Design.Interop.IInteropFormDesignerWrapper);
        Elrevia.Delphi.TObjectHelper.Free(FDesignerWrapper);
        base.Destroy();
        Disposed_ = true;
      }
    }

    public TFormContainerForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(va))] va b) : base(AOwner, Dummy, (va)b) {
    }

    /// <summary>
    /// Always reports the message as not handled here.
    /// </summary>
    public override bool DesignWndProc(ref TMessage Msg) {
      return (bool)false;
    }

  }

  /// <summary>
  /// The constructor registers the container with the interop environment. The editor then calls
  /// DisplayDesigner, HideDesigner and DestroyDesigner to place, hide and tear down the form in its
  /// native window.
  /// </summary>
  internal class TVCLFormDesignerWrapper : Elrevia.Vcl.Design.Interop.IInteropFormDesignerWrapper, Elrevia.Vcl.Design.Interop.IInteropEditHandler, System.IDisposable {

    [System.ComponentModel.BrowsableAttribute(false)]
    public TFormContainerForm ContainerForm {
      get { return FContainerForm ; }
      set { FContainerForm = value; }
    }

    internal TFormContainerForm FContainerForm;

    protected internal bool Disposed_;

    public TVCLFormDesignerWrapper(TFormContainerForm AContainerForm) : base() {
      FContainerForm = AContainerForm;
      ContainerForm.BorderStyle = global::Elrevia.Vcl.Forms.TFormBorderStyle.bsNone;
      Elrevia.Vcl.Design.Interop.Unit.InteropEnvironment().AddFormContainer((Elrevia.Vcl.Design.Interop.IInteropFormDesignerWrapper)this);
    }

    public virtual void Dispose() {
      if (!Disposed_) Disposed_ = true;
    }

    public void DisplayDesigner([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.Interop.IInteropNativeVCLWinControl AEditorFormDesigner) {
      TNativeVCLForm NativeForm;

      // The shared native form list is created on first use and then looked up for this editor.
      if ((object)global::Elrevia.Vcl.Design.VclFormContainer.Unit.aiy == null) global::Elrevia.Vcl.Design.VclFormContainer.Unit.aiy = new TNativeVCLFormList();
      NativeForm = global::Elrevia.Vcl.Design.VclFormContainer.Unit.aiy.FindForm(AEditorFormDesigner);
      ((TControl) ContainerForm).Parent = (TWinControl) NativeForm;
      ((TWinControl) ContainerForm).HandleNeeded();
      ((TControl) ContainerForm).BringToFront();
      ContainerForm.Align = TAlign.alClient;
      ContainerForm.Visible = true;
      ContainerForm.AutoScroll = true;
      // After the container has been parented, given a handle and set to fill its host, the
      // control and the container are repositioned with flag values 67 and 3, and the control is
      // sent message 134.
      global::Elrevia.Vcl.Windows.Unit.SetWindowPos(((TWinControl) (object)ContainerForm.Control).Handle, 0, 0, 0, 0, 0, 67);
      ContainerForm.Control.Perform(134, 1, 0);
      global::Elrevia.Vcl.Windows.Unit.SetWindowPos(((TWinControl) ContainerForm).Handle, 0, 0, 0, 0, 0, 3);
      ((TControl) NativeForm).Visible = true;
      // Focus goes to Container unless it is the control itself; the editor is then told that the
      // control's handle holds focus.
      if (!object.Equals((object) ContainerForm.Control, (object) ContainerForm.Container)) ContainerForm.Container.SetFocus();
      AEditorFormDesigner.SetFocusedControl((System.IntPtr)((long)(((TWinControl) (object)ContainerForm.Control).Handle)));
    }

    /// <summary>
    /// Frees this editor's native form when the shared list exists, then unregisters and frees the
    /// container. FreeAndNil works on an object variable, so the cast back leaves FContainerForm
    /// null, and a repeated call skips that part.
    /// </summary>
    public void DestroyDesigner([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.Interop.IInteropNativeVCLWinControl AEditorFormDesigner) {
      TNativeVCLForm NativeForm;

      if ((object)global::Elrevia.Vcl.Design.VclFormContainer.Unit.aiy != null) {
        NativeForm = global::Elrevia.Vcl.Design.VclFormContainer.Unit.aiy.FindForm(AEditorFormDesigner);
        Elrevia.Delphi.TObjectHelper.Free(NativeForm);
      }

      if ((object)FContainerForm != null) {
        Elrevia.Vcl.Design.Interop.Unit.InteropEnvironment().RemoveFormContainer((Elrevia.Vcl.Design.Interop.IInteropFormDesignerWrapper)this);
        object FormObject = FContainerForm;
        global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FormObject);
        FContainerForm = FormObject as TFormContainerForm;
      }
    }

    /// <summary>
    /// Undoes DisplayDesigner's client alignment, so the hidden form no longer follows its host's
    /// size.
    /// </summary>
    public void HideDesigner() {
      FContainerForm.Visible = false;
      FContainerForm.Align = TAlign.alNone;
    }

    /// <summary>
    /// Matches modules by file name with SameFileName, not by object identity.
    /// </summary>
    public bool IsModule([System.Runtime.InteropServices.In] IOTAModule AModule) {
      return (bool)global::Elrevia.Vcl.Units.SysUtils.SameFileName(FContainerForm.Module.FileName, AModule.FileName);
    }

    /// <summary>
    /// True when the container is visible and its parent's handle is the editor's handle, or when
    /// its ParentWindow equals that handle. Both sides are compared as 32-bit unsigned values.
    /// </summary>
    public bool IsChildView([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.Interop.IInteropNativeVCLWinControl AEditorFormDesigner) {
      int IsChild;
      if ((!FContainerForm.Visible || (object)((TControl) FContainerForm).Parent == null || (uint)(((TControl) FContainerForm).Parent.Handle) != (uint)(long)((System.IntPtr)AEditorFormDesigner.GetHandle())) && (uint)(((TWinControl) FContainerForm).ParentWindow) != (uint)(long)((System.IntPtr)AEditorFormDesigner.GetHandle())) IsChild = 0;
      else IsChild = 1;
      return IsChild != 0;
    }

    /// <summary>
    /// Forwards the action, converted through its byte value, to the hosted form's designer;
    /// without a container form it returns false.
    /// </summary>
    public bool EditAction(global::Elrevia.Vcl.Design.Interop.TInteropEditAction Action) {
      if ((object)ContainerForm != null) return (bool)((IEditHandler)((global::Elrevia.Vcl.Forms.TCustomForm) ContainerForm.Control).Designer).EditAction((global::Elrevia.Vcl.Design.DesignIntf.TEditAction)(byte)(Action));
      else return false;
    }

    /// <summary>
    /// Copies each edit-state bit from the hosted designer into the result at the same position,
    /// walking from esCanUndo up to but not including 11. A designer state with only bit 2 set
    /// yields a result with only bit 2 set. Without a container form the result stays iesNone.
    /// </summary>
    public global::Elrevia.Vcl.Design.Interop.TInteropEditState GetEditState() {
      global::Elrevia.Vcl.Design.Interop.TInteropEditState Result;
      global::Elrevia.Vcl.Design.DesignIntf.TEditStates State;
      global::Elrevia.Vcl.Design.DesignIntf.TEditState DesignerState;

      Result = global::Elrevia.Vcl.Design.Interop.TInteropEditState.iesNone;
      if ((object)ContainerForm != null) {
        DesignerState = ((IEditHandler)((global::Elrevia.Vcl.Forms.TCustomForm) ContainerForm.Control).Designer).GetEditState();
        State = global::Elrevia.Vcl.Design.DesignIntf.TEditStates.esCanUndo;
        do {
          if ((uint)(((uint)(byte)State) < 16 ? ((ushort)DesignerState & (1 << ((byte) State))) : 0) != 0) Result = (global::Elrevia.Vcl.Design.Interop.TInteropEditState)((ushort)((((ushort) Result)) | (((ushort)(1 << ((int)State))))));
          State = (global::Elrevia.Vcl.Design.DesignIntf.TEditStates)(((int) State) + 1);
        }
        while (State != (global::Elrevia.Vcl.Design.DesignIntf.TEditStates)11);
      }

      return Result;
    }

  }

}

/*
 * Modal dialog that edits a notebook's page list in a two-column draw grid showing each page's
 * name and the help context of its page object. SetPageList must be called before the dialog is
 * shown, because drawing and every button handler read FPageList. Add and Edit collect a name and
 * context through a TPageInfoDlg, Delete asks for confirmation, and Up and Down move the selected
 * entry. Add and Delete keep Grid.RowCount equal to the list count. Every change sets Modified,
 * which the calling property editor reads after ShowModal.
 */
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.PageInfo;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.StdCtrls;
using static Elrevia.Vcl.Dialogs.Unit;
using static Elrevia.Vcl.Forms.Unit;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Windows.Unit;

namespace Elrevia.Vcl.Design.PageEdit;

public partial class TNotebookEditDlg : TForm {
  public THeader Header1;
  public TDrawGrid Grid;
  public TButton EditButton, AddButton, DeleteButton, CloseButton, DownButton, UpButton, HelpBtn;
  internal TStrings FPageList = default;
  public bool Modified;
  
  /// <summary>
  /// Draws both fields from column 0 for each row inside the list: the name clipped to the width of
  /// header section 0, then the context in the rest of the cell. With Left 10, Right 200 and a
  /// section width of 80, the name fills 10 to 90 and the context starts at 91. Each text is offset
  /// by 2 pixels.
  /// </summary>
  public void GridDrawCell(System.Object Sender, int Col, int Row, Elrevia.Vcl.Types.TRect Rect, TGridDrawState State) {
    if (Row < FPageList.Count && Col == 0) {
      TWinControl V = default;
      var R = Rect;
      Rect.Right = Rect.Left + Header1[0];
      var DC = Grid.Canvas.Handle;
      int ARect_Left = Rect.Left + 2;
      int ARect_Top = Rect.Top + 2;
      uint Options = 4;
      string ts = FPageList.get_Strings(Row);
      string Str;
      string S = FPageList.get_Strings(Row);
      ExtTextOut(DC, ARect_Left, ARect_Top, Options, ref Rect, ts, S?.Length ?? 0, null);
      Rect.Left = Rect.Right + 1;
      Rect.Right = R.Right;
      // The object stored with each entry is cast to a windowed control, and its HelpContext is
      // shown as an integer.
      V = (TWinControl)FPageList.get_Objects(Row);
      Str = IntToStr((int)V.HelpContext);
      ExtTextOut(Grid.Canvas.Handle, Rect.Left + 2, Rect.Top + 2, 4, ref Rect, Str, Str?.Length ?? 0, null);
    }
  }
  
  public void FormCreate(System.Object Sender) {
    HelpContext = (THelpContext)26020;
    // Row height is the height of sample text plus 4 pixels of padding.
    Grid.DefaultRowHeight = Grid.Canvas.TextHeight("Wg") + 4;
    Grid.DefaultColWidth = Grid.ClientWidth;
  }
  
  public void FormShow(System.Object Sender) => Grid.DefaultColWidth = Grid.ClientWidth;
  public void MoveClick(System.Object Sender) {
    int r = Grid.Row;
    // Any sender other than UpButton moves the entry down. A target row outside the list leaves
    // the order unchanged.
    if (object.Equals(Sender, UpButton)) --r; else ++r;
    if (r >= 0 && r < FPageList.Count) {
      FPageList.Move(Grid.Row, r);
      Grid.Row = r;
      Grid.Invalidate();
    }
    Grid.SetFocus();
    Modified = true;
  }
  
  public void EditClick(System.Object Sender) {
    TWinControl PageControl;
    var PageEdit = new TPageInfoDlg(Application);
    try {
      PageControl = (TWinControl)FPageList.get_Objects(Grid.Row);
      PageEdit.Caption = Elrevia.Vcl.Design.Win31Cst.Unit.LoadResourceString(Elrevia.Vcl.Design.Win31Cst.Unit.sEditPage);
      PageEdit.PageName = FPageList.get_Strings(Grid.Row);
      PageEdit.PageContext = PageControl.HelpContext;
      PageEdit.HelpContext = (THelpContext)27030;
      if (PageEdit.ShowModal() == 1) {
        FPageList.set_Strings(Grid.Row, PageEdit.PageName);
        PageControl.HelpContext = PageEdit.PageContext;
        Grid.Invalidate();
        Modified = true;
      }
    }
    finally {
      PageEdit.Free();
    }
  }
  
  public void AddClick(System.Object Sender) {
    TWinControl PageControl;
    var PageEdit = new TPageInfoDlg(Application);
    try {
      PageEdit.Caption = Elrevia.Vcl.Design.Win31Cst.Unit.LoadResourceString(Elrevia.Vcl.Design.Win31Cst.Unit.sAddPage);
      PageEdit.PageName = "";
      PageEdit.PageContext = (THelpContext)0;
      PageEdit.HelpContext = (THelpContext)27020;
      if (PageEdit.ShowModal() == 1) {
        FPageList.Add(PageEdit.PageName);
        // Takes the object stored with the last entry and gives it the entered help context.
        PageControl = (TWinControl)FPageList.get_Objects(FPageList.Count - 1);
        PageControl.HelpContext = PageEdit.PageContext;
        Grid.RowCount = FPageList.Count;
        Grid.DefaultColWidth = Grid.ClientWidth;
        Grid.Invalidate();
        Modified = true;
      }
    }
    finally {
      PageEdit.Free();
    }
  }
  
  public void DeleteClick(System.Object Sender) {
    // When one row remains it is not deleted, and an informational message is shown instead.
    if (Grid.RowCount == 1) MessageDlg(Elrevia.Vcl.Design.Win31Cst.Unit.LoadResourceString(Elrevia.Vcl.Design.Win31Cst.Unit.sOnePage), TMsgDlgType.mtInformation, (TMsgDlgButtons)4, 0);
    else {
      string Msg = Elrevia.Vcl.Design.Win31Cst.Unit.LoadResourceString(Elrevia.Vcl.Design.Win31Cst.Unit.sQDelete);
      object[] temp_array = new object[1];
      // The selected page's name is formatted into the confirmation text.
      temp_array[0] = FPageList.get_Strings(Grid.Row);
      if (MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(Msg, temp_array), TMsgDlgType.mtConfirmation, (TMsgDlgButtons)3, 0) == 6) {
        FPageList.Delete(Grid.Row);
        Grid.RowCount = FPageList.Count;
        Grid.DefaultColWidth = Grid.ClientWidth;
        Grid.Invalidate();
        Modified = true;
      }
    }
  }
  
  public void HeaderSized(System.Object Sender, int ASection, int AWidth) => Grid.Repaint();
  public void HelpBtnClick(System.Object Sender) {
    Application.HelpCommand(1, (int)HelpContext);
  }
  
  public void SetPageList(TStrings Value) {
    FPageList = Value;
    Grid.RowCount = FPageList.Count;
  }
  
  public TNotebookEditDlg(Component AOwner) : base(AOwner) { }
  public TNotebookEditDlg(Component AOwner, int Dummy, Elrevia.Vcl.Forms.va Reserved) : base(AOwner, Dummy, Reserved) { }
  static TNotebookEditDlg() => Unit.Initialize();
}

/*
 * Memo-based string list dialog used by TStringListProperty. The lines live in a rich edit.
 * UpdateStatus keeps a line-count caption current and marks the dialog as modified on memo
 * changes. Escape cancels the dialog.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignConst;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Design.StrEdit;
namespace Elrevia.Vcl.Design.StringsEdit
{
  public class TStringsEditDlg : TStrEditDlg
  {
    public TStringsEditDlg(Component AOwner) : base(AOwner)
    {
    }

    protected internal override TStrings GetLines()
    {
      return Memo.Lines;
    }

    protected internal override void SetLines([In] TStrings Value)
    {
      // Assign copies the incoming strings into the memo, so edits stay in the dialog until Edit
      // writes them back on OK.
      Memo.Lines.Assign(Value);
    }

    protected internal override TWinControl GetLinesControl()
    {
      return Memo;
    }

    public TGroupBox GroupBox1;
    public TLabel LineCount;
    public TRichEdit Memo;
    internal string SingleLine;
    internal string MultipleLines;

    public void Memo1KeyDown(object Sender, ref ushort Key, TShiftState Shift)
    {
      if (Key == Elrevia.Vcl.Windows.Unit.VK_ESCAPE)
        CancelButton.Click();
    }

    public void UpdateStatus(object Sender)
    {
      // Called with another sender, it only refreshes the count and leaves FModified unchanged.
      if (object.Equals(Sender, Memo))
        FModified = true;
      int Count = Memo.Lines.Count;
      string LineText;
      // One line gives "1 " followed by srLine, and three give "3 " followed by srLines. Zero
      // lines also use the plural word.
      if (Count == 1)
        LineText = SingleLine;
      else
        LineText = MultipleLines;
      LineCount.Caption = Elrevia.Vcl.Units.SysUtils.Format("%d %s", new object[] { Count, LineText });
    }

    public void FormCreate(object Sender)
    {
      // The two words are loaded once when the form is created, before UpdateStatus formats the
      // caption with them.
      SingleLine = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:srLine");
      MultipleLines = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignConst.Unit), "Elrevia.Vcl.Design.DesignConst:srLines");
    }
  }
}

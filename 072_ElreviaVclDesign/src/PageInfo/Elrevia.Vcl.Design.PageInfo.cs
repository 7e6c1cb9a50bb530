/*
 * Small modal form for one page's name and help context. The page list dialog fills it before
 * showing it and reads it back after an accepted ShowModal. Both properties map directly onto edit
 * boxes, so their values exist only as the boxes' text.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using static Elrevia.Vcl.Forms.Unit;
using static Elrevia.Vcl.Units.SysUtils;

namespace Elrevia.Vcl.Design.PageInfo;

public partial class TPageInfoDlg : TForm {
  public TEdit edPageName, edPageContext;
  public TLabel Label1, Label2;
  public TButton BitBtn1, BitBtn2, BitBtn3;
  public void BitBtn3Click(System.Object Sender) {
    Application.HelpCommand(1, (int)HelpContext);
  }
  
  internal void SetPageName([In] string x) {
    edPageName.Text = x;
    edPageName.SelectAll();
  }
  
  internal string GetPageName() => edPageName.Text;
  
  /// <summary>
  /// The context is written as decimal text and selected, so typing replaces it. The getter parses
  /// that text back with StrToInt on every read.
  /// </summary>
  internal void SetPageContext(THelpContext x) {
    edPageContext.Text = IntToStr((int)x);
    edPageContext.SelectAll();
  }
  
  internal THelpContext GetPageContext() => (THelpContext)StrToInt(edPageContext.Text);
  
  [Browsable(false)]
  public string PageName {
    get => GetPageName();
    [param: In] set => SetPageName(value);
  }
  
  [Browsable(false)]
  public THelpContext PageContext {
    get => GetPageContext();
    set => SetPageContext(value);
  }
  
  public TPageInfoDlg(Component AOwner) : base(AOwner) { }
  public TPageInfoDlg(Component AOwner, int Dummy, Elrevia.Vcl.Forms.va Reserved) : base(AOwner, Dummy, Reserved) { }
  static TPageInfoDlg() => Unit.Initialize();
}

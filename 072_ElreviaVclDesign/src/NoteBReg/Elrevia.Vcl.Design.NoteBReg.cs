/*
 * Design-time editors for a notebook component: one property editor offers the notebook's page
 * captions as a pick list, another opens the page list dialog, and a component editor adds two
 * verbs that step through pages. Once the dialog closes, the list editor notifies the designer
 * only if the dialog's Modified flag is set. Each static constructor calls Unit.Initialize, so the
 * verb captions exist before GetVerb indexes them.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.PageEdit;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using static Elrevia.Vcl.Forms.Unit;

namespace Elrevia.Vcl.Design.NoteBReg;

public partial class TPageNameProperty : TPropertyEditor {
  public override TPropertyAttributes GetAttributes() => (TPropertyAttributes)1;
  public override void GetValues(TGetStrProc Proc) {
    // Treats the first selected component as the notebook and yields every page's Caption in page
    // order.
    var NoteBook = (TNotebook)(object)GetComponent(0);
    for (int I = 0; I < NoteBook.Pages.Count; I++)
      Proc(((TPage)NoteBook.Pages.get_Objects(I)).Caption);
  }
  
  public override string GetValue() => GetStrValue();
  public override void SetValue([In] string AValue) => SetStrValue(AValue);
  public TPageNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
  static TPageNameProperty() => Unit.Initialize();
}

public partial class TPageListProperty : TPropertyEditor {
  public override TPropertyAttributes GetAttributes() => (TPropertyAttributes)4;
  public override string GetValue() {
    string l = "(%s)";
    string S = default;
    object[] temp_array = new object[1];
    temp_array[0] = GetPropType().Name;
    Elrevia.Vcl.Units.SysUtils.FmtStr(ref S, l, temp_array);
    return S;
  }
  
  public override void Edit() {
    var Dlg = new TNotebookEditDlg(Application);
    try {
      Dlg.SetPageList(GetObjValue() as TStrings);
      Dlg.ShowModal();
      if (Dlg.Modified) Designer.Modified();
    }
    finally {
      Dlg.Free();
    }
  }
  
  public TPageListProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
  static TPageListProperty() => Unit.Initialize();
}

public partial class TNotebookEditor : TDefaultEditor {
  public override void ExecuteVerb(int Index) {
    int I;
    var NoteBook = (object)Component as TNotebook;
    I = NoteBook.PageIndex;
    // Verb 0 moves forward and verb 1 back, matching the order of Unit.Verbs. The next line wraps,
    // so with 3 pages index 2 goes to 0 and index 0 goes back to 2.
    if (Index == 0) ++I; else --I;
    if (I < 0) I = NoteBook.Pages.Count - 1; else if (I >= NoteBook.Pages.Count) I = 0;
    // With one page the index wraps back to itself, so the designer is not notified.
    if (I != NoteBook.PageIndex) {
      NoteBook.PageIndex = I;
      Designer.Modified();
    }
  }
  
  public override string GetVerb(int Index) => Unit.Verbs[Index];
  public override int GetVerbCount() => 2;
  public TNotebookEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) { }
  static TNotebookEditor() => Unit.Initialize();
}

/*
 * Design-time editors for a tabbed notebook that follow the plain notebook editors: a page-name
 * pick list, a page list property that opens the shared TNotebookEditDlg, and a component editor
 * whose two verbs step through pages with wrap-around. Each static constructor runs the class
 * constructor of Unit through RuntimeHelpers before the editor is used.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.PageEdit;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.TabNotBk;
using static Elrevia.Vcl.Forms.Unit;

namespace Elrevia.Vcl.Design.Win31Reg;

public partial class TTabPageNameProperty : TPropertyEditor {
  public override TPropertyAttributes GetAttributes() => (TPropertyAttributes)1;
  public override void GetValues(TGetStrProc Proc) {
    var NoteBook = (TTabbedNotebook)(object)GetComponent(0);
    for (int I = 0; I < NoteBook.Pages.Count; I++)
      Proc(((TTabPage)NoteBook.Pages.get_Objects(I)).Caption);
  }
  
  public override string GetValue() => GetStrValue();
  public override void SetValue([In] string AValue) => SetStrValue(AValue);
  public TTabPageNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
  static TTabPageNameProperty() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

public partial class TTabPageListProperty : TPropertyEditor {
  public override TPropertyAttributes GetAttributes() => (TPropertyAttributes)4;
  public override string GetValue() {
    // Produces the property type's name in parentheses; for example, a type named TStrings yields
    // "(TStrings)".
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
      // The property value is passed as a TStrings, and the dialog edits that same list object.
      // The designer is told of a change only when the dialog reports Modified.
      Dlg.SetPageList(GetObjValue() as TStrings);
      Dlg.ShowModal();
      if (Dlg.Modified) Designer.Modified();
    }
    finally {
      Dlg.Free();
    }
  }
  
  public TTabPageListProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
  static TTabPageListProperty() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

public partial class TTabbedNotebookEditor : TDefaultEditor {
  public override void ExecuteVerb(int Index) {
    int I;
    var NoteBook = (object)Component as TTabbedNotebook;
    I = NoteBook.PageIndex;
    if (Index == 0) ++I; else --I;
    // Stepping wraps: with 4 pages, next from index 3 gives 0 and previous from 0 gives 3. No
    // notification is sent if the index ends unchanged.
    if (I < 0) I = NoteBook.Pages.Count - 1; else if (I >= NoteBook.Pages.Count) I = 0;
    if (I != NoteBook.PageIndex) {
      NoteBook.PageIndex = I;
      Designer.Modified();
    }
  }
  
  public override string GetVerb(int Index) => Unit.PageVerbs[Index];
  public override int GetVerbCount() => 2;
  public TTabbedNotebookEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) { }
  static TTabbedNotebookEditor() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

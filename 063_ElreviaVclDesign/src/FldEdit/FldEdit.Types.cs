namespace Elrevia.Vcl.Design.FldEdit {
  using System;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.ExtCtrls;
  using Elrevia.Vcl.ComCtrls;
  using Elrevia.Vcl.Buttons;
  using Elrevia.Vcl.StdCtrls;
  using Elrevia.Vcl.Dialogs;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  public delegate void TExecuteEvent();
  
  /// <summary>
  /// This delegate has the same shape as the one in the SqlEdit namespace, but it is a separate
  /// type and the two cannot be assigned to each other.
  /// </summary>
  public delegate void TGetFieldNamesProc(string TableName, TStrings List);
  
  public partial class TFieldEditForm : TForm {
    [ComVisible(false), CLSCompliant(false)]
    public partial class d : TForm.gn {
                
      public d() : base() {
        // Links this metaclass to TFieldEditForm so that class-based creation builds this form
        // type, with TForm's metaclass as parent.
        FInstanceTypeHandle = typeof(TFieldEditForm).TypeHandle;
        FClassParent = TForm.gn.cln;
      }
      
      static d() {
        // The single metaclass instance is stored before the form type's constructor is run, so
        // that constructor can already see it.
        aq = new d();
        RuntimeHelpers.RunClassConstructor(typeof(TFieldEditForm).TypeHandle);
      }
      
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
        // Virtual construction by metaclass ends here; this method and the overload below must
        // stay in step with the form's constructors.
        return new TFieldEditForm(AOwner);
      }
      
      public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In()] [DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va AStyle) {
        return new TFieldEditForm(AOwner, Dummy, AStyle);
      }
    }
  }
}

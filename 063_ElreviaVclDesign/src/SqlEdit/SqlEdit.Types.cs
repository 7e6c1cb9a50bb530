namespace Elrevia.Vcl.Design.SqlEdit {
  using System;
  using Elrevia.Vcl.Classes;

  /// <summary>
  /// The callback fills List with the field names of the named table; the list is owned and cleared
  /// by the caller.
  /// </summary>
  public delegate void TGetFieldNamesProc(string TableName, TStrings List);
  
  /// <summary>
  /// The callback fills List with the table names for the schema. SystemTables selects whether
  /// system tables are included.
  /// </summary>
  public delegate void TGetTableNamesProc(TStrings List, string SchemaName, bool SystemTables);
  
  /// <summary>
  /// Returns true when the identifier has to be quoted before it goes into generated SQL text.
  /// </summary>
  public delegate bool TRequiresQuoteCharProc(string Name);
}
namespace Elrevia.Vcl.Design.SqlEdit {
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
  
  public partial class TSQLEditForm : TForm {
    [ComVisible(false), CLSCompliant(false)]
    public partial class e : TForm.gn {
                      
      public e() : base() {
        // Links this metaclass to TSQLEditForm so that class-based creation builds the SQL editor
        // form, with TForm's metaclass as parent.
        FInstanceTypeHandle = typeof(TSQLEditForm).TypeHandle;
        FClassParent = TForm.gn.cln;
      }
      
      static e() {
        // The single instance is stored before TSQLEditForm's type constructor runs, keeping the
        // same order as the field editor's metaclass.
        ar = new e();
        RuntimeHelpers.RunClassConstructor(typeof(TSQLEditForm).TypeHandle);
      }
      
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
        return new TSQLEditForm(AOwner);
      }
      
      public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In()] [DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va AStyle) {
        // Dummy and AStyle are passed through unchanged to the matching form constructor.
        return new TSQLEditForm(AOwner, Dummy, AStyle);
      }
    }
  }
}

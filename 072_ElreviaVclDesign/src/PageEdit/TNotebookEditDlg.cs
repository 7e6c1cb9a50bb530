/*
 * Supplies the class-reference object for the TNotebookEditDlg form. Nested class d records the
 * form's type handle and its parent reference, and keeps one shared instance in l. It builds
 * dialogs through two factory overrides: one takes only an owner, the other passes the CreateNew
 * arguments through unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Design.PageInfo;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Design.PageEdit {
    public partial class TNotebookEditDlg : TForm {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class d : Elrevia.Vcl.Forms.TForm.gn {
            public static d l;
            /// <summary>
            /// Linking FClassParent to TForm's reference cln places this reference under TForm in
            /// the class-reference chain.
            /// </summary>
            public d() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.PageEdit.TNotebookEditDlg).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Forms.TForm.gn.cln;
            }
            /// <summary>
            /// Assigns l before running the form's own type initializer, so l is already set while
            /// that initializer executes.
            /// </summary>
            static d() {
                Elrevia.Vcl.Design.PageEdit.TNotebookEditDlg.d.l = new d();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PageEdit.TNotebookEditDlg).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.PageEdit.TNotebookEditDlg(AOwner);
            }

            public override Object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [DefaultParameterValue(default(Elrevia.Vcl.Forms.va)), In()] Elrevia.Vcl.Forms.va b) {
                return new Elrevia.Vcl.Design.PageEdit.TNotebookEditDlg(AOwner, Dummy, b);
            }
        }
    }
}

/*
 * Provides the class-reference object for the TPageInfoDlg form. Nested class c points at the
 * form's type handle, with TForm's reference as its parent, and holds a single shared instance in
 * k. It constructs dialogs either from an owner alone or from the CreateNew arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Design.PageInfo {
    public partial class TPageInfoDlg : TForm {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class c : Elrevia.Vcl.Forms.TForm.gn {
            public static c k;
            public c() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.PageInfo.TPageInfoDlg).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Forms.TForm.gn.cln;
            }
            /// <summary>
            /// Fills k first and then forces TPageInfoDlg's type initialization, so k is available
            /// from then on.
            /// </summary>
            static c() {
                Elrevia.Vcl.Design.PageInfo.TPageInfoDlg.c.k = new c();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PageInfo.TPageInfoDlg).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.PageInfo.TPageInfoDlg(AOwner);
            }

            /// <summary>
            /// Dummy and x are forwarded unchanged; Dummy defaults to 0 and x to the default va
            /// value.
            /// </summary>
            public override Object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [DefaultParameterValue(default(Elrevia.Vcl.Forms.va)), In()] Elrevia.Vcl.Forms.va x) {
                return new Elrevia.Vcl.Design.PageInfo.TPageInfoDlg(AOwner, Dummy, x);
            }
        }
    }
}

/*
 * Reuses the string-list property editor but overrides EditDialog, so editing opens a
 * TValueEditDlg owned by the Application object, cast to Component, in place of the plain string
 * dialog.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Design.StrEdit {
    public partial class TValueListProperty : TStringListProperty {
        protected internal override TStrEditDlg EditDialog() {
            return new Elrevia.Vcl.Design.ValueEdit.TValueEditDlg((System.ComponentModel.Component)Elrevia.Vcl.Forms.Unit.Application);
        }
        public TValueListProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
    }
}

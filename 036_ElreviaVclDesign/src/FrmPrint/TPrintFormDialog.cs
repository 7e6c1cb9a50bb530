namespace Elrevia.Vcl.Design.FrmPrint
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.StdCtrls;

    [TUnitName("Elrevia.Vcl.Design.FrmPrint")]
    public class TPrintFormDialog : TForm
    {
        public TGroupBox GroupBox1;
        public TRadioButton Proportional;
        public TRadioButton PrintToFit;
        public TRadioButton NoScaling;
        public TPrinterSetupDialog PrinterSetupDialog;
        public TButton OkBtn;
        public TButton CancelBtn;
        public TButton SetupBtn;
        public TButton HelpButton;
        public void SetupBtnClick(object Sender)
        {
            ((TCommonDialog)PrinterSetupDialog).Execute();
        }

        public void HelpButtonClick(object Sender)
        {
            // The dialog's own HelpContext is used, so that value decides which topic opens.
            Elrevia.Vcl.Forms.Unit.Application.HelpContext(this.HelpContext);
        }
        public TPrintFormDialog(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// This overload is exposed under the name CreateNew, which in VCL builds the form without
        /// reading its stored layout.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TPrintFormDialog(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
        {
        }
    }
}

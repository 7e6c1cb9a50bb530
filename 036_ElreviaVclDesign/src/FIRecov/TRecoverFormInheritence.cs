namespace Elrevia.Vcl.Design.FIRecov
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.StdCtrls;

    [TUnitName("Elrevia.Vcl.Design.FIRecov")]
    public class TRecoverFormInheritence : TForm
    {
        public TLabel MessageLbl;
        public TGroupBox GroupBox1;
        public TRadioButton RenamedCheck;
        public TRadioButton DeletedCheck;
        public TComboBox RenameText;
        public TButton OKBtn;
        public TButton CancelBtn;
        public TRadioButton CreateCheck;
        public void OptionsChanged(object Sender)
        {
            bool Enabled = RenamedCheck.get_Checked();
            RenameText.Enabled = Enabled;
            // VCL raises when focusing a disabled control, so focus moves only after the combo box
            // has been enabled.
            if (Enabled)
            {
                ((TWinControl)RenameText).SetFocus();
            }
        }

        /// <summary>
        /// Setup the dialog.
        /// </summary>
        public void Setup([In] string FormName, [In] string AncestorFormName, [In] string ComponentName, [In] string Names, bool RecoveringFrame)
        {
            // Names is comma-separated text. When it is empty, the rename option is disabled and
            // no entry is selected.
            RenameText.Items.CommaText = Names;
            RenameText.Enabled = false;
            RenamedCheck.Enabled = (Names?.Length ?? 0) > 0;
            if ((Names?.Length ?? 0) > 0)
            {
                RenameText.ItemIndex = 0;
            }
            // Deleted is preselected so the dialog starts with a valid choice even when rename is
            // unavailable.
            DeletedCheck.set_Checked(true);
            // Recreating the component is not offered when recovering a frame.
            CreateCheck.Visible = !RecoveringFrame;
            // The current caption is the format pattern, filled with ComponentName, FormName and
            // AncestorFormName in that order. A second call would format the already formatted
            // text.
            MessageLbl.Caption = Elrevia.Vcl.Units.SysUtils.Format(MessageLbl.Caption, new object[] {
                        ComponentName,
                        FormName,
                        AncestorFormName});
        }
        public TRecoverFormInheritence(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TRecoverFormInheritence(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
        {
        }
    }
}

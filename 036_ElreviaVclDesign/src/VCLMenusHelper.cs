namespace Elrevia.Vcl.Design
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;
    using Elrevia.Vcl.Design.Units;

    [TUnitName("Elrevia.Vcl.Design.VCLMenus")]
    public class TMainMenuWrapper : TMenuWrapper, IMainMenu
    {
        /// <param name="AMenu">
        /// is the TMainMenu subject that this wrapper wraps.
        /// </param>
        public TMainMenuWrapper(TMainMenu AMenu) : base(AMenu)
        {
        }

        /// <summary>
        /// The TMainMenu Items supports the notion of an IMainMenu interface.
        /// </summary>
        /// <remarks>
        /// The Items has the same behavior as a menu.
        /// </remarks>
        public new IMenuItems Items()
        {
            // Because this method hides the base with new, calls through a TMenuWrapper reference
            // go to the base method. Both return the same items.
            IMenuItems result = base.Items();
            return result;
        }
    }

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
            bool Enabled = RenamedCheck.Checked;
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
            DeletedCheck.Checked = true;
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
        public TRecoverFormInheritence(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.CustomFormFlags))] TCustomForm.CustomFormFlags Flags) : base(AOwner, Dummy, Flags)
        {
        }
    }
}

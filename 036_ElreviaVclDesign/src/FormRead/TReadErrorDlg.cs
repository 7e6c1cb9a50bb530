namespace Elrevia.Vcl.Design.FormRead
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.StdCtrls;

    [TUnitName("Elrevia.Vcl.Design.FormRead")]
    public class TReadErrorDlg : TForm
    {
        /// <summary>
        /// This modal result differs from the ones the other buttons return, so the caller can tell
        /// Ignore All apart from Ignore and Cancel.
        /// </summary>
        private const TModalResult IgnoreAllResult = (TModalResult)42;

        public TBevel Bevel1;
        public TLabel Label1;
        public TButton IgnoreButton;
        public TButton CancelButton;
        public TButton IgnoreAllButton;
        public void IgnoreAllClick(object Sender)
        {
            // Assigning ModalResult closes the dialog when it is shown modally.
            this.ModalResult = IgnoreAllResult;
        }
        public TReadErrorDlg(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TReadErrorDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
        {
        }
    }
}

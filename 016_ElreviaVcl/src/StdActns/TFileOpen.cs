using System.Runtime.CompilerServices;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.StdActns
{
    /// <summary>
    /// Shows an open dialog (no file held it; written from TFileOpenWith, which derives from it):
    /// the dialog is made from its class reference by the base action, and Accepted is the last
    /// run's result, which a derived action may set when it skips the dialog.
    /// </summary>
    public partial class TFileOpen : TFileAction
    {
        static TFileOpen()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
        }
        public TFileOpen(System.ComponentModel.Component AOwner) :
            base(AOwner)
        {
        }
        protected internal override TCommonDialog.iw GetDialogClass()
        {
            return TOpenDialog.ka.cox;
        }
        public TOpenDialog Dialog
        {
            get { return GetDialog(); }
        }
        protected internal bool Accepted
        {
            get { return FExecuteResult; }
            set { FExecuteResult = value; }
        }
    }
}

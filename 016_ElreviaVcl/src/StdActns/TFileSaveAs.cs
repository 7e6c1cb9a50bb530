using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.StdActns
{
    /// <summary>
    /// Shows a save dialog (the unit's copy stands only in the flat StdActns.cs, which is not
    /// built; written from 087's standard actions module): the base action makes the dialog from
    /// its class reference, named "SaveDialog".
    /// </summary>
    public class TFileSaveAs : TFileAction
    {
        static TFileSaveAs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
        }
        public TFileSaveAs(System.ComponentModel.Component AOwner) :
            base(AOwner)
        {
            TComponentHelper.set_Name(FDialog, "SaveDialog");
        }
        protected internal override TCommonDialog.iw GetDialogClass()
        {
            return TSaveDialog.kb.coy;
        }
        public TSaveDialog Dialog
        {
            get { return FDialog as TSaveDialog; }
        }
    }
}

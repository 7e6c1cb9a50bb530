/*
 * Builds the class references of the open and save picture dialogs and chains them.
 * TSavePictureDialog's reference names TOpenPictureDialog's as parent, which in turn names
 * TOpenDialog.ka.cox. Each static constructor stores its single instance, then forces the dialog
 * type's own static constructor with RuntimeHelpers.RunClassConstructor.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.ExtDlgs
{
    // The class references of the picture dialogs (no file held them; written from the picture
    // actions, which make their dialogs through them, after TOpenDialog's and TSaveDialog's).
    public partial class TOpenPictureDialog
    {
        public partial class si : TCommonDialog.iw
        {
            public static si cxa;
            public si()
            {
                FInstanceTypeHandle = typeof(TOpenPictureDialog).TypeHandle;
                FClassParent = TOpenDialog.ka.cox;
            }
            static si()
            {
                cxa = new si();
                RuntimeHelpers.RunClassConstructor(typeof(TOpenPictureDialog).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component AOwner) => new TOpenPictureDialog(AOwner);
        }
    }

    public partial class TSavePictureDialog
    {
        public partial class sk : TCommonDialog.iw
        {
            public static sk cxc;
            public sk()
            {
                FInstanceTypeHandle = typeof(TSavePictureDialog).TypeHandle;
                // Reading si.cxa runs si's static constructor if it hasn't run yet, so the parent
                // is set before this constructor reads it.
                FClassParent = TOpenPictureDialog.si.cxa;
            }
            static sk()
            {
                cxc = new sk();
                RuntimeHelpers.RunClassConstructor(typeof(TSavePictureDialog).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component AOwner) => new TSavePictureDialog(AOwner);
        }
    }
}

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Dialogs
{
    // The class references of the font, print and printer setup dialogs (no file held them;
    // written from 087's system page, which registers them under these names).

    public partial class TFontDialog
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __nee1ae10f260220411bd5abbe : TCommonDialog.iw
        {
            public static readonly __nee1ae10f260220411bd5abbe Instance = new __nee1ae10f260220411bd5abbe();

            public __nee1ae10f260220411bd5abbe()
            {
                FInstanceTypeHandle = typeof(TFontDialog).TypeHandle;
                FClassParent = TCommonDialog.iw.cnt;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TFontDialog(AOwner);
            }
        }
    }

    public partial class TPrintDialog
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __na58a57fa1d197019201bfd7d : TCommonDialog.iw
        {
            public static readonly __na58a57fa1d197019201bfd7d Instance = new __na58a57fa1d197019201bfd7d();

            public __na58a57fa1d197019201bfd7d()
            {
                FInstanceTypeHandle = typeof(TPrintDialog).TypeHandle;
                FClassParent = TCommonDialog.iw.cnt;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TPrintDialog(AOwner);
            }
        }
    }

    public partial class TPrinterSetupDialog
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __n6ab94bd491033d1f75160775 : TCommonDialog.iw
        {
            public static readonly __n6ab94bd491033d1f75160775 Instance = new __n6ab94bd491033d1f75160775();

            public __n6ab94bd491033d1f75160775()
            {
                FInstanceTypeHandle = typeof(TPrinterSetupDialog).TypeHandle;
                FClassParent = TCommonDialog.iw.cnt;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TPrinterSetupDialog(AOwner);
            }
        }
    }
}

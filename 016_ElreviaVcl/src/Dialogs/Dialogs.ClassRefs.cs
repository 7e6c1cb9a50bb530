/*
 * Gives the font, print and printer-setup dialogs each a class reference. Each one is a nested
 * metaclass with one Instance. Its constructor records the dialog's runtime type handle and links
 * TCommonDialog.iw.cnt as parent. Its override of __n44d8890f883820620ec58307 builds the dialog
 * for a given owner. The three are built the same way and differ only in the type they name.
 */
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
        public class MetaTFontDialog : TCommonDialog.iw
        {
            /// <summary>
            /// The static initializer creates this before the field is first read. Because the
            /// field is readonly, every lookup of the font dialog's reference returns this one
            /// object.
            /// </summary>
            public static readonly MetaTFontDialog Instance = new MetaTFontDialog();

            public MetaTFontDialog()
            {
                FInstanceTypeHandle = typeof(TFontDialog).TypeHandle;
                // All three dialog references point at the same TCommonDialog.iw.cnt object as
                // parent.
                FClassParent = TCommonDialog.iw.cnt;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                // The owner goes straight to the dialog's constructor. The result comes back typed
                // as object, so the caller casts it.
                return new TFontDialog(AOwner);
            }
        }
    }

    public partial class TPrintDialog
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTPrintDialog : TCommonDialog.iw
        {
            public static readonly MetaTPrintDialog Instance = new MetaTPrintDialog();

            public MetaTPrintDialog()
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
        public class MetaTPrinterSetupDialog : TCommonDialog.iw
        {
            public static readonly MetaTPrinterSetupDialog Instance = new MetaTPrinterSetupDialog();

            public MetaTPrinterSetupDialog()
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

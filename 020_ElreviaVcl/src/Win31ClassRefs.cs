// The class references of the Win31 page's components that no file held (the outline, the tabbed
// notebook, the filter combo box), under the names 072's Win31Reg registers them by.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Outline
{
    public partial class TOutline
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __nb1b93425f11fde8595522411 : Elrevia.Vcl.Grids.TCustomGrid.ro
        {
            public static readonly __nb1b93425f11fde8595522411 Instance = new __nb1b93425f11fde8595522411();

            public __nb1b93425f11fde8595522411()
            {
                FInstanceTypeHandle = typeof(TOutline).TypeHandle;
                FClassParent = Elrevia.Vcl.Grids.TCustomGrid.ro.cwg;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TOutline(AOwner);
            }
        }
    }
}

namespace Elrevia.Vcl.TabNotBk
{
    public partial class TTabbedNotebook
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __n99d4afa96ca2fb978749a0db : Elrevia.Vcl.ComCtrls.TCustomTabControl.ni
        {
            public static readonly __n99d4afa96ca2fb978749a0db Instance = new __n99d4afa96ca2fb978749a0db();

            public __n99d4afa96ca2fb978749a0db()
            {
                FInstanceTypeHandle = typeof(TTabbedNotebook).TypeHandle;
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TCustomTabControl.ni).TypeHandle);
                FClassParent = Elrevia.Vcl.ComCtrls.TCustomTabControl.cse;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TTabbedNotebook(AOwner);
            }
        }
    }
}

namespace Elrevia.Vcl
{
    public partial class TFilterComboBox
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __n56f6dbe1a4cff3fa8629726c : Elrevia.Vcl.StdCtrls.TCustomComboBox.lr
        {
            public static readonly __n56f6dbe1a4cff3fa8629726c Instance = new __n56f6dbe1a4cff3fa8629726c();

            public __n56f6dbe1a4cff3fa8629726c()
            {
                FInstanceTypeHandle = typeof(TFilterComboBox).TypeHandle;
                FClassParent = Elrevia.Vcl.StdCtrls.TCustomComboBox.lr.cqo;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TFilterComboBox(AOwner);
            }
        }
    }
}

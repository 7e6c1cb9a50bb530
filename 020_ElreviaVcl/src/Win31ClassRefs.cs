// The class references of the Win31 page's components that no file held (the outline, the tabbed
// notebook, the filter combo box), under the names 072's Win31Reg registers them by.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Outline
{
    public partial class TOutline
    {
        /// <summary>
        /// Class reference for TOutline. It records TOutline as the type it makes and
        /// TCustomGrid.ro.cwg as its parent, and builds an outline for an owner.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTOutline : Elrevia.Vcl.Grids.TCustomGrid.ro
        {
            /// <summary>
            /// One shared instance, created when the class's static fields are first initialized.
            /// </summary>
            public static readonly MetaTOutline Instance = new MetaTOutline();

            public MetaTOutline()
            {
                FInstanceTypeHandle = typeof(TOutline).TypeHandle;
                FClassParent = Elrevia.Vcl.Grids.TCustomGrid.ro.cwg;
            }

            /// <summary>
            /// Each call makes a new, separate outline owned by AOwner.
            /// </summary>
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
        /// <summary>
        /// Class reference for TTabbedNotebook, with TCustomTabControl.cse as its parent.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTTabbedNotebook : Elrevia.Vcl.ComCtrls.TCustomTabControl.ni
        {
            public static readonly MetaTTabbedNotebook Instance = new MetaTTabbedNotebook();

            public MetaTTabbedNotebook()
            {
                FInstanceTypeHandle = typeof(TTabbedNotebook).TypeHandle;
                // Runs the static constructor of TCustomTabControl.ni before TCustomTabControl.cse
                // is read, so what that constructor sets up is in place before the parent is
                // copied.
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
        /// <summary>
        /// Class reference for TFilterComboBox, with TCustomComboBox.lr.cqo as its parent.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTFilterComboBox : Elrevia.Vcl.StdCtrls.TCustomComboBox.lr
        {
            public static readonly MetaTFilterComboBox Instance = new MetaTFilterComboBox();

            public MetaTFilterComboBox()
            {
                FInstanceTypeHandle = typeof(TFilterComboBox).TypeHandle;
                FClassParent = Elrevia.Vcl.StdCtrls.TCustomComboBox.lr.cqo;
            }

            /// <summary>
            /// Each call makes a new filter combo box owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TFilterComboBox(AOwner);
            }
        }
    }
}

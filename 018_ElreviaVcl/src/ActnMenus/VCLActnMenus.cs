/*
 * Declares class references for the two action menu bar types and continues the parent chain. The
 * main menu bar reference points at the menu bar reference, which points at TCustomActionDockBar's
 * reference jw. Each static constructor stores its singleton and then runs the described type's
 * static constructor. Each factory override returns a new instance of its own type, built with
 * AOwner.
 */
namespace Elrevia.Vcl.ActnMenus
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnCtrls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ActnMan;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Menus;

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMenus.TCustomActionMainMenuBar class.
    /// </summary>
    public partial class TCustomActionMainMenuBar : Elrevia.Vcl.ActnMenus.TCustomActionMenuBar
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ah : Elrevia.Vcl.ActnMenus.TCustomActionMenuBar.ai
        {

            public ah()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMenus.TCustomActionMainMenuBar).TypeHandle;
                // Reading ai.jv runs ai's static constructor first if it has not run yet, so the
                // menu bar singleton exists when it is stored as the parent.
                this.FClassParent = Elrevia.Vcl.ActnMenus.TCustomActionMenuBar.ai.jv;
            }

            static ah()
            {
                // ju is assigned before TCustomActionMainMenuBar's static constructor runs, so
                // code running there can already read it.
                Elrevia.Vcl.ActnMenus.TCustomActionMainMenuBar.ah.ju = new Elrevia.Vcl.ActnMenus.TCustomActionMainMenuBar.ah();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMenus.TCustomActionMainMenuBar).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Returns the main menu bar type, not the menu bar type the base reference would
                // create.
                return new TCustomActionMainMenuBar(AOwner);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMenus.TCustomActionMenuBar class.
    /// </summary>
    public partial class TCustomActionMenuBar : Elrevia.Vcl.ActnCtrls.TCustomActionDockBar
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ai : Elrevia.Vcl.ActnCtrls.TCustomActionDockBar.aj
        {

            public ai()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMenus.TCustomActionMenuBar).TypeHandle;
                // jw comes from TCustomActionDockBar.aj, and reading it runs that reference's
                // static constructor if needed. This joins the menu bars to the dock bar and
                // action bar chain.
                this.FClassParent = Elrevia.Vcl.ActnCtrls.TCustomActionDockBar.aj.jw;
            }

            static ai()
            {
                // jv is the parent that TCustomActionMainMenuBar's reference ah reads in its
                // constructor.
                Elrevia.Vcl.ActnMenus.TCustomActionMenuBar.ai.jv = new Elrevia.Vcl.ActnMenus.TCustomActionMenuBar.ai();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMenus.TCustomActionMenuBar).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TCustomActionMenuBar(AOwner);
            }
        }
    }
}

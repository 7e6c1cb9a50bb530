using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ActnMenus
{
    // The ActnMenus unit's types that no file held, written from the menu bars that use them.

    /// <summary>Lets a menu bar's handler pick the class of the popups it opens.</summary>
    public delegate void TGetPopupClassEvent(object Sender, ref TCustomActionPopupMenu.TPopupMenuClass PopupClass);

    /// <summary>What an opening or closing popup animates: shown or hidden, from which point.</summary>
    internal struct TAnimateInfo
    {
        public bool Show;
        public TPoint P;
    }

    /// <summary>
    /// The menus open in one menu loop: the root menu bar at the bottom (InitMenuLoop pushes it),
    /// each popup above the one it opened from. A popup popped off is hidden and kept by the menu
    /// below it as its cached popup (NewPopup reuses it), the one cached there before is freed.
    /// </summary>
    public class TMenuStack : Elrevia.Vcl.Contnrs.TStack
    {
        internal TCustomActionMenuBar FRootMenu;

        public TMenuStack(TCustomActionMenuBar ARootMenu)
        {
            FRootMenu = ARootMenu;
        }

        public void Push(TCustomActionMenuBar Container) => base.Push(Container);

        /// <summary>The menus, the root first (SetPersistentHotKeys walks them).</summary>
        public new Elrevia.Vcl.Classes.TList List => base.List;

        public new TCustomActionMenuBar Peek() => base.Peek() as TCustomActionMenuBar;

        public new TCustomActionMenuBar Pop()
        {
            TCustomActionMenuBar Menu = base.Pop() as TCustomActionMenuBar;
            if (Menu is TCustomActionPopupMenu Popup && Count() > 0) {
                Popup.Visible = false;
                TCustomActionMenuBar Below = Peek();
                if (Below.FCachedMenu != null && !object.Equals(Below.FCachedMenu, Popup)) Below.FCachedMenu.Free();
                Below.FCachedMenu = Popup;
            }
            return Menu;
        }
    }

    /// <summary>
    /// The action behind a maximized MDI child's minimize, restore and close buttons on the main
    /// menu bar, and behind each child's item in its window menu (activate).
    /// </summary>
    internal class TInternalMDIAction : TAction
    {
        internal TMDIAction MDIAction;
        internal TCustomForm Form;
        internal TActionClientItem ClientItem;
        internal TCustomActionMainMenuBar jc;

        public TInternalMDIAction(Component AOwner) : base(AOwner)
        {
        }

        public override bool Execute()
        {
            if (Form == null) return false;
            switch (MDIAction) {
                case TMDIAction.maActivate: Form.BringToFront(); break;
                case TMDIAction.maClose: Form.Close(); break;
                case TMDIAction.maRestore: Form.WindowState = TWindowState.wsNormal; break;
                case TMDIAction.maMinimize: Form.WindowState = TWindowState.wsMinimized; break;
            }
            return true;
        }
    }

    /// <summary>
    /// A maximized MDI child's minimize, restore or close button on the main menu bar, drawn as
    /// the system's caption button (the ActnMenus unit's FlagValues: the style, hot, pushed); a
    /// click runs its TInternalMDIAction.
    /// </summary>
    public class TCustomMDIMenuButton : TGraphicControl
    {
        internal TMDIButtonStyle FButtonStyle;
        internal bool FMouseInControl;
        internal bool FPressed;

        public TCustomMDIMenuButton(Component AOwner) : base(AOwner)
        {
        }

        public TMDIButtonStyle ButtonStyle { get => FButtonStyle; set { FButtonStyle = value; Invalidate(); } }

        protected override void Paint()
        {
            TRect R = ClientRect;
            Elrevia.Vcl.Windows.Unit.DrawFrameControl(Canvas.Handle, ref R, 1,
                (uint)(Unit.FlagValues1[(int)FButtonStyle] | Unit.FlagValues2[FMouseInControl ? 1 : 0] | Unit.FlagValues3[FPressed ? 1 : 0]));
        }

        protected override void MouseDown(Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
        {
            FPressed = true;
            Invalidate();
            base.MouseDown(Button, Shift, X, Y);
        }

        protected override void MouseUp(Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
        {
            FPressed = false;
            Invalidate();
            base.MouseUp(Button, Shift, X, Y);
        }
    }

    /// <summary>A button of the main menu bar: a top-level item whose sub-items drop down as a popup.</summary>
    public class TCustomMenuButton : TCustomButtonControl
    {
        public TCustomMenuButton(Component AOwner) : base(AOwner)
        {
        }

        protected internal TCustomActionMenuBar Menu => ActionBar as TCustomActionMenuBar;

        [System.CLSCompliant(false), ComVisible(false)]
        public class bk : TCustomActionControl.aw
        {
            public static readonly bk Instance = new bk();

            public bk()
            {
                FInstanceTypeHandle = typeof(TCustomMenuButton).TypeHandle;
            }

            public override object Create(Component AOwner) => new TCustomMenuButton(AOwner);
        }
    }
}

namespace Elrevia.Vcl.ActnMenus
{
    public partial class TCustomMenuExpandBtn
    {
        /// <summary>The expand button's class reference: a popup makes its button through it (GetExpandBtnClass).</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class bb : Elrevia.Delphi.ClassReference
        {
            public static readonly bb kn = new bb();

            public bb()
            {
                FInstanceTypeHandle = typeof(TCustomMenuExpandBtn).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) => new TCustomMenuExpandBtn(AOwner);
        }
    }
}

namespace Elrevia.Vcl.ActnMenus
{
    // The class references' shared instances, which VCLActnMenus.cs sets and reads.
    public partial class TCustomActionMenuBar { public partial class ai { public static ai jv; } }
    public partial class TCustomActionMainMenuBar { public partial class ah { public static ah ju; } }
}

namespace Elrevia.Vcl.ActnMenus
{
    public partial class TCustomMenuItem
    {
        /// <summary>The menu item's class reference: a style names a popup's item controls through it.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class be : TCustomActionControl.aw
        {
            public static readonly be Instance = new be();
            public be() { FInstanceTypeHandle = typeof(TCustomMenuItem).TypeHandle; }
            public override object Create(System.ComponentModel.Component AOwner) => new TCustomMenuItem(AOwner);
        }
    }
}

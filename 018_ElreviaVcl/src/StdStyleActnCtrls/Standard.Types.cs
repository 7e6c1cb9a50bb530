/*
 * Supplies the standard style's colour map, the customize tool bar base that its popups derive
 * from, and the class-reference objects through which the standard style's controls and popups are
 * created. Each nested class-reference type keeps one static instance. Its constructor records the
 * concrete type's handle, and it overrides a factory method that builds that type with the given
 * owner. The alias classes map a class-reference name back to the concrete type through
 * GetOriginalType.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Graphics;

// What the standard style names and no file held, written from its callers: its colour map, the
// customize tool bar its popups are, and the class references it hands out.

namespace Elrevia.Vcl.ActnColorMaps
{
    /// <summary>The standard style's colour map: the system's button, menu and highlight colours.</summary>
    public partial class TStandardColorMap : TCustomActionBarColorMap
    {
        public TStandardColorMap(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Calls the base first and then overwrites every listed colour with system colours, so
        /// these values replace whatever the base set.
        /// </summary>
        public override void UpdateColors()
        {
            base.UpdateColors();
            Color = TColor.clBtnFace;
            MenuColor = Elrevia.Vcl.Graphics.Unit.clMenu;
            FontColor = Elrevia.Vcl.Graphics.Unit.clMenuText;
            BtnFrameColor = TColor.clBtnShadow;
            BtnSelectedColor = TColor.clBtnFace;
            BtnSelectedFont = Elrevia.Vcl.Graphics.Unit.clMenuText;
            DisabledColor = TColor.clGrayText;
            DisabledFontColor = TColor.clGrayText;
            DisabledFontShadow = TColor.clBtnHighlight;
            FrameTopLeftInner = TColor.clBtnHighlight;
            FrameTopLeftOuter = Elrevia.Vcl.Graphics.Unit.cl3DLight;
            FrameBottomRightInner = TColor.clBtnShadow;
            FrameBottomRightOuter = Elrevia.Vcl.Graphics.Unit.cl3DDkShadow;
            // The highlight and unused colours are lightened forms of the button face and menu
            // colours by 15, a smaller step than the 19 the add/remove item uses for its glyph
            // boxes.
            HighlightColor = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(TColor.clBtnFace, 15);
            SelectedColor = TColor.clHighlight;
            SelectedFontColor = TColor.clHighlightText;
            ShadowColor = TColor.clBtnShadow;
            UnusedColor = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(Elrevia.Vcl.Graphics.Unit.clMenu, 15);
        }

        /// <summary>
        /// Class reference for TStandardColorMap. lq is its shared instance, and FClassParent links
        /// it to the base colour map's class reference kp.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cf : TCustomActionBarColorMap.bd
        {
            public static readonly cf lq = new cf();
            public cf() { FInstanceTypeHandle = typeof(TStandardColorMap).TypeHandle; FClassParent = TCustomActionBarColorMap.bd.kp; }
            /// <summary>
            /// The factory override builds a new TStandardColorMap owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) => new TStandardColorMap(AOwner);
        }
    }
}

namespace Elrevia.Vcl.ActnMenus
{
    /// <summary>
    /// The popup a tool bar's drop-down or customize button opens: a popup whose items may end in
    /// an item of further (add or remove) items, its AdditionalItem.
    /// </summary>
    public partial class TCustomizeActionToolBar : TCustomActionPopupMenu
    {
        public TCustomizeActionToolBar(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The item whose sub-items add or remove the tool bar's items, else null.</summary>
        public TActionClientItem AdditionalItem { get; set; }
    }

    /// <summary>Alias for TCustomMenuExpandBtn's class, resolved through GetOriginalType.</summary>
    public class TCustomMenuExpandBtnClass : Elrevia.Delphi.TAliasTypeBase
    {
        public Type GetOriginalType() => typeof(TCustomMenuExpandBtn);
    }
}

namespace Elrevia.Vcl.ActnCtrls
{
    public partial class TCustomComboControl
    {
        /// <summary>
        /// Class reference for TCustomComboControl. ln is its single shared instance, and Create
        /// returns a new combo control with the given owner.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cc : TCustomActionControl.aw
        {
            public static readonly cc ln = new cc();
            public cc() { FInstanceTypeHandle = typeof(TCustomComboControl).TypeHandle; }
            public override object Create(Component AOwner) => new TCustomComboControl(AOwner);
        }
    }
}

namespace Elrevia.Vcl.StdActnMenus
{
    using Elrevia.Vcl.ActnMenus;

    // The class references of the standard style's controls and popups (TStandardStyleActionBars).
    public partial class TStandardMenuItem
    {
        /// <summary>
        /// Each standard control below follows the same pattern: one static instance, the concrete
        /// type handle set in the constructor, and a factory override that builds that type.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ci : TCustomActionControl.aw
        {
            public static readonly ci lt = new ci();
            public ci() { FInstanceTypeHandle = typeof(TStandardMenuItem).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardMenuItem(AOwner);
        }
    }

    public partial class TStandardMenuButton
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cj : TCustomActionControl.aw
        {
            public static readonly cj lu = new cj();
            public cj() { FInstanceTypeHandle = typeof(TStandardMenuButton).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardMenuButton(AOwner);
        }
    }

    public partial class TStandardToolScrollBtn
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ck : Elrevia.Vcl.ActnCtrls.TCustomToolScrollBtn.bq
        {
            public static readonly ck lv = new ck();
            public ck() { FInstanceTypeHandle = typeof(TStandardToolScrollBtn).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardToolScrollBtn(AOwner);
        }
    }

    public partial class TStandardMenuExpandBtn
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cl : TCustomMenuExpandBtn.bb
        {
            public static readonly cl lw = new cl();
            public cl() { FInstanceTypeHandle = typeof(TStandardMenuExpandBtn).TypeHandle; }
            /// <summary>
            /// The expand button's class reference overrides this factory method rather than
            /// Create.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) => new TStandardMenuExpandBtn(AOwner);
        }
    }

    public partial class TStandardMenuPopup
    {
        /// <summary>
        /// Popup class references derive from TPopupMenuClass, not from the control class
        /// reference.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cm : TCustomActionPopupMenu.TPopupMenuClass
        {
            public static readonly cm lx = new cm();
            public cm() { FInstanceTypeHandle = typeof(TStandardMenuPopup).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardMenuPopup(AOwner);
        }
    }

    public partial class TStandardAddRemoveItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cn : TCustomAddRemoveItem.bp
        {
            public static readonly cn ly = new cn();
            public cn() { FInstanceTypeHandle = typeof(TStandardAddRemoveItem).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardAddRemoveItem(AOwner);
        }
    }

    public partial class TStandardCustomizePopup
    {
        /// <summary>
        /// The customize popup has its own popup class reference, so popups created through co are
        /// TStandardCustomizePopup objects.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class co : TCustomActionPopupMenu.TPopupMenuClass
        {
            public static readonly co lz = new co();
            public co() { FInstanceTypeHandle = typeof(TStandardCustomizePopup).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardCustomizePopup(AOwner);
        }
    }

    public partial class TStandardButtonControl
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cp : TCustomActionControl.aw
        {
            public static readonly cp ma = new cp();
            public cp() { FInstanceTypeHandle = typeof(TStandardButtonControl).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardButtonControl(AOwner);
        }
    }

    public partial class TStandardDropDownButton
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cq : TCustomActionControl.aw
        {
            public static readonly cq mb = new cq();
            public cq() { FInstanceTypeHandle = typeof(TStandardDropDownButton).TypeHandle; }
            public override object Create(Component AOwner) => new TStandardDropDownButton(AOwner);
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    /// <summary>Alias for TCustomAddRemoveItem's class, resolved through GetOriginalType.</summary>
    public class TCustomAddRemoveItemClass : Elrevia.Delphi.TAliasTypeBase
    {
        /// <summary>
        /// Resolves the alias to TCustomAddRemoveItem in the ActnMenus namespace, not in ActnMan
        /// where the alias is declared.
        /// </summary>
        public Type GetOriginalType() => typeof(Elrevia.Vcl.ActnMenus.TCustomAddRemoveItem);
    }

    /// <summary>Alias for TCustomToolScrollBtn's class, resolved through GetOriginalType.</summary>
    public class TCustomToolScrollBtnClass : Elrevia.Delphi.TAliasTypeBase
    {
        public Type GetOriginalType() => typeof(Elrevia.Vcl.ActnCtrls.TCustomToolScrollBtn);
    }
}

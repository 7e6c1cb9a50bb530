/*
 * Gives each XP-style control and popup class a nested class reference: a single shared object
 * whose constructor records the target type's handle and whose factory override returns a new
 * instance owned by a given Component. Code that holds one of the static instances (hf through hn)
 * can build the matching control without naming its concrete type. Each reference derives from the
 * nested class of the control's ancestor (TCustomActionControl, TCustomActionPopupMenu,
 * TCustomMenuExpandBtn, TCustomAddRemoveItem, TCustomToolScrollBtn), so it is accepted wherever
 * that ancestor's reference type is expected.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;

// The class references of the XP style's controls and popups, which TXPStyleActionBars hands out,
// written on this version's references under the names of the XPActnCtrls unit file
// (Vcl.XPActnCtrls.pas.cs, which chains them to another generation's and stays out).
namespace Elrevia.Vcl.XPActnCtrls
{
    public partial class TXPStyleMenuItem
    {
        /// <summary>
        /// Every class below repeats one pattern: a shared instance, a constructor that ties the
        /// reference to its type, and an override that returns a fresh control for AOwner.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cd : TCustomActionControl.aw
        {
            /// <summary>
            /// Created when cd is first initialised, so hf is never null when read; the public
            /// constructor still allows more instances, each recording the same handle.
            /// </summary>
            public static readonly cd hf = new cd();
            /// <summary>
            /// Stores TXPStyleMenuItem's runtime type handle in the inherited FInstanceTypeHandle
            /// field.
            /// </summary>
            public cd() { FInstanceTypeHandle = typeof(TXPStyleMenuItem).TypeHandle; }
            /// <summary>
            /// Always returns a new TXPStyleMenuItem owned by AOwner; the result is typed object,
            /// so callers cast it.
            /// </summary>
            public override object Create(Component AOwner) => new TXPStyleMenuItem(AOwner);
        }
    }

    public partial class TXPStyleMenuButton
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ce : TCustomActionControl.aw
        {
            public static readonly ce hg = new ce();
            public ce() { FInstanceTypeHandle = typeof(TXPStyleMenuButton).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStyleMenuButton(AOwner);
        }
    }

    public partial class TXPStylePopupMenu
    {
        /// <summary>
        /// Popups derive from TCustomActionPopupMenu.TPopupMenuClass, so this reference fits where
        /// a popup menu class is taken, not where an action control's is.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cf : TCustomActionPopupMenu.TPopupMenuClass
        {
            public static readonly cf hh = new cf();
            public cf() { FInstanceTypeHandle = typeof(TXPStylePopupMenu).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStylePopupMenu(AOwner);
        }
    }

    public partial class TXPStyleExpandBtn
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cg : TCustomMenuExpandBtn.bb
        {
            public static readonly cg hi = new cg();
            public cg() { FInstanceTypeHandle = typeof(TXPStyleExpandBtn).TypeHandle; }
            /// <summary>
            /// Does for TXPStyleExpandBtn what Create does in the sibling references; the override
            /// has to carry the base member's name, __n44d8890f883820620ec58307, as it stands.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) => new TXPStyleExpandBtn(AOwner);
        }
    }

    public partial class TXPStyleButton
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ch : TCustomActionControl.aw
        {
            public static readonly ch hj = new ch();
            public ch() { FInstanceTypeHandle = typeof(TXPStyleButton).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStyleButton(AOwner);
        }
    }

    public partial class TXPStyleDropDownBtn
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ci : TCustomActionControl.aw
        {
            public static readonly ci hk = new ci();
            public ci() { FInstanceTypeHandle = typeof(TXPStyleDropDownBtn).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStyleDropDownBtn(AOwner);
        }
    }

    public partial class TXPStyleCustomizePopup
    {
        /// <summary>
        /// A second popup reference: like cf it derives from TPopupMenuClass, here producing
        /// TXPStyleCustomizePopup.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cj : TCustomActionPopupMenu.TPopupMenuClass
        {
            public static readonly cj hl = new cj();
            public cj() { FInstanceTypeHandle = typeof(TXPStyleCustomizePopup).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStyleCustomizePopup(AOwner);
        }
    }

    public partial class TXPStyleAddRemoveItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ck : TCustomAddRemoveItem.bp
        {
            public static readonly ck hm = new ck();
            public ck() { FInstanceTypeHandle = typeof(TXPStyleAddRemoveItem).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStyleAddRemoveItem(AOwner);
        }
    }

    public partial class TXPStyleToolScrollBtn
    {
        /// <summary>
        /// Last of the set; like the others, its factory takes only the owner and builds the
        /// control with nothing else set.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cl : TCustomToolScrollBtn.bq
        {
            public static readonly cl hn = new cl();
            public cl() { FInstanceTypeHandle = typeof(TXPStyleToolScrollBtn).TypeHandle; }
            public override object Create(Component AOwner) => new TXPStyleToolScrollBtn(AOwner);
        }
    }
}

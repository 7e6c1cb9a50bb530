using System.ComponentModel;
using Elrevia.Vcl.ActnMan;

namespace Elrevia.Vcl.ActnMenus
{
    /// <summary>
    /// The part of the popup bar that the ActnMan unit uses: the context popup an action control
    /// opens for its item's context items, and the menu colour a colour map gives it. Its body
    /// (ActnMenus.cs, on TCustomActionMenuBar) stays out until the menu bar builds; when it comes
    /// in, this part's base and Popup give way to it. Shown, it is a bar of the item's clients at
    /// the point asked (its window is Win32).
    /// </summary>
    public partial class TCustomActionPopupMenu : TCustomActionBar
    {
        public TCustomActionPopupMenu(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The control that opened the popup.</summary>
        public TCustomActionControl ParentControl { get; set; }

        /// <summary>A popup of an item's context items rather than of its sub-items.</summary>
        public bool ContextBar { get; set; }

        /// <summary>Shows the popup at X, Y; an empty one is never shown.</summary>
        public void Popup(int X, int Y)
        {
            if (HasItems || (ActionClient != null && ActionClient.ContextItems.Count > 0)) {
                SetBounds(X, Y, Width, Height);
                Visible = true;
            }
        }

        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);

        /// <summary>The class of the popups a bar opens (TCustomActionBar.GetPopupMenuClass).</summary>
        public class TPopupMenuClass : Elrevia.Delphi.ClassReference
        {
            public static readonly TPopupMenuClass Instance = new TPopupMenuClass();

            public TPopupMenuClass()
            {
                FInstanceTypeHandle = typeof(TCustomActionPopupMenu).TypeHandle;
            }

            public virtual object Create(Component AOwner) => new TCustomActionPopupMenu(AOwner);
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    public partial class TCustomActionBar
    {
        /// <summary>The popup class a bar's controls open for context items.</summary>
        protected internal virtual Elrevia.Vcl.ActnMenus.TCustomActionPopupMenu.TPopupMenuClass GetPopupMenuClass()
            => Elrevia.Vcl.ActnMenus.TCustomActionPopupMenu.TPopupMenuClass.Instance;
    }
}

using System.ComponentModel;
using Elrevia.Vcl.ActnMan;

namespace Elrevia.Vcl.ActnMenus
{
    /// <summary>
    /// What the ActnMan unit asks of the popup bar (ActnMenus.cs holds its body): a popup of an
    /// item's context items, freeing it, and the class reference of the popups a bar opens.
    /// </summary>
    public partial class TCustomActionPopupMenu
    {
        /// <summary>A popup of an item's context items rather than of its sub-items.</summary>
        public bool ContextBar { get; set; }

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

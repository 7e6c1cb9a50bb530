using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The overridable steps of a control that 018's action controls override: the action a
    /// control shows, its update before it is painted, and its messages at design time. Written
    /// from those callers.
    /// </summary>
    public partial class TControl
    {
        /// <summary>The action the control is linked to, if any.</summary>
        protected internal virtual TBasicAction GetAction()
        {
            return FActionLink == null ? null : FActionLink.Action;
        }

        /// <summary>Lets the linked action update the control.</summary>
        public virtual void InitiateAction()
        {
            if (FActionLink != null)
                FActionLink.Update();
        }

        /// <summary>A message the control handles itself in the designer; none by default.</summary>
        public virtual bool DesignWndProc(ref TMessage Message)
        {
            return false;
        }

        /// <summary>Makes the control visible; its parent shows it first (a page of a page control).</summary>
        public void Show()
        {
            if (Parent != null)
                Parent.ShowControl(this);
            Visible = true;
        }

        /// <summary>Makes the control invisible (the shadow window beside a menu).</summary>
        public void Hide()
        {
            Visible = false;
        }
    }

    public partial class TWinControl
    {
        /// <summary>Whether alignment is held off (DisableAlign without its EnableAlign yet).</summary>
        public bool AlignDisabled
        {
            get { return FAlignLevel != 0; }
        }
    }
}

namespace Elrevia.Vcl.Forms
{
    public partial class TApplication
    {
        /// <summary>Whether a hint shows the shortcut of its action too; 018's action bars set it.</summary>
        public bool HintShortCuts { get; set; } = true;
    }
}

using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Controls
{
    /// <summary>The drop-down and pop-up menus a control action hands to its controls' links.</summary>
    public partial class TControlActionLink
    {
        protected internal virtual bool IsDropdownMenuLinked() { return Action is TCustomControlAction; }
        protected internal virtual bool IsEnableDropdownLinked() { return Action is TCustomControlAction; }
        protected internal virtual bool IsPopupMenuLinked() { return Action is TCustomControlAction; }

        /// <summary>A control has no drop-down menu of its own; the links of the controls that do set it.</summary>
        protected internal virtual void SetDropdownMenu(TPopupMenu Value) { }
        protected internal virtual void SetEnableDropdown(bool Value) { }
        protected internal virtual void SetPopupMenu(TPopupMenu Value) { }
    }
}

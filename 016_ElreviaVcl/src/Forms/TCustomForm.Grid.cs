using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    public partial class TCustomForm
    {
        internal TWinControl FFocusedControl;

        /// <summary>The form designer showing the form, told when a control on it changes; none at run time.</summary>
        public IDesignerHook Designer { get; set; }

        /// <summary>
        /// Windows tells the form which control took the focus: it becomes the form's focused and
        /// active control, the one that had it is told CM_EXIT and the new one CM_ENTER.
        /// </summary>
        public virtual bool SetFocusedControl(TWinControl Control)
        {
            if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDestroying) != 0)
                return false;
            if (Control == FFocusedControl)
                return true;
            TWinControl Old = FFocusedControl;
            FFocusedControl = Control;
            if (Control != this)
                FActiveControl = Control;
            if (Old != null)
                Old.Perform(45083 /*CM_EXIT*/, 0, 0);
            if (Control != null)
                Control.Perform(45082 /*CM_ENTER*/, 0, 0);
            return true;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Elrevia.Studio.TypeMappings
{
    /// <summary>
    /// Base combobox component, supports dynamically calculating
    /// the dropdown width based on the maximum strings width
    /// </summary>
    [ToolboxItem(false)]
    public class BaseDesignerComboBox : ComboBox
	{
        private int iParentsLimit;
        private bool isDynamicResizeMode;

        /// <summary>
        /// Initializes a new instance of BaseDesignerComboBox using default values.
        /// </summary>
        public BaseDesignerComboBox()
		{
            this.isDynamicResizeMode = true;
            this.iParentsLimit = 0;
		}

        /// <summary>
        /// OnDropDown with possibility to dynamically
        /// recalc dropdown width
        /// </summary>
        /// <param name="e">Arguments of OnDropDownEventHandler</param>
        protected override void OnDropDown(EventArgs e)
        {
            // Width is recalculated on every open, because the items can change between drops.
            if (this.isDynamicResizeMode)
                this.CalcDropDownWidth();

            // The width must be set before the base call raises DropDown and the list is shown.
            base.OnDropDown(e);
        }

        /// <summary>
        /// Method to calculate dropdown width based on the
        /// maximum strings width
        /// </summary>
		protected void CalcDropDownWidth()
        {

            // The Graphics object is only used to measure item text with the control's font; the
            // result is in pixels.
            Graphics grfx = this.CreateGraphics();

            // parent bounds calculations
            Rectangle parentRectangle = this.Parent.ClientRectangle;
            
            // Space from the control's left edge to the right edge of the parent's client area, so
            // the list never grows past the parent.
            this.iParentsLimit = parentRectangle.Width - this.Left;

            int maxWidth = 0;

            // Calculate the largest width
            foreach (object item in this.Items)
            {
                // Widths are truncated to int, so a 120.7 pixel string counts as 120.
                SizeF fullLength = grfx.MeasureString(item.ToString(), this.Font);
                maxWidth = Math.Max(maxWidth, (int)(fullLength.Width));
            }

            // count for vertical scrollbar
            if (this.Items.Count > this.MaxDropDownItems)            
                maxWidth += 15;            

            // The clamp runs after the scrollbar allowance, so the 15 extra pixels can be cut off
            // when the parent is narrow.
            if (maxWidth > this.iParentsLimit)
                maxWidth = this.iParentsLimit;

            /* 
             * instead of DropDownWidth suitable is
             * to use public Control Width property
             */
            if (maxWidth > this.Width)
                this.DropDownWidth = maxWidth;
            else
                this.DropDownWidth = this.Width;
        }
	}
}

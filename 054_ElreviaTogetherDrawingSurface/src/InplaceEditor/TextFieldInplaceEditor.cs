/*
 * Wraps a single-line text box as an in-place editor: the host places it with setBounds and
 * setFont, seeds it through Value, and listens for the three events. Enter raises InplaceFinished
 * and Escape raises InplaceCanceled, each marking the key handled so the box does not also act on
 * it. Losing focus raises InplaceFocusLost. Every text change and every Value assignment
 * re-measures the text and widens or narrows the box to fit, never going below the width last
 * passed to setBounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.DrawingSurface.InplaceEditor
{
    /// <summary>
    /// Provides a text editor for use with IInplaceEditor interface.
    /// </summary>
    public class TextFieldInplaceEditor : IInplaceEditor
    {
        /// <summary>
        /// Backing delegates for the explicit event accessors below; each stays null until a
        /// handler is added, which is why the Fire methods test for null before invoking.
        /// </summary>
        private InplaceEventHandler mInplaceFinished = null;
        private InplaceEventHandler mInplaceFocusLost = null;
        private InplaceEventHandler mInplaceCanceled = null;

        private TextBoxEditor mControl = null;
        private System.Windows.Forms.ToolTip mToolTip = null;
        /// <summary>
        /// Lower width bound used by AdjustWidth, set by setBounds to at least 30; it is 0 until
        /// setBounds runs, so before that the box follows the measured text width alone.
        /// </summary>
        private int mMinWidth = 0;
        /// <summary>
        /// Created once from the text box in the constructor and reused by every AdjustWidth
        /// measurement.
        /// </summary>
        private Graphics mGraphics = null;

        public TextFieldInplaceEditor()
        {
            mControl = new TextBoxEditor();
            mToolTip = new System.Windows.Forms.ToolTip();
            mGraphics = mControl.CreateGraphics();

            mControl.BorderStyle = BorderStyle.FixedSingle;
            mControl.AutoSize = true;

            mControl.KeyPress += new KeyPressEventHandler(this.txtEditor_KeyPress);
            mControl.TextChanged += new EventHandler(this.txtEditor_TextChanged);
            mControl.LostFocus += new EventHandler(this.txtEditor_LostFocus);
        }
        
        #region IInplaceEditor Members

        public string Type
        {
            get { return "TextField"; }
        }

        public event Elrevia.Together.DrawingSurface.InplaceEditor.InplaceEventHandler InplaceFinished
        {
            add
            {
                mInplaceFinished += value;
            }
            remove
            {
                mInplaceFinished -= value;
            }
        }

        public event Elrevia.Together.DrawingSurface.InplaceEditor.InplaceEventHandler InplaceFocusLost
        {
            add
            {
                mInplaceFocusLost += value;
            }
            remove
            {
                mInplaceFocusLost -= value;
            }
        }

        public event Elrevia.Together.DrawingSurface.InplaceEditor.InplaceEventHandler InplaceCanceled
        {
            add
            {
                mInplaceCanceled += value;
            }
            remove
            {
                mInplaceCanceled -= value;
            }
        }

        public string Value
        {
            get
            {
                return mControl.Text;
            }
            set
            {
                mControl.Text = value;
                // Selecting all of the seeded text means the first keystroke replaces it rather
                // than appending.
                mControl.SelectAll();
                AdjustWidth();
            }
        }

        public string ToolTip
        {
            get
            {
                return mToolTip.GetToolTip(mControl);
            }
            set
            {
                mToolTip.SetToolTip(mControl, value);
            }
        }

        public System.Windows.Forms.Control getControl()
        {
            return mControl;
        }
        
        public void setBounds(Rectangle bounds)
        {
            // Widths under 30 are raised to 30; for example, bounds 12 pixels wide yield a
            // 30-pixel box, while the height is taken as given.
            mMinWidth = bounds.Width > 30 ? bounds.Width : 30;
            mControl.Bounds = new Rectangle(bounds.Location, new Size(mMinWidth, bounds.Height));
        }
        
        public void setFont(Font font)
        {
            mControl.Font = font;
        }

        public bool OnTranslateAccelerator(Keys key)
        {
            return mControl.OnTranslateAccelerator(key);
        }

        #endregion

        private void txtEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Character 13 is Enter, which commits the edit.
                case (char)13:
                    FireInplaceFinished();
                    // handled 
                    e.Handled = true;
                    break;
                // Character 27 is Escape, which abandons the edit.
                case (char)27:
                    FireInplaceCanceled();                    
                    // handled 
                    e.Handled = true;
                    break;
            }
        }

        private void txtEditor_TextChanged(Object sender, System.EventArgs e)
        {
            AdjustWidth();
        }

        private void txtEditor_LostFocus(Object sender, System.EventArgs e)
        {
            FireInplaceFocusLost();
        }

        private void AdjustWidth()
        {
            // MeasureTrailingSpaces makes trailing spaces count, so typing a space at the end also
            // widens the box.
            StringFormat stringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);

            // Measured with a 10000-pixel layout width and padded by 10; text measuring 57.3 gives
            // 67.3, which Math.Ceiling turns into 68 unless mMinWidth is larger.
            float width = mGraphics.MeasureString(mControl.Text, mControl.Font, 10000, stringFormat).Width + 10;

            if (width < mMinWidth)
            {
                width = mMinWidth;
            }

            mControl.Width = (int) Math.Ceiling(width);
        }

        #region Events Firing

        private void FireInplaceFinished()
        {
            if (mInplaceFinished != null)
            {
                mInplaceFinished(this);
            }
        }

        private void FireInplaceFocusLost()
        {
            if (mInplaceFocusLost != null)
            {
                mInplaceFocusLost(this);
            }
        }

        private void FireInplaceCanceled()
        {
            if (mInplaceCanceled != null)
            {
                mInplaceCanceled(this);
            }
        }

        #endregion

        /// <summary>
        /// The text box itself serves as the edit-menu action target.
        /// </summary>
        public IEditMenuAction EditMenuAction
        {
            get { return mControl; }
        }

    }
}

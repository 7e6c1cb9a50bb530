/*
 * A form that can host a designer view filling its client area. When asked to close, it hides
 * instead, so the same window can be shown again. When it is built without a designer,
 * DesignerHost and DesignerView return null.
 */
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Elrevia.ITE 
{
    public class ITEWinFormDesignerWindow : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
	    /// <summary>
	    /// Null when the window was built without a designer.
	    /// </summary>
	    private ITEWinFormDesignerView theDesignerView;
	    private bool hasDesigner;

        public ITEWinFormDesignerWindow(bool hasDesigner)
        {
	        //
	        // Required for Windows Form Designer support
	        //
	        InitializeComponent();

	        // Without a designer the form stays empty and hasDesigner keeps its default of false.
	        if (hasDesigner)
	        {
		        this.hasDesigner = true;
                theDesignerView = new ITEWinFormDesignerView();
                theDesignerView.Dock = DockStyle.Fill;
                this.Controls.Add(theDesignerView);
	        }
        }

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
	        if( disposing )
	        {
		        if(components != null)
		        {
			        components.Dispose();
		        }
	        }
	        base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ITEWinFormDesignerWindow));
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ITEWinFormDesignerWindow";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
        }

        #endregion

        protected override void WndProc(ref Message m) 
	    {
            // WM_CLOSE is consumed and never passed to the base, so closing from the title bar or
            // the system menu only hides the form; only Dispose ends it.
            const int WM_CLOSE = 0x0010;

            if (m.Msg == WM_CLOSE)
            {
                // Hide instead!
                Hide();
            }
            else
            {
                base.WndProc(ref m);
            }
	    }

	    public bool HasDesigner
	    {
		    get
		    {
			    return hasDesigner;
		    }
	    }

        /// <summary>
        /// Reading this makes the view create its host if it has none yet.
        /// </summary>
        public IDesignerHost DesignerHost
        {
            get
            {
                if (theDesignerView != null)
                    return theDesignerView.DesignerHost;
                return null;
            }
        }

        public ITEWinFormDesignerView DesignerView
        {
            get
            {
                return theDesignerView;
            }
        }
    }
}

/*
 * A progress window with a bar, a caption and a Cancel button. The locale is initialised before
 * InitializeComponent so that localized resources load. The int constructor sets the bar's range
 * up to total with step 1, and callers report each step through Progress, which sets the bar value
 * and caption directly. Cancel, or Escape through CancelButton, closes the form.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.InternalAPI.UI.Progress
{
   /// <summary>
   /// Summary description for ProgressDialog.
   /// </summary>
   public class ProgressDialog : Form
   {
      private System.Windows.Forms.ProgressBar myProgressBar;
      private System.Windows.Forms.Button myCancelButton;
      private System.Windows.Forms.Label myLabel;
    
      private System.ComponentModel.IContainer components = null;
      
      public ProgressDialog()
      {
        IdeService.Instance.InitLocale();
        InitializeComponent();
      }

      public ProgressDialog(int total) : this() 
      {
         myProgressBar.Maximum = total;
         myProgressBar.Step = 1;
      }

      public void Progress(int step, String label) 
      {
         // The value must lie within the bar's Minimum and Maximum, otherwise ProgressBar throws
         // ArgumentOutOfRangeException.
         myProgressBar.Value = step;
         myLabel.Text = label;
      }

     protected override void Dispose( bool disposing) 
     {
       if( disposing) 
       {
         if (components != null) 
         {
           components.Dispose();
         }
       }
       
       base.Dispose( disposing);
     }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressDialog));
         this.myProgressBar = new System.Windows.Forms.ProgressBar();
         this.myCancelButton = new System.Windows.Forms.Button();
         this.myLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // myProgressBar
         // 
         this.myProgressBar.AccessibleDescription = resources.GetString("myProgressBar.AccessibleDescription");
         this.myProgressBar.AccessibleName = resources.GetString("myProgressBar.AccessibleName");
         this.myProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myProgressBar.Anchor")));
         this.myProgressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myProgressBar.BackgroundImage")));
         this.myProgressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myProgressBar.Dock")));
         this.myProgressBar.Enabled = ((bool)(resources.GetObject("myProgressBar.Enabled")));
         this.myProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("myProgressBar.Font")));
         this.myProgressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myProgressBar.ImeMode")));
         this.myProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("myProgressBar.Location")));
         this.myProgressBar.Name = "myProgressBar";
         this.myProgressBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myProgressBar.RightToLeft")));
         this.myProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("myProgressBar.Size")));
         this.myProgressBar.TabIndex = ((int)(resources.GetObject("myProgressBar.TabIndex")));
         this.myProgressBar.Text = resources.GetString("myProgressBar.Text");
         this.myProgressBar.Visible = ((bool)(resources.GetObject("myProgressBar.Visible")));
         // 
         // myCancelButton
         // 
         this.myCancelButton.AccessibleDescription = resources.GetString("myCancelButton.AccessibleDescription");
         this.myCancelButton.AccessibleName = resources.GetString("myCancelButton.AccessibleName");
         this.myCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myCancelButton.Anchor")));
         this.myCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myCancelButton.BackgroundImage")));
         this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.myCancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myCancelButton.Dock")));
         this.myCancelButton.Enabled = ((bool)(resources.GetObject("myCancelButton.Enabled")));
         this.myCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myCancelButton.FlatStyle")));
         this.myCancelButton.Font = ((System.Drawing.Font)(resources.GetObject("myCancelButton.Font")));
         this.myCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("myCancelButton.Image")));
         this.myCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myCancelButton.ImageAlign")));
         this.myCancelButton.ImageIndex = ((int)(resources.GetObject("myCancelButton.ImageIndex")));
         this.myCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myCancelButton.ImeMode")));
         this.myCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("myCancelButton.Location")));
         this.myCancelButton.Name = "myCancelButton";
         this.myCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myCancelButton.RightToLeft")));
         this.myCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("myCancelButton.Size")));
         this.myCancelButton.TabIndex = ((int)(resources.GetObject("myCancelButton.TabIndex")));
         this.myCancelButton.Text = resources.GetString("myCancelButton.Text");
         this.myCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myCancelButton.TextAlign")));
         this.myCancelButton.Visible = ((bool)(resources.GetObject("myCancelButton.Visible")));
         this.myCancelButton.Click += new System.EventHandler(this.onCancelButtonClick);
         // 
         // myLabel
         // 
         this.myLabel.AccessibleDescription = resources.GetString("myLabel.AccessibleDescription");
         this.myLabel.AccessibleName = resources.GetString("myLabel.AccessibleName");
         this.myLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myLabel.Anchor")));
         this.myLabel.AutoSize = ((bool)(resources.GetObject("myLabel.AutoSize")));
         this.myLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myLabel.Dock")));
         this.myLabel.Enabled = ((bool)(resources.GetObject("myLabel.Enabled")));
         this.myLabel.Font = ((System.Drawing.Font)(resources.GetObject("myLabel.Font")));
         this.myLabel.Image = ((System.Drawing.Image)(resources.GetObject("myLabel.Image")));
         this.myLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myLabel.ImageAlign")));
         this.myLabel.ImageIndex = ((int)(resources.GetObject("myLabel.ImageIndex")));
         this.myLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myLabel.ImeMode")));
         this.myLabel.Location = ((System.Drawing.Point)(resources.GetObject("myLabel.Location")));
         this.myLabel.Name = "myLabel";
         this.myLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myLabel.RightToLeft")));
         this.myLabel.Size = ((System.Drawing.Size)(resources.GetObject("myLabel.Size")));
         this.myLabel.TabIndex = ((int)(resources.GetObject("myLabel.TabIndex")));
         this.myLabel.Text = resources.GetString("myLabel.Text");
         this.myLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myLabel.TextAlign")));
         this.myLabel.Visible = ((bool)(resources.GetObject("myLabel.Visible")));
         // 
         // ProgressDialog
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.CancelButton = this.myCancelButton;
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.myLabel);
         this.Controls.Add(this.myCancelButton);
         this.Controls.Add(this.myProgressBar);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "ProgressDialog";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.ResumeLayout(false);

        }

      #endregion
      private void onCancelButtonClick(object sender, EventArgs e) 
      {
         // The button also carries DialogResult.Cancel, so a ShowDialog caller sees Cancel.
         Close();
      }
   }
}

/*
 * Hosts the log viewer as the first tab, titled "Log", in a window titled "Debug view", and lets
 * callers add or remove more tab pages beside it. The constructor hands its Log to the embedded
 * viewer, which shows that log's traces from then on.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI {
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  internal class DebugViewForm : System.Windows.Forms.Form {
    
    // Used to add another TabPage to the TabControl which contains 
    // LogViewUserControl
    public void AddPage(TabPage Page) {

      m_TabControl.TabPages.Add (Page);
    }

    public void RemovePage (TabPage Page) {

      m_TabControl.TabPages.Remove (Page);
    }

    public DebugViewForm (Log Log) {

      // Must run before the Log assignment below, because it creates the viewer control that
      // receives the Log.
      InitializeComponent();

      // Set log
      m_LogViewUserControl.Log = Log;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose (bool disposing) {

      if (disposing && components != null) {

        components.Dispose();
      }

      base.Dispose (disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {

      m_LogViewUserControl = new LogViewUserControl();
      m_TabControl = new TabControl();
      m_LogTabPage = new TabPage();
      m_TabControl.SuspendLayout();
      m_LogTabPage.SuspendLayout();
      SuspendLayout();

      // 
      // m_LogViewUserControl
      // 
      m_LogViewUserControl.Dock = DockStyle.Fill;
      m_LogViewUserControl.Location = new System.Drawing.Point (3, 3);
      m_LogViewUserControl.Name = "m_LogViewUserControl";
      m_LogViewUserControl.Size = new System.Drawing.Size (644, 414);
      m_LogViewUserControl.TabIndex = 0;
      // 
      // m_TabControl
      // 
      m_TabControl.Controls.Add (m_LogTabPage);
      m_TabControl.Dock = DockStyle.Fill;
      m_TabControl.Location = new System.Drawing.Point (0, 0);
      m_TabControl.Name = "m_TabControl";
      m_TabControl.SelectedIndex = 0;
      m_TabControl.Size = new System.Drawing.Size (658, 446);
      m_TabControl.TabIndex = 0;
      // 
      // m_LogTabPage
      // 
      m_LogTabPage.Controls.Add (m_LogViewUserControl);
      m_LogTabPage.Location = new System.Drawing.Point (4, 22);
      m_LogTabPage.Name = "m_LogTabPage";
      m_LogTabPage.Padding = new System.Windows.Forms.Padding (3);
      m_LogTabPage.Size = new System.Drawing.Size (650, 420);
      m_LogTabPage.TabIndex = 0;
      m_LogTabPage.Text = "Log";
      // 
      // DebugViewForm
      // 
      AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size (658, 446);
      Controls.Add (m_TabControl);
      Name = "DebugViewForm";
      Text = "Debug view";
      m_TabControl.ResumeLayout (false);
      m_LogTabPage.ResumeLayout (false);
      ResumeLayout (false);
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl m_TabControl;
    private System.Windows.Forms.TabPage m_LogTabPage;
    private LogViewUserControl m_LogViewUserControl;
  }
}

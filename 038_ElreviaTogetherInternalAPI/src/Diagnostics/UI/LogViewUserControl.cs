/*
 * Shows five views of the same trace log in tabs named All, Category, Sub system, Sender and
 * Filtered. Below the tabs are a Clear log button and a box for the log's importance level.
 * Setting the Log property subscribes to the log's OnTrace event, and each trace raised after that
 * is sent to all five views, so each view keeps its own copy of the records. The Clear button
 * clears the five views but not the Log itself. The level box writes a checked, non-negative
 * integer back to Log.ImportanceLevel when Enter is released or when focus leaves the box.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  // This UI shows trace log in different ways: all traces, 
  // Category-Categorized, Subsystem-Categorized, Sender-Categorized and Filtered
  internal class LogViewUserControl : System.Windows.Forms.UserControl {

    /// <summary>
    /// Null until the Log property is set. SetLogImportanceLevel does nothing while this field is
    /// null.
    /// </summary>
    Log m_Log;

    public LogViewUserControl () {

      InitializeComponent();
    }

    public Log Log {

      set {

        m_Log = value;

        // Only traces raised after this subscription reach the views. Earlier traces are not shown
        // again.
        m_Log.OnTrace += new OnTraceHandler (m_Log_OnTrace);
        // Shows the current level so the box starts in step with the log.
        m_textBoxLevel.Text = m_Log.ImportanceLevel.ToString();
      }
    }

    void m_Log_OnTrace (Log.TraceRecord Trace) {

      // Sends the trace to all five views in tab order. Each view decides for itself whether and
      // how to show it.
      m_LogUserControl.AddTrace (Trace);
      m_CategoryLogViewUserControl.AddTrace (Trace);
      m_SubSystemLogViewUserControl.AddTrace (Trace);
      m_SenderLogViewUserControl.AddTrace (Trace);
      m_FilteredLogViewUserControl.AddTrace (Trace);
    }

    private void m_ButtonClear_Click(object sender, System.EventArgs e) {
      
      // Clears only the records the views hold. The Log object itself is not changed.
      m_LogUserControl.Clear();
      m_CategoryLogViewUserControl.Clear();
      m_SubSystemLogViewUserControl.Clear();
      m_SenderLogViewUserControl.Clear();
      m_FilteredLogViewUserControl.Clear();
    }

    private void m_textBoxLevel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
      
      // Enter commits the level at once. Otherwise the level is committed when focus leaves the
      // box.
      if (e.KeyCode == Keys.Enter) {

        SetLogImportanceLevel();
      }
    }

    private void m_textBoxLevel_Leave(object sender, System.EventArgs e) {
      
      SetLogImportanceLevel();
    }

    void SetLogImportanceLevel() {
      
      if (m_Log == null) {

        return;
      }

      // Starts from the current level, so any rejected input falls back to it.
      int Level = m_Log.ImportanceLevel;
      
      try {
        
        // Non-numeric, empty or out-of-range text makes int.Parse throw, and the catch below
        // handles that.
        Level = int.Parse (m_textBoxLevel.Text);
      }
      catch (Exception) {

        MessageBox.Show ("Non-negative integer must be entered", "Error",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);

        Level = m_Log.ImportanceLevel;
      }

      // Parsing accepts negative numbers, so they need a separate check. With a current level of
      // 2, entering "-3" shows the error and keeps 2.
      if (Level < 0) {
        
        
        MessageBox.Show ("Non-negative integer must be entered", "Error",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);

        Level = m_Log.ImportanceLevel;
      }

      // Rewrites the box with the value actually in effect. For example, " 5 " becomes "5", and
      // rejected text is replaced by the current level.
      m_textBoxLevel.Text = Level.ToString();

      // Assigns only when the value really changes, so leaving the box without editing does not
      // touch the Log.
      if (Level != m_Log.ImportanceLevel) {

        m_Log.ImportanceLevel = Level;
      }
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
    private void InitializeComponent () {
      // Creates each tab page together with the view it hosts.
      m_TabControl = new TabControl();
      m_AllTabPage = new TabPage();
      m_LogUserControl = new LogUserControl();
      m_CategoryTabPage = new TabPage();
      m_CategoryLogViewUserControl = new CategoryCategorizedLogViewUserControl();
      m_SubSystemTabPage = new TabPage();
      m_SubSystemLogViewUserControl = new SubSystemCategorizedLogViewUserControl();
      m_SenderTabPage = new TabPage();
      m_SenderLogViewUserControl = new SenderCategorizedLogViewUserControl();
      m_FilteredTabPage = new TabPage();
      m_FilteredLogViewUserControl = new FilteredLogViewUserControl();
      m_ButtonClear = new Button();
      m_textBoxLevel = new TextBox();
      m_LogLevelLabel = new Label();
      // Layout stays suspended while properties are set and is resumed at the end of this method.
      m_TabControl.SuspendLayout();
      m_AllTabPage.SuspendLayout();
      m_CategoryTabPage.SuspendLayout();
      m_SubSystemTabPage.SuspendLayout();
      m_SenderTabPage.SuspendLayout();
      m_FilteredTabPage.SuspendLayout();
      SuspendLayout();
      // 
      // m_TabControl
      // 
      m_TabControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right);
      // Tabs appear in the order they are added here: All, Category, Sub system, Sender, Filtered.
      // The TabIndex values of the pages do not change that order.
      m_TabControl.Controls.Add (m_AllTabPage);
      m_TabControl.Controls.Add (m_CategoryTabPage);
      m_TabControl.Controls.Add (m_SubSystemTabPage);
      m_TabControl.Controls.Add (m_SenderTabPage);
      m_TabControl.Controls.Add (m_FilteredTabPage);
      // The tab control is anchored on all four sides, so it grows with this control and leaves
      // the bottom strip for the level box and the Clear button.
      m_TabControl.Location = new System.Drawing.Point (0, 0);
      m_TabControl.Name = "m_TabControl";
      m_TabControl.SelectedIndex = 0;
      m_TabControl.Size = new System.Drawing.Size (614, 406);
      m_TabControl.TabIndex = 0;
      // 
      // m_AllTabPage
      // 
      m_AllTabPage.Controls.Add (m_LogUserControl);
      m_AllTabPage.Location = new System.Drawing.Point (4, 22);
      m_AllTabPage.Name = "m_AllTabPage";
      m_AllTabPage.Padding = new System.Windows.Forms.Padding (3);
      m_AllTabPage.Size = new System.Drawing.Size (606, 380);
      m_AllTabPage.TabIndex = 0;
      m_AllTabPage.Text = "All";
      // 
      // m_LogUserControl
      // 
      m_LogUserControl.Dock = DockStyle.Fill;
      m_LogUserControl.Location = new System.Drawing.Point (3, 3);
      m_LogUserControl.Name = "m_AllLogUserControl";
      m_LogUserControl.Size = new System.Drawing.Size (600, 374);
      m_LogUserControl.TabIndex = 0;
      // 
      // m_CategoryTabPage
      // 
      m_CategoryTabPage.Controls.Add (m_CategoryLogViewUserControl);
      m_CategoryTabPage.Location = new System.Drawing.Point (4, 22);
      m_CategoryTabPage.Name = "m_CategoryTabPage";
      m_CategoryTabPage.Padding = new System.Windows.Forms.Padding (3);
      m_CategoryTabPage.Size = new System.Drawing.Size (606, 380);
      m_CategoryTabPage.TabIndex = 1;
      m_CategoryTabPage.Text = "Category";
      // 
      // m_CategoryLogViewUserControl
      // 
      m_CategoryLogViewUserControl.Dock = DockStyle.Fill;
      m_CategoryLogViewUserControl.Location = new System.Drawing.Point (3, 3);
      m_CategoryLogViewUserControl.Name = "m_CategoryLogViewUserControl";
      m_CategoryLogViewUserControl.Size = new System.Drawing.Size (600, 374);
      m_CategoryLogViewUserControl.TabIndex = 0;
      // 
      // m_SubSystemTabPage
      // 
      m_SubSystemTabPage.Controls.Add (m_SubSystemLogViewUserControl);
      m_SubSystemTabPage.Location = new System.Drawing.Point (4, 22);
      m_SubSystemTabPage.Name = "m_SubSystemTabPage";
      m_SubSystemTabPage.Size = new System.Drawing.Size (606, 380);
      m_SubSystemTabPage.TabIndex = 3;
      m_SubSystemTabPage.Text = "Sub system";
      // 
      // m_SubSystemLogViewUserControl
      // 
      m_SubSystemLogViewUserControl.Dock = DockStyle.Fill;
      m_SubSystemLogViewUserControl.Location = new System.Drawing.Point (0, 0);
      m_SubSystemLogViewUserControl.Name = "m_SubSystemLogViewUserControl";
      m_SubSystemLogViewUserControl.Size = new System.Drawing.Size (606, 380);
      m_SubSystemLogViewUserControl.TabIndex = 0;
      // 
      // m_SenderTabPage
      // 
      m_SenderTabPage.Controls.Add (m_SenderLogViewUserControl);
      m_SenderTabPage.Location = new System.Drawing.Point (4, 22);
      m_SenderTabPage.Name = "m_SenderTabPage";
      m_SenderTabPage.Size = new System.Drawing.Size (606, 380);
      m_SenderTabPage.TabIndex = 2;
      m_SenderTabPage.Text = "Sender";
      // 
      // m_SenderLogViewUserControl
      // 
      m_SenderLogViewUserControl.Dock = DockStyle.Fill;
      m_SenderLogViewUserControl.Location = new System.Drawing.Point (0, 0);
      m_SenderLogViewUserControl.Name = "m_SenderLogViewUserControl";
      m_SenderLogViewUserControl.Size = new System.Drawing.Size (606, 380);
      m_SenderLogViewUserControl.TabIndex = 0;
      // 
      // m_FilteredTabPage
      // 
      m_FilteredTabPage.Controls.Add (m_FilteredLogViewUserControl);
      m_FilteredTabPage.Location = new System.Drawing.Point (4, 22);
      m_FilteredTabPage.Name = "m_FilteredTabPage";
      m_FilteredTabPage.Padding = new System.Windows.Forms.Padding (3);
      m_FilteredTabPage.Size = new System.Drawing.Size (606, 380);
      m_FilteredTabPage.TabIndex = 4;
      m_FilteredTabPage.Text = "Filtered";
      // 
      // m_FilteredLogViewUserControl
      // 
      m_FilteredLogViewUserControl.Dock = DockStyle.Fill;
      m_FilteredLogViewUserControl.Location = new System.Drawing.Point (3, 3);
      m_FilteredLogViewUserControl.Name = "m_FilteredLogViewUserControl";
      m_FilteredLogViewUserControl.Size = new System.Drawing.Size (600, 374);
      m_FilteredLogViewUserControl.TabIndex = 0;
      // 
      // m_ButtonClear
      // 
      m_ButtonClear.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      // Anchored to the bottom and right, so the button stays in the strip under the tabs when the
      // control is resized.
      m_ButtonClear.Location = new System.Drawing.Point (539, 408);
      m_ButtonClear.Name = "m_ButtonClear";
      m_ButtonClear.Size = new System.Drawing.Size (75, 23);
      m_ButtonClear.TabIndex = 1;
      m_ButtonClear.Text = "Clear log";
      m_ButtonClear.Click += new System.EventHandler (m_ButtonClear_Click);
      // 
      // m_textBoxLevel
      // 
      m_textBoxLevel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      m_textBoxLevel.Location = new System.Drawing.Point (109, 412);
      m_textBoxLevel.Name = "m_textBoxLevel";
      m_textBoxLevel.Size = new System.Drawing.Size (38, 20);
      m_textBoxLevel.TabIndex = 2;
      // Both events lead to SetLogImportanceLevel, which is the same pair of triggers the filter
      // boxes use.
      m_textBoxLevel.Leave += new System.EventHandler (m_textBoxLevel_Leave);
      m_textBoxLevel.KeyUp += new System.Windows.Forms.KeyEventHandler (m_textBoxLevel_KeyUp);
      // 
      // m_LogLevelLabel
      // 
      m_LogLevelLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      m_LogLevelLabel.AutoSize = true;
      m_LogLevelLabel.Location = new System.Drawing.Point (-1, 415);
      m_LogLevelLabel.Name = "label1";
      m_LogLevelLabel.Size = new System.Drawing.Size (104, 13);
      m_LogLevelLabel.TabIndex = 3;
      m_LogLevelLabel.Text = "Log importance level:";
      // 
      // LogViewUserControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add (m_LogLevelLabel);
      Controls.Add (m_textBoxLevel);
      Controls.Add (m_ButtonClear);
      Controls.Add (m_TabControl);
      Name = "LogViewUserControl";
      Size = new System.Drawing.Size (614, 432);
      m_TabControl.ResumeLayout (false);
      m_AllTabPage.ResumeLayout (false);
      m_CategoryTabPage.ResumeLayout (false);
      m_SubSystemTabPage.ResumeLayout (false);
      m_SenderTabPage.ResumeLayout (false);
      m_FilteredTabPage.ResumeLayout (false);
      ResumeLayout (false);
      // Forces one layout pass now that all child controls are in place.
      PerformLayout();
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl m_TabControl;
    private System.Windows.Forms.TabPage m_AllTabPage;
    private System.Windows.Forms.TabPage m_CategoryTabPage;
    private System.Windows.Forms.TabPage m_SubSystemTabPage;
    private System.Windows.Forms.TabPage m_SenderTabPage;
    private System.Windows.Forms.TabPage m_FilteredTabPage;
    private System.Windows.Forms.Button m_ButtonClear;
    private System.Windows.Forms.TextBox m_textBoxLevel;
    private System.Windows.Forms.Label m_LogLevelLabel;
    private LogUserControl m_LogUserControl;
    private CategoryCategorizedLogViewUserControl m_CategoryLogViewUserControl;
    private SubSystemCategorizedLogViewUserControl m_SubSystemLogViewUserControl;
    private SenderCategorizedLogViewUserControl m_SenderLogViewUserControl;
    private FilteredLogViewUserControl m_FilteredLogViewUserControl;
  }
}

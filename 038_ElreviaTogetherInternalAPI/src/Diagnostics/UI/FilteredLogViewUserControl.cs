/*
 * Shows only the log traces whose Category, SubSystem and Sender each match a regular expression
 * the user types, with an option for case-sensitive matching. Every trace passed to AddTrace is
 * kept in an internal list whether it matches or not, and matching traces are also appended
 * straight to the embedded LogUserControl. When a filter, the case option or the kept list
 * changes, UpdateListView filters the whole kept list again and replaces the displayed items. Each
 * filter box commits its text when Enter is released or when focus leaves it, and rejects patterns
 * that fail to parse.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Text.RegularExpressions;
  using System.Collections.Generic;

  public class FilteredLogViewUserControl : System.Windows.Forms.UserControl {

    /// <summary>
    /// These hold the committed patterns. An empty pattern matches any string, so an empty field
    /// does not restrict the view.
    /// </summary>
    string m_CategoryFilter = string.Empty;
    string m_SubSystemFilter = string.Empty;
    string m_SenderFilter = string.Empty;

    /// <summary>
    /// Holds every trace received since the last Clear, in arrival order, including traces hidden
    /// by the filters. It is the source for every rebuild of the view.
    /// </summary>
    LinkedList<Log.TraceRecord> m_TraceList = new LinkedList<Log.TraceRecord>();

    public FilteredLogViewUserControl () {

      InitializeComponent();
    }

    // Clear Log Trace and update ListView
    public new void Clear() {

      m_TraceList.Clear();
      UpdateListView();
    }

    /// <summary>
    /// The trace is stored whether or not it matches, so a later change of filter can reveal it. It
    /// is displayed now only if it passes the current filters.
    /// </summary>
    public void AddTrace (Log.TraceRecord Trace) {

      m_TraceList.AddLast (Trace);

      if (IsMatch (Trace)) {

        m_LogUserControl.AddTrace (Trace);
      }
    }

    //Returns true if Trace matches filters
    bool IsMatch (Log.TraceRecord Trace) {

      // The checkbox is read on every call, so a change takes effect at the next match.
      RegexOptions Options;
      if (m_checkBoxCaseSensitive.Checked == true) {

        Options = RegexOptions.None;
      }
      else {

        Options = RegexOptions.IgnoreCase;
      }

      // Fields are checked in order and checking stops at the first field that fails.
      // Regex.IsMatch looks for the pattern anywhere in the field, so with case ignored "net"
      // matches the category "Network" unless the pattern is anchored with ^ and $.
      if (Regex.IsMatch (Trace.Category, m_CategoryFilter, Options) == false) {

        return false;
      }

      if (Regex.IsMatch (Trace.SubSystem, m_SubSystemFilter, Options) == false) {

        return false;
      }

      if (Regex.IsMatch (Trace.Sender, m_SenderFilter, Options) == false) {

        return false;
      }

      return true;
    }

    // Update Listview and Text fields when changing filter
    void UpdateListView() {

      // Saves the cursor of the top-level window so it can be put back after the wait cursor is
      // shown during the rebuild.
      Cursor c = this.TopLevelControl.Cursor;
      TopLevelControl.Cursor = Cursors.WaitCursor;

      LinkedList<Log.TraceRecord> TraceList = new LinkedList<Log.TraceRecord>();

      foreach (Log.TraceRecord Trace in m_TraceList) {

        if (IsMatch (Trace)) {

          TraceList.AddLast (Trace);
        }
      }

      // Replaces all displayed items in one call, which also clears the detail text in
      // LogUserControl.
      m_LogUserControl.SetTraceList (TraceList);

      TopLevelControl.Cursor = c;
    }

    /// <summary>
    /// Resets both the text boxes and the committed patterns, then shows every kept trace again.
    /// </summary>
    private void m_ButtonClearFilters_Click (object sender, System.EventArgs e) {

      // Clear filters
      m_textBoxCategory.Text = string.Empty;
      m_CategoryFilter = string.Empty;

      m_textBoxSubSystem.Text = string.Empty;
      m_SubSystemFilter = string.Empty;

      m_textBoxSender.Text = string.Empty;
      m_SenderFilter = string.Empty;

      UpdateListView();
    }

    // Category filter
    private void m_textBoxCategory_Leave(object sender, System.EventArgs e) {
      
      // Commits only when the text differs from the committed pattern. Leaving the box after Enter
      // has already committed it therefore does not rebuild the list a second time.
      if (m_textBoxCategory.Text != m_CategoryFilter) {

        m_CategoryFilter = m_textBoxCategory.Text;

        try {

          // The Regex is built only to check the pattern. A malformed pattern such as "(abc" makes
          // the constructor throw ArgumentException.
          new Regex (m_CategoryFilter);
        }
        catch (ArgumentException) {

          MessageBox.Show ("Incorrect mask entered", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);

          // Falls back to the empty pattern, which matches everything, so the category filter is
          // dropped instead of being left invalid.
          m_CategoryFilter = string.Empty;
          m_textBoxCategory.Text = string.Empty;
        }

        UpdateListView();
      }
    }

    private void m_textBoxCategory_KeyUp (object sender, System.Windows.Forms.KeyEventArgs e) {
      
      // Same commit and check as the Leave handler, run when Enter is released.
      if (e.KeyCode == Keys.Enter && m_textBoxCategory.Text != m_CategoryFilter) {

        m_CategoryFilter = m_textBoxCategory.Text;

        try {

          new Regex (m_CategoryFilter);
        }
        catch (ArgumentException) {

          MessageBox.Show ("Incorrect mask entered", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);

          m_CategoryFilter = string.Empty;
          m_textBoxCategory.Text = string.Empty;
        }

        UpdateListView();
      }
    }

    // Sub system filter
    private void m_textBoxSubSystem_KeyUp (object sender, System.Windows.Forms.KeyEventArgs e) {
      
      // Same commit logic as the Category handlers, applied to the SubSystem filter.
      if (e.KeyCode == Keys.Enter && m_textBoxSubSystem.Text != m_SubSystemFilter) {

        m_SubSystemFilter = m_textBoxSubSystem.Text;
        
        try {

          new Regex (m_SubSystemFilter);
        }
        catch (ArgumentException) {

          MessageBox.Show ("Incorrect mask entered", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);

          m_SubSystemFilter = string.Empty;
          m_textBoxSubSystem.Text = string.Empty;
        }

        UpdateListView();
      }
    }

    private void m_textBoxSubSystem_Leave(object sender, System.EventArgs e) {
      
      if (m_textBoxSubSystem.Text != m_SubSystemFilter) {

        m_SubSystemFilter = m_textBoxSubSystem.Text;
        
        try {

          new Regex (m_SubSystemFilter);
        }
        catch (ArgumentException) {

          MessageBox.Show ("Incorrect mask entered", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);

          m_SubSystemFilter = string.Empty;
          m_textBoxSubSystem.Text = string.Empty;
        }

        UpdateListView();
      }
    }

    // Sender filter
    private void m_textBoxSender_KeyUp (object sender, System.Windows.Forms.KeyEventArgs e) {
      
      // Same commit logic as the Category handlers, applied to the Sender filter.
      if (e.KeyCode == Keys.Enter && m_textBoxSender.Text != m_SenderFilter) {

        m_SenderFilter = m_textBoxSender.Text;

        try {

          new Regex (m_SenderFilter);
        }
        catch (ArgumentException) {

          MessageBox.Show ("Incorrect mask entered", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);

          m_SenderFilter = string.Empty;
          m_textBoxSender.Text = string.Empty;
        }

        UpdateListView();
      }
    }

    private void m_textBoxSender_Leave(object sender, System.EventArgs e) {
      
      if (m_textBoxSender.Text != m_SenderFilter) {

        m_SenderFilter = m_textBoxSender.Text;

        try {

          new Regex (m_SenderFilter);
        }
        catch (ArgumentException) {

          MessageBox.Show ("Incorrect mask entered", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);

          m_SenderFilter = string.Empty;
          m_textBoxSender.Text = string.Empty;
        }

        UpdateListView();
      }
    }

    private void m_checkBoxCaseSensitive_CheckedChanged(object sender, System.EventArgs e) {
      
      // Filters all kept traces again, because IsMatch reads the new state of the checkbox.
      UpdateListView();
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

      m_textBoxCategory = new TextBox();
      m_GroupBox = new GroupBox();
      m_checkBoxCaseSensitive = new CheckBox();
      m_ButtonClearFilters = new Button();
      m_textBoxSender = new TextBox();
      m_textBoxSubSystem = new TextBox();
      m_SenderLabel = new Label();
      m_SubSystemLabel = new Label();
      m_CategoryLabel = new Label();
      m_LogUserControl = new LogUserControl();
      m_GroupBox.SuspendLayout();
      SuspendLayout();

      // m_textBoxCategory
      m_textBoxCategory.Location = new System.Drawing.Point (69, 19);
      m_textBoxCategory.Name = "m_textBoxCategory";
      m_textBoxCategory.Size = new System.Drawing.Size (154, 20);
      m_textBoxCategory.TabIndex = 0;
      m_textBoxCategory.Leave += new System.EventHandler (m_textBoxCategory_Leave);
      m_textBoxCategory.KeyUp += new System.Windows.Forms.KeyEventHandler (m_textBoxCategory_KeyUp);

      // m_GroupBox
      m_GroupBox.Controls.Add (m_checkBoxCaseSensitive);
      m_GroupBox.Controls.Add (m_ButtonClearFilters);
      m_GroupBox.Controls.Add (m_textBoxSender);
      m_GroupBox.Controls.Add (m_textBoxSubSystem);
      m_GroupBox.Controls.Add (m_SenderLabel);
      m_GroupBox.Controls.Add (m_SubSystemLabel);
      m_GroupBox.Controls.Add (m_CategoryLabel);
      m_GroupBox.Controls.Add (m_textBoxCategory);
      m_GroupBox.Dock = DockStyle.Top;
      m_GroupBox.Location = new System.Drawing.Point (0, 0);
      m_GroupBox.Name = "groupBox1";
      m_GroupBox.Size = new System.Drawing.Size (613, 106);
      m_GroupBox.TabIndex = 2;
      m_GroupBox.TabStop = false;
      m_GroupBox.Text = "Filters (regex syntax)";

      // m_checkBoxCaseSensitive
      m_checkBoxCaseSensitive.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      m_checkBoxCaseSensitive.AutoSize = true;
      m_checkBoxCaseSensitive.Location = new System.Drawing.Point (506, 22);
      m_checkBoxCaseSensitive.Name = "m_checkBoxCaseSensitive";
      m_checkBoxCaseSensitive.Size = new System.Drawing.Size (90, 17);
      m_checkBoxCaseSensitive.TabIndex = 4;
      m_checkBoxCaseSensitive.Text = "Case sensitive";
      m_checkBoxCaseSensitive.CheckedChanged += new System.EventHandler (m_checkBoxCaseSensitive_CheckedChanged);

      // m_ButtonClearFilters
      m_ButtonClearFilters.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      m_ButtonClearFilters.Location = new System.Drawing.Point (521, 70);
      m_ButtonClearFilters.Name = "m_ButtonClearFilters";
      m_ButtonClearFilters.Size = new System.Drawing.Size (75, 23);
      m_ButtonClearFilters.TabIndex = 7;
      m_ButtonClearFilters.Text = "Clear filters";
      m_ButtonClearFilters.Click += new System.EventHandler (m_ButtonClearFilters_Click);

      // m_textBoxSender
      m_textBoxSender.Location = new System.Drawing.Point (69, 71);
      m_textBoxSender.Name = "m_textBoxSender";
      m_textBoxSender.Size = new System.Drawing.Size (154, 20);
      m_textBoxSender.TabIndex = 5;
      m_textBoxSender.Leave += new System.EventHandler (m_textBoxSender_Leave);
      m_textBoxSender.KeyUp += new System.Windows.Forms.KeyEventHandler (m_textBoxSender_KeyUp);

      // m_textBoxSubSystem
      m_textBoxSubSystem.Location = new System.Drawing.Point (69, 45);
      m_textBoxSubSystem.Name = "m_textBoxSubSystem";
      m_textBoxSubSystem.Size = new System.Drawing.Size (154, 20);
      m_textBoxSubSystem.TabIndex = 4;
      m_textBoxSubSystem.Leave += new System.EventHandler (m_textBoxSubSystem_Leave);
      m_textBoxSubSystem.KeyUp += new System.Windows.Forms.KeyEventHandler (m_textBoxSubSystem_KeyUp);

      // m_SenderLabel
      m_SenderLabel.AutoSize = true;
      m_SenderLabel.Location = new System.Drawing.Point (6, 74);
      m_SenderLabel.Name = "label3";
      m_SenderLabel.Size = new System.Drawing.Size (40, 13);
      m_SenderLabel.TabIndex = 3;
      m_SenderLabel.Text = "Sender:";

      // m_SubSystemLabel
      m_SubSystemLabel.AutoSize = true;
      m_SubSystemLabel.Location = new System.Drawing.Point (6, 48);
      m_SubSystemLabel.Name = "label2";
      m_SubSystemLabel.Size = new System.Drawing.Size (57, 13);
      m_SubSystemLabel.TabIndex = 2;
      m_SubSystemLabel.Text = "Subsystem:";

      // m_CategoryLabel
      m_CategoryLabel.AutoSize = true;
      m_CategoryLabel.Location = new System.Drawing.Point (6, 22);
      m_CategoryLabel.Name = "label1";
      m_CategoryLabel.Size = new System.Drawing.Size (48, 13);
      m_CategoryLabel.TabIndex = 1;
      m_CategoryLabel.Text = "Category:";

      // m_LogUserControl
      m_LogUserControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right);
      m_LogUserControl.Location = new System.Drawing.Point (0, 113);
      m_LogUserControl.Name = "m_logUserControl";
      m_LogUserControl.Size = new System.Drawing.Size (613, 355);
      m_LogUserControl.TabIndex = 3;
      // 
      // FilteredLogViewUserControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add (m_LogUserControl);
      Controls.Add (m_GroupBox);
      Name = "FilteredLogViewUserControl";
      Size = new System.Drawing.Size (613, 468);
      m_GroupBox.ResumeLayout (false);
      m_GroupBox.PerformLayout();
      ResumeLayout (false);
    }
    #endregion

    private System.ComponentModel.IContainer components;
    
    private System.Windows.Forms.TextBox m_textBoxCategory;
    private System.Windows.Forms.GroupBox m_GroupBox;
    private System.Windows.Forms.Label m_CategoryLabel;
    private System.Windows.Forms.Label m_SubSystemLabel;
    private System.Windows.Forms.Button m_ButtonClearFilters;
    private System.Windows.Forms.TextBox m_textBoxSender;
    private System.Windows.Forms.TextBox m_textBoxSubSystem;
    private System.Windows.Forms.Label m_SenderLabel;
    private LogUserControl m_LogUserControl;
    private CheckBox m_checkBoxCaseSensitive;
  }
}

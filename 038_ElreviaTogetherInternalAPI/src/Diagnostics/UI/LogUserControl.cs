/*
 * Shows trace records as rows of a details list with Time, Category, Sub system, Sender and
 * Message columns. The full text of the selected records appears in a read-only box below the
 * list. Callers either append one record at a time or replace the whole list. Each row keeps its
 * record in Tag so the selection handler can render it.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI {
  using System;
  using System.Drawing;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Text;
  using System.Collections.Generic;

  // This class is to be used in other UIs, which display Trace Log
  internal class LogUserControl : System.Windows.Forms.UserControl {

    public LogUserControl () {

      InitializeComponent();
    }

    /// <summary>
    /// This property can only be written, and it only switches the Clear button's visibility.
    /// </summary>
    public bool ShowClearButton {

      set {

        m_ClearButton.Visible = value;
      }
    }

    public void AddTrace (Log.TraceRecord Trace) {
      
      m_ListView.Items.Add (TraceToListViewItem (Trace));
      // Scrolls the list after each append so the newest row, at index Count - 1, is visible.
      m_ListView.EnsureVisible (m_ListView.Items.Count - 1);
    }

    public new void Clear () {

      m_ListView.BeginUpdate();
      m_ListView.Items.Clear();
      m_ListView.EndUpdate();
      m_richTextBox.Text = string.Empty;
    }

    public void SetTraceList (ICollection<Log.TraceRecord> TraceList) {

      // Rows are built before the list is touched, so clearing and adding happen inside one
      // BeginUpdate/EndUpdate pair.
      ListViewItem[] Items = new ListViewItem[TraceList.Count];
      int nIndex = 0;
      foreach (Log.TraceRecord Trace in TraceList) {

        Items[nIndex++] = TraceToListViewItem (Trace);
      }

      m_ListView.BeginUpdate();
      m_ListView.Items.Clear();
      m_ListView.Items.AddRange (Items);
      m_ListView.EndUpdate();
      m_richTextBox.Text = string.Empty;
    }

    ListViewItem TraceToListViewItem (Log.TraceRecord Trace) {

      // The order of the column texts must match the order of the column headers set in
      // InitializeComponent.
      ListViewItem Item = new ListViewItem (
        new string[] {

        Trace.Time.ToString(),
        Trace.Category,
        Trace.SubSystem,
        Trace.Sender,
        Trace.Message
        });

      Item.Tag = Trace;

      return Item;
    }

    void m_ListView_SelectedIndexChanged(object sender, System.EventArgs e) {

      ListView.SelectedListViewItemCollection SelectedItems = m_ListView.SelectedItems;

      // When more than 100 rows are selected, the detail box shows a notice instead of joining the
      // records' text.
      if (SelectedItems.Count > 100) {

        m_richTextBox.Text = "Too much text. Please select fewer list items";
        return;
      }

      StringBuilder text = new StringBuilder();

      foreach (ListViewItem Item in SelectedItems) {

        // A separator goes only between records, so three selected rows give two separator blocks.
        if (text.Length > 0) {
          text.AppendLine();
          text.AppendLine ("--------------------------------");
          text.AppendLine();
        }

        text.Append(Item.Tag.ToString());
      }

      m_richTextBox.Text = text.ToString();
    }

    void m_ClearButton_Click (object sender, System.EventArgs e) {
      
      Clear();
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

      m_SplitContainer = new SplitContainer();
      m_ListView = new ListView();
      m_TimeColumn = new ColumnHeader();
      m_CategoryColumn = new ColumnHeader();
      m_SubSystemColumn = new ColumnHeader();
      m_SenderColumn = new ColumnHeader();
      m_MessageColumn = new ColumnHeader();
      m_ClearButton = new Button();
      m_richTextBox = new RichTextBox();
      m_SplitContainer.Panel1.SuspendLayout();
      m_SplitContainer.Panel2.SuspendLayout();
      m_SplitContainer.SuspendLayout();
      SuspendLayout();

      // 
      // m_SplitContainer
      // 
      m_SplitContainer.Dock = DockStyle.Fill;
      m_SplitContainer.Location = new System.Drawing.Point (0, 0);
      m_SplitContainer.Name = "m_SplitContainer";
      m_SplitContainer.Orientation = Orientation.Horizontal;
      // 
      // m_SplitContainer.Panel1
      // 
      m_SplitContainer.Panel1.Controls.Add (m_ListView);
      // 
      // m_SplitContainer.Panel2
      // 
      m_SplitContainer.Panel2.Controls.Add (m_richTextBox);
      m_SplitContainer.Panel2.Controls.Add (m_ClearButton);
      m_SplitContainer.Size = new System.Drawing.Size (574, 476);
      m_SplitContainer.SplitterDistance = 262;
      m_SplitContainer.TabIndex = 0;
      m_SplitContainer.Text = "splitContainer1";
      // 
      // m_ListView
      // 
      m_ListView.Columns.AddRange (new ColumnHeader[] {
            m_TimeColumn,
            m_CategoryColumn,
            m_SubSystemColumn,
            m_SenderColumn,
            m_MessageColumn});
      m_ListView.Dock = DockStyle.Fill;
      m_ListView.FullRowSelect = true;
      m_ListView.Location = new System.Drawing.Point (0, 0);
      m_ListView.Name = "m_ListView";
      m_ListView.ShowItemToolTips = true;
      m_ListView.Size = new System.Drawing.Size (574, 262);
      m_ListView.TabIndex = 0;
      m_ListView.View = View.Details;
      m_ListView.SelectedIndexChanged += new System.EventHandler (m_ListView_SelectedIndexChanged);
      // 
      // m_TimeColumn
      // 
      m_TimeColumn.Text = "Time";
      m_TimeColumn.Width = 123;
      // 
      // m_CategoryColumn
      // 
      m_CategoryColumn.Text = "Category";
      m_CategoryColumn.Width = 88;
      // 
      // m_SubSystemColumn
      // 
      m_SubSystemColumn.Text = "Sub system";
      m_SubSystemColumn.Width = 84;
      // 
      // m_SenderColumn
      // 
      m_SenderColumn.Text = "Sender";
      m_SenderColumn.Width = 117;
      // 
      // m_MessageColumn
      // 
      m_MessageColumn.Text = "Message";
      m_MessageColumn.Width = 276;
      // 
      // m_ClearButton
      // 
      m_ClearButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      m_ClearButton.Location = new System.Drawing.Point (496, 184);
      m_ClearButton.Name = "m_ClearButton";
      m_ClearButton.Size = new System.Drawing.Size (0, 0);
      m_ClearButton.TabIndex = 1;
      m_ClearButton.Text = "&Clear";
      m_ClearButton.Click += new System.EventHandler (m_ClearButton_Click);
      // 
      // m_richTextBox
      // 
      m_richTextBox.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right);
      m_richTextBox.BackColor = System.Drawing.SystemColors.Control;
      m_richTextBox.BorderStyle = BorderStyle.None;
      m_richTextBox.Location = new System.Drawing.Point (0, 3);
      m_richTextBox.Name = "m_richTextBox";
      m_richTextBox.ReadOnly = true;
      m_richTextBox.Size = new System.Drawing.Size (574, 207);
      m_richTextBox.TabIndex = 2;
      m_richTextBox.Text = "";
      // 
      // LogUserControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add (m_SplitContainer);
      Name = "LogUserControl";
      Size = new System.Drawing.Size (574, 476);
      m_SplitContainer.Panel1.ResumeLayout (false);
      m_SplitContainer.Panel2.ResumeLayout (false);
      m_SplitContainer.ResumeLayout (false);
      ResumeLayout (false);
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer m_SplitContainer;
    private System.Windows.Forms.RichTextBox m_richTextBox;
    private System.Windows.Forms.ListView m_ListView;
    private System.Windows.Forms.ColumnHeader m_TimeColumn;
    private System.Windows.Forms.ColumnHeader m_CategoryColumn;
    private System.Windows.Forms.ColumnHeader m_SubSystemColumn;
    private System.Windows.Forms.ColumnHeader m_SenderColumn;
    private System.Windows.Forms.ColumnHeader m_MessageColumn;
    private System.Windows.Forms.Button m_ClearButton;
  }
}

/*
 * Shows a modal list of problems, each with a severity icon, and reports whether the user chose to
 * ignore them. ShowProblems builds the dialog and returns true only when it closes through the
 * Ignore button, whose DialogResult is Ignore. The constructor fills the list, sizes it to the
 * item count, selects the first item and enables Ignore only up to ERROR severity. Selecting an
 * item puts the problem's description into the read-only text box below the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Elrevia.Together.Refactoring.Platform.UI;
using com.elrevia.refactoring.service;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
  public class ProblemDialog : System.Windows.Forms.Form
  {

    /// <summary>
    /// True only for DialogResult.Ignore; Cancel or closing the window gives false.
    /// </summary>
    public static bool ShowProblems(ProblemList problems, Form parent)
    {
      ProblemDialog dialog = new ProblemDialog(problems);

      return (dialog.ShowDialog(parent) == DialogResult.Ignore);
    }

    /// <summary>
    /// showQuestion replaces the question label's visibility that the constructor derived from the
    /// problems' severity.
    /// </summary>
    public static bool ShowProblems(ProblemList problems, Form parent, bool showQuestion)
    {
      ProblemDialog dialog = new ProblemDialog(problems);
      dialog.lblQuestion.Visible = showQuestion;
      return (dialog.ShowDialog(parent) == DialogResult.Ignore);
    }
    
    private ProblemDialog(ProblemList problems)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // auto resize column - this works good with the columns added in the designer
      this.columnHeader1.Width = -1;


      this.fillProblems(problems);
      // The list shows up to about three rows before scrolling: one problem gives 22 + 26 = 48
      // pixels, while five give 64 + 26 = 90.
      this.lvProblems.Height = Math.Min(64, 22*lvProblems.Items.Count)+4+22;
      if (lvProblems.Items.Count > 0)
      {
        // Selecting the first item raises SelectedIndexChanged, so its description is shown at
        // once.
        lvProblems.Items[0].Selected = true;
      }

      // Ignore and the question are enabled only when the highest severity compares at or below
      // ERROR; a more severe result leaves Cancel as the only way out.
      bool error = problems.getMaxSeverity().compareTo(Problem.Severity.ERROR) <= 0;
      
      this.btnIgnore.Enabled = error; 
      this.lblQuestion.Visible = error;
    }
    

    private void fillProblems(ProblemList list)
    {
      for (int i=0; i<list.size(); i++)
      {
        Problem problem = list.get (i);
        // Image slots are 0 for WARNING, 1 for ERROR and 2 for FATAL; any other severity falls
        // back to slot 0.
        int imageIndex = (problem.getSeverity() == Problem.Severity.WARNING) ? 0 :
                         (problem.getSeverity() == Problem.Severity.ERROR) ? 1 :
                         (problem.getSeverity() == Problem.Severity.FATAL) ? 2 : 0;

        ListViewItem item = this.lvProblems.Items.Add(problem.getText(), imageIndex);
        // Tag keeps the Problem so the selection handler can fetch its description.
        item.Tag = problem;
        
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProblemDialog));
      this.lblTitle = new System.Windows.Forms.Label();
      this.panProblems = new System.Windows.Forms.Panel();
      this.trbProblem = new System.Windows.Forms.RichTextBox();
      this.lvProblems = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnIgnore = new System.Windows.Forms.Button();
      this.lblQuestion = new System.Windows.Forms.Label();
      this.panProblems.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.Name = "lblTitle";
      // 
      // panProblems
      // 
      resources.ApplyResources(this.panProblems, "panProblems");
      this.panProblems.Controls.Add(this.trbProblem);
      this.panProblems.Controls.Add(this.lvProblems);
      this.panProblems.Name = "panProblems";
      // 
      // trbProblem
      // 
      resources.ApplyResources(this.trbProblem, "trbProblem");
      this.trbProblem.Name = "trbProblem";
      this.trbProblem.ReadOnly = true;
      // 
      // lvProblems
      // 
      this.lvProblems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                 this.columnHeader1});
      resources.ApplyResources(this.lvProblems, "lvProblems");
      this.lvProblems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lvProblems.LargeImageList = this.imageList;
      this.lvProblems.MultiSelect = false;
      this.lvProblems.Name = "lvProblems";
      this.lvProblems.SmallImageList = this.imageList;
      this.lvProblems.StateImageList = this.imageList;
      this.lvProblems.UseCompatibleStateImageBehavior = false;
      this.lvProblems.View = System.Windows.Forms.View.Details;
      this.lvProblems.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // imageList
      // 
      // The severity images (a serialized ImageListStreamer, which Mono can't write): blank placeholders.
      this.imageList.Images.AddRange(new Image[] { new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16) });
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "");
      this.imageList.Images.SetKeyName(1, "");
      this.imageList.Images.SetKeyName(2, "");
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnIgnore
      // 
      resources.ApplyResources(this.btnIgnore, "btnIgnore");
      this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
      this.btnIgnore.Name = "btnIgnore";
      // 
      // lblQuestion
      // 
      resources.ApplyResources(this.lblQuestion, "lblQuestion");
      this.lblQuestion.Name = "lblQuestion";
      // 
      // ProblemDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.lblQuestion);
      this.Controls.Add(this.btnIgnore);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.panProblems);
      this.Controls.Add(this.lblTitle);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProblemDialog";
      this.panProblems.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    
    /// <summary>
    /// MultiSelect is off, so the loop sees at most one item; an item without a Problem in Tag
    /// clears the text. When the selection is cleared the loop does not run and the old text stays.
    /// </summary>
    private void OnSelectedIndexChanged(object sender, System.EventArgs e)
    {
      foreach (ListViewItem item in this.lvProblems.SelectedItems)
      {
        Problem problem = item.Tag as Problem;
        
        String message = (problem == null) ? "" : problem.getDescription();

        trbProblem.Text = message;
      }
    }

      private System.Windows.Forms.Label lblTitle;
      private System.Windows.Forms.Panel panProblems;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Label lblQuestion;
      private System.Windows.Forms.ListView lvProblems;
      private System.Windows.Forms.RichTextBox trbProblem;
      private System.Windows.Forms.ImageList imageList;
      private System.Windows.Forms.ColumnHeader columnHeader1;
      private System.Windows.Forms.Button btnIgnore;
      private System.ComponentModel.IContainer components;
  }
}

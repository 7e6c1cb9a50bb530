/*
 * Shows a rename dialog for one symbol, listing its enclosing scope and current name and taking a
 * new name. The constructor first normalizes the symbol and then fills the fields: it switches to
 * the generic definition, strips a backtick suffix, and uses the node name for constructors and
 * destructors. Each edit of the new name re-validates it and enables OK only for an acceptable,
 * changed name. OK closes the dialog and then constructs a RenameRefactoring from the manager, the
 * symbol, the trimmed name and the view-references checkbox state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
  internal class RenameRefactoringForm : BaseRenameRefactoringForm
  {
    /// <summary>
    /// Designer variables
    /// </summary>

    private System.ComponentModel.Container components = null;

    private Symbol        symbol = null;
    private DelphiFileSymbolManager manager = null;

    public RenameRefactoringForm(DelphiFileSymbolManager manager, Symbol symbol)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      if ((symbol != null) && (symbol.GenericTypeSymbol != null))
        symbol = symbol.GenericTypeSymbol; // swap to single type vs. a defn type

      this.manager = manager;
      this.symbol = symbol;

      // The scope shown comes from the container's generic definition if it has one. Otherwise it
      // comes from the container's own type. Symbols passed from RenameRefactoringItem always have
      // a Container, because its setter clears those without one.
      SymType symType;
      if (symbol.Container.GenericTypeSymbol != null)
        symType = symbol.Container.GenericTypeSymbol.SymType;
      else
        symType = symbol.Container.SymType;

      // Any form not listed here leaves labelScope with its designer-set text.
      switch (symType.Form)
      {
        case TypeForm.TF_NAMESPACE:
          this.labelScope.Text = GlobalResources.GetString("strUnit");
          break;
        case TypeForm.TF_HELPER:
          this.labelScope.Text = GlobalResources.GetString("strClassHelper");
          break;
        case TypeForm.TF_OBJECT:
          this.labelScope.Text = GlobalResources.GetString("strObject");
          break;
        case TypeForm.TF_INSTANCE:
          this.labelScope.Text = GlobalResources.GetString("strClass");
          break;
        case TypeForm.TF_INTERFACE:
          this.labelScope.Text = GlobalResources.GetString("strInterface");
          break;
        case TypeForm.TF_ENUM:
          this.labelScope.Text = GlobalResources.GetString("strEnum");
          break;
        case TypeForm.TF_PROCEDURE:
          this.labelScope.Text = GlobalResources.GetString("strProcedure");
          break;
        case TypeForm.TF_RECORD:
          this.labelScope.Text = GlobalResources.GetString("strRecord");
          break;
        case TypeForm.TF_SET:
          this.labelScope.Text = GlobalResources.GetString("strSet");
          break;
      }

      this.textBoxScope.Text = symType.DisplayFullName;
      // For example, "List`2" is shown as "List".
      if (symbol.Name.IndexOf('`') > -1)
        this.textBoxOldName.Text = symbol.Name.Substring(0, symbol.Name.IndexOf('`')); //hide DelphiNET template name modifier.`2
      else
        this.textBoxOldName.Text = symbol.Name;

      // Constructors and destructors replace the name set above with the name read from the
      // symbol's node.
      switch (symbol.Kind)
      {
        case SymKind.SY_CONSTRUCTOR:
        case SymKind.SY_DESTRUCTOR:
          Node cons = symbol.GetSymbolsNode();
          this.textBoxOldName.Text = Node.NameOf(cons);
          break;
      }

      // Setting Text raises TextChanged, and OK starts disabled because the two names are equal.
      this.textBoxNewName.Text = this.textBoxOldName.Text;

      // The caption is formatted from the symbol's type and the old name as displayed.
      this.Text = string.Format(GlobalResources.GetString("strRenameFormCaption"), BaseRefactoringItem.GetSymbolType(symbol),this.textBoxOldName.Text);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void buttonOk_Click(object sender, System.EventArgs e)
    {
      // The name is read before Close, while the text box is still in use.
      String newName =  GetNewNameText();

      this.Close();
      // The dialog is closed and pending messages are processed, so the dialog is gone from the
      // screen before the rename runs.
      Application.DoEvents();

      // The last argument is true when the view-references box is unchecked.
      new RenameRefactoring(this.manager, this.symbol, newName, this.checkBoxViewRefs.CheckState == CheckState.Unchecked);
    }

    private string GetNewNameText()
    {
       // Surrounding spaces are trimmed, so they neither fail validation nor reach the rename.
       return textBoxNewName.Text.Trim();
    }

    private void textBoxNewName_TextChanged(object sender, System.EventArgs e)
    {
       string newName = GetNewNameText();

       bool thisNameEnabled = ASTUpdater.IsValidIdentifier(newName);
       // For an ErrorSymbol, dotted and indexed forms are also accepted. For example,
       // "Foo.Bar[Baz]" splits into "Foo", "Bar", "Baz" and "". The empty part is skipped, each
       // other part is a valid identifier, and there is one '[' and one ']', so OK is enabled.
       if (!thisNameEnabled && newName != "" && newName != null && symbol is Elrevia.Delphi.ErrorSymbol)
       {
         // Special handling for attribute constructor argument
         string[] names = newName.Split(new char[]{'.', '[', ']'});
         if (names.Length > 1 )
         {
            thisNameEnabled = true;
            for(int i= 0; i <  names.Length; i++)
            if(names[i] != "" && !ASTUpdater.IsValidIdentifier(names[i]))
            {
              thisNameEnabled = false;
              break;              
            }
            
            if (thisNameEnabled)
            {
              int b1=0; int b2 = 0;
              for(int i=0; i< newName.Length; i++)
                  if(newName[i] == '[') b1++;
                  else if (newName[i] == ']') b2++;
              
              // The two bracket counts must match, so "Foo.Bar[Baz" is rejected.
              thisNameEnabled = b1 == b2;
            }
         }
      }
      if (thisNameEnabled)
        thisNameEnabled = string.Compare(newName, textBoxOldName.Text) != 0;

      this.buttonOk.Enabled = thisNameEnabled;
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);

      this.labelScope.Name = "labelScope";
      this.textBoxScope.Name = "textBoxScope";
      this.labelOldName.Name = "labelOldName";
      this.labelNewName.Name = "labelNewName";
      this.textBoxOldName.Name = "textBoxOldName";
      this.textBoxNewName.Name = "textBoxNewName";
      this.textBoxNewName.TextChanged += new System.EventHandler(this.textBoxNewName_TextChanged);
      this.checkBoxViewRefs.Name = "checkBoxViewRefs";

      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(306, 157);
      this.Name = "RenameRefactoringForm";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RenameRefactoringForm_HelpRequested);
    }
    #endregion

    private void buttonHelp_Click(object sender, System.EventArgs e)
    {
      IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
      helpService.ShowHelpFromKeyword("hcDelphiRenameRefactoring");
    }

    private void RenameRefactoringForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
      helpService.ShowHelpFromKeyword("hcDelphiRenameRefactoring");
      // Marking the event handled stops the help request from being processed further after the
      // keyword topic is shown.
      hlpevent.Handled = true;
    }
  }
}

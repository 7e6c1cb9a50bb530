/*
 * Dialog that collects a new name for a symbol and starts the rename. The constructor fills the
 * scope, old-name and new-name boxes and the caption from the symbol. Editing the new name enables
 * OK only for a valid, non-reserved identifier that differs from the old one. OK closes the dialog
 * and then constructs RenameRefactoring with the stored manager, symbol and scope.
 */
namespace Elrevia.CSharp
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Studio.Refactoring;
  using System.ComponentModel.Design;

  internal class RenameRefactoringForm : BaseRenameRefactoringForm
  {
    private Symbol    symbol;
    private Scope     symScope;
    private CSFileSymbolManager manager;

    public RenameRefactoringForm(CSFileSymbolManager manager, Symbol symbol, Scope scope) 
    {
      InitializeComponent();

      this.manager = manager;
      this.symbol = symbol;
      symScope = scope;

      // Get the parent of the symbol we want to rename or the containing method
      // for fields (for which the containing container is always null).
      Symbol aScope = (symbol).container;
      if (aScope == null && symbol is FieldSymbol) {
        aScope = ((FieldSymbol)symbol).containerMethod;
      }

      // Get the symbol type
      string symbolType;
      if (symbol.type != null) {
        symbolType = RefactoringUtils.GetSymbolType(symbol);
      } else {
        symbolType = GlobalResources.GetString("strUnknownType");
      }

      // Walks up through each scope's container until it reaches one with a type, then shows that
      // type's kind name with a colon, plus its full name. If none has a type, both boxes read
      // Unknown.
      if (aScope != null) {
        // First check if this scope has a type
        while (aScope != null && aScope.scope != null) {
          aScope = aScope.scope.container;
          if (aScope != null && aScope.type != null) {
            break;
          }
        }

        if ((aScope != null) && (aScope.type != null)) {
          string s = Type.KindName(aScope.type.kind, false, true);
          s += ':';
          this.labelScope.Text = s;
          this.textBoxScope.Text = aScope.fullName;
        } else {
          this.labelScope.Text = GlobalResources.GetString("strUnknown");
          this.textBoxScope.Text = GlobalResources.GetString("strUnknown");
        }
      } 
      else if (symbol.kind != Symbol.Kind.Namespace && symbol.kind != Symbol.Kind.NamespaceElement) {
        this.textBoxScope.Text = GlobalResources.GetString("strUnknown");
        this.labelScope.Text = GlobalResources.GetString("strUnknown");
      }

      this.textBoxOldName.Text = symbol.name;
      this.textBoxNewName.Text = symbol.name;
      this.Text = string.Format(GlobalResources.GetString("strRenameSymbolCaption"), symbolType, symbol.name);
    }

    private System.ComponentModel.Container components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        if (components != null) 
          components.Dispose();
      }
      base.Dispose(disposing);
    }
      
    private void buttonOk_Click(object sender, System.EventArgs e)
    {
      string newName = this.textBoxNewName.Text;
      // The dialog is closed and pending messages are processed before the rename starts. The last
      // argument is true when the view-references box is unchecked.
      Close();
      Application.DoEvents();
      new RenameRefactoring(manager, symbol, symScope, newName, checkBoxViewRefs.CheckState == CheckState.Unchecked);
    }

    private void textBoxNewName_TextChanged(object sender, System.EventArgs e)
    {
      string newName = this.textBoxNewName.Text;
      // The comparison is case-sensitive, so renaming count to Count enables OK when the other
      // checks pass.
      buttonOk.Enabled = !Tokens.IsReservedWord(newName) && 
          (string.Compare(newName, this.textBoxOldName.Text) != 0) &&
          Tokens.IsValidLanguageIndependentIdentifier(newName);
    }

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

    private void RenameRefactoringForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
      helpService.ShowHelpFromKeyword("hc_CSharpRenameSymbol");	
      // Marking the request handled stops further processing of the help request.
      hlpevent.Handled = true;
    }

    private void buttonHelp_Click(object sender, System.EventArgs e)
    {
      IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
      helpService.ShowHelpFromKeyword("hc_CSharpRenameSymbol");	
    }
  }
}

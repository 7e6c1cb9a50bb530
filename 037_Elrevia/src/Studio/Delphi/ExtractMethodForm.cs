/*
 * Shows a dialog for naming a method to be extracted from a range of statements, and applies the
 * extraction when OK is clicked. The constructor finds the type whose names are in scope and picks
 * a default name that no symbol uses in that type or any outer container. It then builds an
 * ExtractMethodRefactoring with that name and shows its printed method text. Each edit of the name
 * is checked against identifier rules and the same container chain, which enables or disables OK
 * and sets or clears the error provider. The dialog's last size is kept in static fields and
 * reapplied to every later instance.
 */
using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

using System.ComponentModel.Design;

namespace Elrevia.Studio.Delphi
{
  internal class ExtractMethodForm : BaseExtractMethodForm
  {
    #region Static
    /// <summary>
    /// Zero means no instance has closed yet, so the designer size is kept; the Closed handler sets
    /// this field together with oldHeight.
    /// </summary>
    private static int oldWidth = 0;
    private static int oldHeight;
    #endregion

    #region Variables
    private System.ComponentModel.Container components;
    private ErrorProvider errorProvider1;
    private AggregateType containerType;
    private ExtractMethodRefactoring refactoring;
    private bool firstTime = true;
    private Hashtable usedSymbols;
    #endregion

    #region Constructor, Dispose
    public ExtractMethodForm(DelphiFileSymbolManager manager, MethodNode methodNode, Statement first, Statement last)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Clear the icon.
      Icon = null;

      // Find the container whose names are in scope
      if (methodNode != null)
        containerType = (AggregateType) methodNode.type;
      else
        containerType = (AggregateType) manager.CompiledNode.type;

      usedSymbols = new Hashtable(System.StringComparer.CurrentCultureIgnoreCase);

      // find a default name not used in the container
      string name = GlobalResources.GetString("strDefaultExtractedMethodName");
      // The unsuffixed base name is tried first and suffixes start at 1. If the base name and
      // base+"1" are both taken, the loop stops at base+"2".
      int ix = 0;
      while (NameIsUsed(name))
      {
        ix++;
        name = GlobalResources.GetString("strDefaultExtractedMethodName") + ix.ToString();
      }
      textBoxMethodName.Text = name;
      textBoxScope.Text = containerType.DisplayFullName;

      // create refactoring for auto source update
      DelphiCodeGeneratorOptions options = new DelphiCodeGeneratorOptions();

      // The refactoring starts with the default name; buttonOk_Click replaces it with the edited
      // name just before applying it.
      refactoring = new ExtractMethodRefactoring(manager, methodNode, first, last, name, options);

      // display the code
      editor.Text = refactoring.PrintMethod();

      // if first showing of form and not first initiailization (old sizes are not zero)
      if (oldWidth != 0)
      {
        Width = oldWidth;
        Height = oldHeight;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();

      base.Dispose(disposing);
    }
    #endregion

    #region Event handlers
    private void textBoxMethodName_TextChanged(object sender, EventArgs e)
    {
      // disable or enable the OK button, depending on the name being valid
      // (i.e. not a keyword, unique etc.)
      this.buttonOk.Enabled = ValidateName();
    }

    private void ExtractMethodForm_Closed(object sender, EventArgs e)
    {
      // On close, save old size
      oldWidth = Width;
      oldHeight = Height;
    }
    #endregion

    #region Support methods
    private string GetName()
    {
      // Both validation and the OK handler use the trimmed text, so surrounding spaces never reach
      // the identifier check or the new method.
      return textBoxMethodName.Text.Trim();
    }

    private bool ValidateName()
    {
      string name = GetName();

      // The identifier check runs first, so a malformed name is reported as invalid rather than as
      // already used.
      if (!ASTUpdater.IsValidIdentifier(name))
      {
        errorProvider1.SetError(textBoxMethodName,
          String.Format(GlobalResources.GetString("strInvalidIdentifier"), name));

        return false;
      }

      // make sure method name hasnt already been used in the method container or
      // any outer container as well
      for (AggregateType container = this.containerType; container != null; container = container.Container)
      {
        // The walk goes from the innermost container outward, and the first container with a
        // matching symbol is the one named in the error.
        Symbol sym = container.FindSymbolIgnoreAccess(name);

        if (sym != null)
        {
          errorProvider1.SetError(this.textBoxMethodName,
            String.Format(GlobalResources.GetString("strAlreadyUsedInScope"), name, container.FullName));

          return false;
        }
      }

      // An empty string clears the error icon that an earlier invalid name left.
      errorProvider1.SetError(textBoxMethodName, "");

      return true;
    }

    /// <summary>
    /// Repeats ValidateName's container walk without touching the error provider, so the
    /// constructor can probe candidate names silently.
    /// </summary>
    private bool NameIsUsed(string methodName)
    {
      for (AggregateType container = this.containerType; container != null; container = container.Container)
      {
        Symbol sym = container.FindSymbolIgnoreAccess(methodName);

        if (sym != null)
          return true;
      }

      return false;
    }
    #endregion

    private void textBoxMethodName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The event is not cancelled, so focus can still leave. Selecting the text only makes the
      // bad name easy to retype.
      if (!ValidateName())
        textBoxMethodName.SelectAll();
    }

    #region InitializeComponent
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExtractMethodForm));
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
      //
      // labelMethodName
      //
      this.labelMethodName.Name = "labelMethodName";
      //
      // textBoxScope
      //
      this.textBoxScope.Name = "textBoxScope";
      //
      // textBoxMethodName
      //
      this.textBoxMethodName.Name = "textBoxMethodName";
      this.textBoxMethodName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxMethodName_Validating);
      this.textBoxMethodName.TextChanged += new System.EventHandler(this.textBoxMethodName_TextChanged);
      //
      // labelScope
      //
      this.labelScope.Name = "labelScope";
      //
      // buttonHelp
      //
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      //
      // buttonCancel
      //
      this.buttonCancel.Name = "buttonCancel";
      //
      // buttonOk
      //
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      //
      // label1
      //
      this.label1.Name = "label1";
      //
      // editor
      //
      this.editor.Name = "editor";
      //
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      //
      // ExtractMethodForm
      //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(544, 323);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ExtractMethodForm";
      this.Closed += new System.EventHandler(this.ExtractMethodForm_Closed);
      this.Activated += new System.EventHandler(this.ExtractMethodForm_Activated);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExtractMethodForm_HelpRequested);
    }
    #endregion

    private void ExtractMethodForm_Activated(object sender, System.EventArgs e)
    {
      // only select the identifer name when first initializing the form
      if (firstTime)
      {
        // The flag is cleared on the first activation, so returning to the dialog later keeps the
        // user's caret and selection.
        firstTime = false;
        textBoxMethodName.SelectAll();
        textBoxMethodName.Focus();
      }
    }

    private void buttonOk_Click(object sender, System.EventArgs e)
    {
      if (this.refactoring != null)
      {
        // make a local reference and clear the form-level reference so that
        // the refactoring is only applied once
        ExtractMethodRefactoring refactoring = this.refactoring;
        // With the field cleared, a second click on OK skips the block and the refactoring is
        // applied at most once.
        this.refactoring = null;

        refactoring.MethodName = GetName();

        refactoring.DoRefactoring();
      }
    }

    private void buttonHelp_Click(object sender, System.EventArgs e)
    {
      IHelpService hs = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));

      hs.ShowHelpFromKeyword("hcDelphiExtractMethod");
    }

    private void ExtractMethodForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      IHelpService hs = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));

      hs.ShowHelpFromKeyword("hcDelphiExtractMethod");

      // Marking the request handled stops the default help processing after the keyword help has
      // been shown.
      hlpevent.Handled = true;
    }
  }
}

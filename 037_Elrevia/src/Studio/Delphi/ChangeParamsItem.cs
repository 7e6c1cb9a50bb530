/*
 * Supplies the 'Change Parameters' menu and context-menu command. Update enables it only for a
 * suitable method symbol, and Invoke opens ChangeParamsForm for that symbol.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// 'Change Parameters' Refactoring item (menu item and context menu item)
	/// </summary>
    internal class ChangeParamsItem : BaseRefactoringItem
	{
		bool enabled = false;

		public ChangeParamsItem(DelphiFileSymbolManager manager)
			: base(manager)
		{
		}
      
        // the Enabled setting
        protected override bool Enabled
        {
            get { return this.enabled; }
        }

        #region IBaseRefactoringItem Members

        protected override string Caption
        {
			get { return GlobalResources.GetString("strChangeParams"); }
        }

        protected override string Shortcut
        {
			get { return GlobalResources.GetString("strChangeParamsShortcut"); }
        }

        /// <summary>
        /// Resets enabled to false on each call, then sets it to true only when the current symbol
        /// exists, has a method kind other than SY_STANDARDPROC, and the project manager finds a
        /// unit with its containing unit's name.
        /// </summary>
        public override void Update()
        {
            base.Update();

			this.enabled = false;

            // source selection must be determined to be a method
            // symbol cannot be built-in
            if (this.CurrentSymbol != null &&
                Symbol.IsMethodSymbol(this.CurrentSymbol.Kind) &&
                this.CurrentSymbol.Kind != SymKind.SY_STANDARDPROC &&
                this.Manager.ProjectManager.FindProjectUnit(this.CurrentSymbol.ContainingUnit.Name) != null)
            {
                this.enabled = true;
            }
        }

        /// <summary>
        /// Shows the dialog modally; the form itself starts the refactoring when its OK button
        /// passes validation.
        /// </summary>
        protected override void Invoke()
        {
            // show the change params form
            ChangeParamsForm dlgForm = new ChangeParamsForm(this.Manager, this.CurrentSymbol);
            dlgForm.ShowDialog();
        }

        protected override string GetKind()
        {
            return RefactoringKinds.ChangeParamsKind;
        }

        protected override int HelpContextId
        {
            get { return RefactoringHelpContextIds.ChangeParamsHelpContextId; }
        }
        #endregion
	}
}

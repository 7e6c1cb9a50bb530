/*
 * Provides the rename command for the current Delphi symbol. Its CurrentSymbol setter filters out
 * symbols that cannot be renamed, the caption names the accepted symbol, and Invoke opens
 * RenameRefactoringForm for it.
 */
using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
	internal class RenameRefactoringItem : BaseRefactoringItem
	{
		public RenameRefactoringItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}

		public override Symbol CurrentSymbol
		{
			get
			{
				return base.CurrentSymbol;
			}
			set 
			{
				// A method symbol is replaced by its InitialSymbol before the checks.
				// Compiler-generated symbols, namespaces, Self and symbols without a Container are
				// then stored as null.
				if (value != null)
				{
					// QUAVABEX 8.0 Constructor/destructor symbols
					MethodSymbol ms = value as MethodSymbol;
					if (ms != null)
					{
						value = ms.InitialSymbol;
					}

                    if (value.ContainsFlag(SymFlags.SF_COMPILER))
						value = null;
					else if (value.Kind == SymKind.SY_NAMESPACE)
						value = null;
					else if (value.Kind == SymKind.SY_SELF)
						value = null;
					else if (value.Container == null)
						value = null;
				}
				base.CurrentSymbol = value;
			}
		}

		#region IRefactoringItemAdapter Members

		/// <summary>
		/// Gets the default caption
		/// </summary>
		protected override string Caption
		{
			get 
			{
				// With no accepted symbol, the generic rename caption is used instead of one
				// naming the symbol.
				if (CurrentSymbol != null)
				{
					string strSymbolType = GlobalResources.GetString("strRenameSymbol");
                    return string.Format(strSymbolType, BaseRefactoringItem.GetSymbolType(CurrentSymbol), CurrentSymbol.DisplayName); ;
				}
				return GlobalResources.GetString("strRenameCaption");
			}
		}

		/// <summary>
		/// Gets the shortcut
		/// </summary>
		protected override string Shortcut
		{
			get 
			{
				return GlobalResources.GetString("strRenameCaptionShortcut");
			}
		}

		protected override void Invoke()
		{
			Update();

			// A null CurrentSymbol, including one cleared by the setter's filters, opens no
			// dialog.
			if (CurrentSymbol != null)
			{
				RenameRefactoringForm refactoringForm = new RenameRefactoringForm(this.Manager, this.CurrentSymbol);
				// The dialog is modal, so Invoke returns only after it closes.
				refactoringForm.ShowDialog();
			}
		}

		protected override string GetKind()
		{
			return RefactoringKinds.RenameRefactoringKind; 
		}	

		protected override int HelpContextId
		{
			get
			{
				return RefactoringHelpContextIds.RenameRefactoringHelpContextId;
			}
		}

		#endregion

	}
}

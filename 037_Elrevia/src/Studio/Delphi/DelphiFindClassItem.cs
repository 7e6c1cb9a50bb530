using Elrevia.Delphi;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// Goes to the declaration of the class of the symbol at the cursor: the class itself when
	/// the symbol names one, else the class its type is (a field's, variable's or function's).
	/// </summary>
	internal class DelphiFindClassItem : GotoSymbolItem
	{
		public DelphiFindClassItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}

		public override Symbol CurrentSymbol
		{
			get { return base.CurrentSymbol; }
			set { base.CurrentSymbol = value != null && value.SymType is ObjectType ? value.SymType.Symbol : null; }
		}

		protected override string Caption
		{
			get { return GlobalResources.GetString("strFindClass"); }
		}

		protected override string GetKind()
		{
			return RefactoringKinds.FindClassKind;
		}

		protected override int HelpContextId
		{
			get { return RefactoringHelpContextIds.FindClassHelpContextId; }
		}
	}
}

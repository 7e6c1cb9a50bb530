/*
 * Find References command: it accepts only public symbols whose container has a type. Its caption
 * names the symbol's kind and name, or gives a generic text when there is no symbol. Invoking it
 * starts a project-wide search through ProjectReferencesFinder.
 */
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
namespace Elrevia.Studio.Delphi
{
	internal class FindReferencesRefactoringItem : BaseRefactoringItem
	{
		public FindReferencesRefactoringItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}
		protected override string Caption
		{
			get
			{
				if (CurrentSymbol != null)
				{
					string @string = GlobalResources.GetString("strFindReferencesSymbol");
					return string.Format(@string, GetSymbolType(CurrentSymbol), CurrentSymbol.Name);
				}
				return GlobalResources.GetString("strFindReferences");
			}
		}
		public override Elrevia.Delphi.Symbol CurrentSymbol
		{
			get
			{
				return base.CurrentSymbol;
			}
			// A null value, no open project, a non-public symbol or a container without a type all
			// clear the symbol. The caption then falls back to the generic text, and Invoke does
			// nothing unless Update sets a symbol.
			set
			{
				if (value != null && Manager.ProjectManager.Project != null)
				{
					if (IsPublicSymbol(value))
					{
						if (value.Container != null && value.Container.SymType != null && value.Container.SymType != null)
						{
							base.CurrentSymbol = value;
							return;
						}
						base.CurrentSymbol = null;
						return;
					}
					base.CurrentSymbol = null;
				}
				else
				{
					base.CurrentSymbol = null;
				}
			}
		}
		protected override void Invoke()
		{
			CompiledNode compiledNode = Manager.CompiledNode;
			if (compiledNode != null)
			{
				// If no symbol has been accepted yet, Update is called once to try again before
				// giving up.
				if (CurrentSymbol == null)
				{
					Update();
				}
				if (CurrentSymbol != null)
				{
					IOTAProject project = Manager.ProjectManager.Project;
					string message = GetSymbolType(CurrentSymbol) + " " + CurrentSymbol.Name;
					// The finder is only constructed and not kept; the message is a label of the
					// form "kind name".
					new ProjectReferencesFinder(Manager.ProjectManager, CurrentSymbol, compiledNode, project, message);
				}
			}
		}
		protected override string GetKind()
		{
			return RefactoringKinds.FindReferencesKind;
		}
		protected override int HelpContextId
		{
			get
			{
				return RefactoringHelpContextIds.FindReferencesHelpContextId;
			}
		}
	}
}

/*
 * Resolves a dotted name and jumps to the first project module where it resolves. For each module
 * it takes the compiled unit from the project symbol manager and looks each part up in the
 * aggregate type of the previous symbol.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
namespace Elrevia.Studio.Delphi
{
	internal class FindIdentifierItem : GotoSymbolItem, IRefactoringItem, IFindIdentifierRefactoring
	{
		public FindIdentifierItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}
		/// <summary>
		/// The parts are resolved beneath the unit symbol: for "TForm1.Button1", TForm1 is found in
		/// the unit's type and Button1 in TForm1's type. A non-aggregate step or a failed lookup
		/// yields null, and the next module is tried. Modules that do not parse are skipped.
		/// Returns false when no module resolves the whole name.
		/// </summary>
		public bool FindIdentifier(string symbolName)
		{
			IOTAProject project = Manager.ProjectManager.Project;
			DelphiProjectSymbolManager delphiProjectSymbolManager = (DelphiProjectSymbolManager)project.GetService(typeof(DelphiProjectSymbolManager));
			Elrevia.Delphi.Symbol symbol = null;
			string[] array = symbolName.Split(new char[]
			{
				'.'
			});
			for (int i = 0; i < project.ModuleCount; i++)
			{
				string moduleFileName = project.GetModuleFileName(i);
				CompiledNode compiledNode = delphiProjectSymbolManager.ParserGoal(moduleFileName);
				if (compiledNode != null)
				{
					symbol = compiledNode.Unit.Symbol;
					string[] array2 = array;
					for (int j = 0; j < array2.Length; j++)
					{
						string symbolName2 = array2[j];
						if (symbol != null)
						{
							AggregateType aggregateType = symbol.SymType as AggregateType;
							if (aggregateType != null)
							{
								symbol = aggregateType.FindSymbol(symbolName2);
							}
							else
							{
								symbol = null;
							}
						}
					}
					if (symbol != null)
					{
						break;
					}
				}
			}
			if (symbol != null)
			{
				GotoSymbolImpl(symbol);
				return true;
			}
			return false;
		}
		protected override void Invoke()
		{
		}
		protected override string GetKind()
		{
			return RefactoringKinds.FindIdentifierKind;
		}
		protected override int HelpContextId
		{
			get
			{
				return RefactoringHelpContextIds.FindIdentifierHelpContextId;
			}
		}
	}
}

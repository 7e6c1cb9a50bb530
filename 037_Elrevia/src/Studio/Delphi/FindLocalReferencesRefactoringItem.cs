/*
 * Provides the refactoring command that finds references to the current symbol within the compiled
 * unit open in the manager. The caption names the symbol's type and name when a symbol is set,
 * otherwise it falls back to a generic text. Invoking it needs a compiled node and hands the
 * symbol, the node and a label of the form "type name" to a local reference finder.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
  internal class FindLocalReferencesRefactoringItem : BaseRefactoringItem, IRefactoringItem
  {
    public FindLocalReferencesRefactoringItem(DelphiFileSymbolManager manager)
      : base(manager)
    {
    }

    protected override string Caption
    {
      get
      {
        if (CurrentSymbol != null)
        {
          string formatStr = GlobalResources.GetString("strFindReferencesSymbolUnit");
          return String.Format(formatStr, GetSymbolType(CurrentSymbol), CurrentSymbol.Name);
        }
        else
        {
          return GlobalResources.GetString("strFindReferencesUnit");
        }
      }
    }

    protected override void Invoke()
    {
      CompiledNode node = Manager.CompiledNode;
      if (node != null)
      {
        if (CurrentSymbol == null)
        {
          // Update runs only when no symbol is set; CurrentSymbol is tested again afterwards, so
          // if it is still null nothing happens.
          Update();
        }
        if (CurrentSymbol != null)
        {
          string symbol = GetSymbolType(CurrentSymbol) + " " + CurrentSymbol.Name;
          // The finder's constructor starts the search itself, so the new object is not kept.
          new LocalReferenceFinder(Manager.ProjectManager, CurrentSymbol, node, symbol);
        }
      }
    }

    protected override string GetKind()
    {
      return RefactoringKinds.FindLocalReferencesKind;
    }

    protected override int HelpContextId
    {
      get { return RefactoringHelpContextIds.FindLocalReferencesHelpContextId; }
    }
  }
}

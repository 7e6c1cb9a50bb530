/*
 * Refactoring item that declares a variable for a symbol inside a method. The CurrentSymbol setter
 * only keeps an ErrorSymbol whose container has a ProcedureType, and clears the symbol otherwise.
 * Invoke finds the enclosing MethodNode, suggests a type from the method body, and shows one
 * shared dialog. DeclareVariable does the same work without a dialog: it takes the symbol at an
 * offset, uses the given type or a suggested one, and runs a non-interactive refactoring.
 */
using System.Text;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Delphi
{
  internal class DeclareVariableItem: BaseRefactoringItem,
    IDeclareVariableRefactoringItem
  {
    /// <summary>
    /// Because this field is static, every item shares one form, which keeps its state between
    /// showings.
    /// </summary>
    static DeclareVariableForm declareVariableForm;

    public DeclareVariableItem(DelphiFileSymbolManager manager) : base(manager)
    {
      
    }

    public override Symbol CurrentSymbol
    {
      get { return base.CurrentSymbol; }
      set
      {
        // For example, an ErrorSymbol in a procedure is kept, while any symbol with a null
        // Container is dropped.
        if (value is ErrorSymbol &&
          value.Container != null && value.Container.SymType is ProcedureType)
          base.CurrentSymbol = value;
        else
          base.CurrentSymbol = null;
      }
    }
    
    protected override string Caption
    {
      get { return GlobalResources.GetString("strCreateVariable"); }
    }

    protected override string Shortcut
    {
      get { return GlobalResources.GetString("strCreateVariableShortcut"); }
    }

    protected override void Invoke()
    {
      Update();
      Node node = (Node)CurrentSymbol.Data;
      MethodNode methodNode = ASTUpdater.FindScopeForNode(Manager.CompiledNode, node) as MethodNode;
      // A symbol whose scope is not a MethodNode cannot get a local declaration, so the user sees
      // this error.
      if (methodNode == null)
        throw new RefactoringException(GlobalResources.GetString("strCannotDeclareVariableBeginEnd"));

      string typeSuggestion = ASTUpdater.SuggestType(methodNode.body, node);
      if (declareVariableForm == null)
        declareVariableForm = new DeclareVariableForm();
      declareVariableForm.Setup(CurrentSymbol, typeSuggestion, Manager, methodNode);

      ElreviaIDE.UIService.ShowDialog(declareVariableForm);
    }

    protected override string GetKind()
    {
      return RefactoringKinds.CreateVariableKind;
    }

    protected override int HelpContextId
    {
      get { return RefactoringHelpContextIds.CreateVariableHelpContextId; }
    }

    void IDeclareVariableRefactoringItem.DeclareVariable(int AOffset, string AIdent, string AType)
    {
      Symbol symbolUnderCursor = this.Manager.GetSymbolAtPos(AOffset);
      // When no symbol is found at the offset, nothing is declared and no error is raised.
      if (symbolUnderCursor == null)
        return;
      Node node = (Node)symbolUnderCursor.Data;
      
      MethodNode methodNode = ASTUpdater.FindScopeForNode(this.Manager.CompiledNode, node) as MethodNode;

      // A symbol outside any method is also skipped silently, unlike in Invoke.
      if (methodNode != null)
      {
        string typeNameString = AType;
        // A null or empty AType falls back to the type suggested from the method body.
        if (typeNameString == null || typeNameString.Length == 0)
        {
          typeNameString = ASTUpdater.SuggestType(methodNode.body, node);
        }
        // No initial value is passed here; canUndo is true and interactive is false.
        new DeclareVariableRefactoring(Manager, symbolUnderCursor, Manager.CompiledNode, methodNode, typeNameString,
          AIdent, null, true, false);
      }
    }
}
}

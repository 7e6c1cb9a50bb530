using System.Text;

using Elrevia.Delphi;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
  //---------------------------------------------------------------------------
  // DeclareFieldRefactoring
  //
  // These arguments are sufficient to produce comamnds to put field declaration
  // into container node of type specified as argument.
  //-------
  internal class DeclareFieldRefactoring: DeclareVariableRefactoring
  {
    private Visibility vis;
    private AggregateType container;

    /// <summary>
    /// The base call gets no initial value, with canUndo false and interactive true, so a field
    /// declaration never carries an initializer.
    /// </summary>
    public DeclareFieldRefactoring(DelphiFileSymbolManager manager, Symbol sym, AggregateType container,
      CompiledNode compiledNode, ScopedNode scope, string typeName, string varName,
      Visibility vis) :
      base(manager, sym, compiledNode, scope, typeName, varName, null, false, true)
    {
      this.vis = vis;
      this.container = container;
      // vis and container must be assigned before DoRefactoring, because DoUpdaterWork reads both
      // from within this constructor call.
      DoRefactoring();
    }
    //-----------------------------------------------------------------------
    // DoUpdaterWork
    //
    // add the field declaration to the container class
    //--------
    protected override void DoUpdaterWork(ASTUpdater astUpdater)
    {
      // get original node
      Node originalClassNode = (Node)container.Symbol.Data;
      if (originalClassNode == null)
        throw new RefactoringException(GlobalResources.GetString("strFailedToFindTheOriginalClass"));

      // get the original class node - assume that the node returned is the correct class and not a subclass
      AggregateNode originalClassAggregateNode = (AggregateNode)ASTUpdater.FindContainerNodeOfType(
        compiledNode, originalClassNode, typeof(AggregateNode));
      // This is null when the class symbol's node has no enclosing AggregateNode in compiledNode;
      // the field cannot be placed then.
      if (originalClassAggregateNode == null)
        throw new RefactoringException(GlobalResources.GetString("strFailedToFindTheOriginalClass"));

      // varName and typeName are the values held by the base refactoring.
      astUpdater.AddField(originalClassAggregateNode, vis, varName, typeName);
    }

    protected override string GetRefactoringKind()
    {
      return RefactoringKinds.CreateFieldKind;
    }

    protected override int HelpContextId
    {
      get { return RefactoringHelpContextIds.CreateFieldHelpContextId; }
    }
  }
}

using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;
using System;
using Elrevia.Studio.ToolsAPI;

using System.Resources;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Delphi
{
  /// <summary>
  /// Menu item for Extract Method. Update decides whether the item is enabled from the selection or
  /// caret, and Invoke checks the selected statements before opening ExtractMethodForm.
  /// </summary>
  internal class ExtractMethodItem : BaseRefactoringItem
  {
    #region Constructors
    public ExtractMethodItem(DelphiFileSymbolManager manager)
      : base(manager)
    {
    }
    #endregion

    #region Override
    protected override bool Enabled
    {
      get
      {
        return enabled;
      }
    }

    /// <summary>
    /// Statements of the current method, or of the program's main block when the caret is not
    /// inside a method.
    /// </summary>
    private CompoundStatement CurrentStatements
    {
      get
      {
        if (currentMethodNode != null)
          return currentMethodNode.body.statements;

        ProgramNode programNode = Manager.CompiledNode as ProgramNode;

        return programNode.block.block.statements;
      }
    }
    #endregion

    #region override Update
    /// <summary>
    /// Fills startPos, endPos and currentMethodNode. The item is enabled only when both ends lie in
    /// the same method body, or both lie in a program's main block outside any method.
    /// </summary>
    public override void Update()
    {
      enabled = false;

      // Cant refactor if the editor is not active
      if (Manager.Module.CurrentEditor == Manager.Editor)
      {
        IOTASourceEditor sourceEditor = Manager.Editor as IOTASourceEditor;

        if (sourceEditor != null && sourceEditor.EditViewCount > 0)
        {
          // Get the block's start and stop into translated character positions
          IOTAEditView editView = sourceEditor.GetEditView(0);

          // Edit views and blocks are COM objects and are released in finally blocks so they are
          // not held until garbage collection.
          try
          {
            // Determine the start/end position based on the selection, or the
            // cursor position
            OTACharPos charPos = new OTACharPos();
            OTAEditPos editPos;
            IOTAEditBlock block = editView.Block;

            try
            {
              if (block != null && block.IsValid)
              {
                //We need to use the starting column and row instead of the rangebegin and
                //end because the reformatter is using the end of the block to format
                //so we will get an invalid extract method refactoring if it reforamts to
                //the left of the start block
                editPos.Col = (short) block.StartingColumn;
                editPos.Line = block.StartingRow;
                editView.ConvertPos(true, ref editPos, ref charPos);
                startPos = editView.CharPosToPos(charPos);

                editPos.Col = (short)block.EndingColumn;
                editPos.Line = block.EndingRow;
                editView.ConvertPos(true, ref editPos, ref charPos);
                endPos = editView.CharPosToPos(charPos);

                // A selection made backwards gives a start after its end; swapping keeps startPos
                // <= endPos for every offset test that follows.
                if (startPos > endPos)
                {
                  int swap = endPos;
                  endPos = startPos;
                  startPos = swap;
                }
              }
              else
              {
                // With no valid block the caret position is used as an empty range, startPos ==
                // endPos.
                editPos = editView.CursorPos;
                editView.ConvertPos(true, ref editPos, ref charPos);
                startPos = endPos = editView.CharPosToPos(charPos);
              }
            }
            finally
            {
              if (block != null)
                Marshal.ReleaseComObject(block);
              block = null;
            }

            // If we are in a local procedure block then enable the item
            currentMethodNode = FindMethodNodeBlock(startPos);

            if (currentMethodNode == null)
            {
              if (Manager.CompiledNode is ProgramNode)
              {
                // check for non procedure block statements
                ProgramNode node = Manager.CompiledNode as ProgramNode;

                if (node.block != null && node.block.block != null)
                {
                  Node stat = node.block.block.statements;

                  // the selected text is contained within the main block
                  enabled = (stat != null &&
                    stat.ContainsOffset(startPos) && stat.ContainsOffset(endPos));
                }
              }
              return;
            }

            // make sure its a procedure type
            if (currentMethodNode.type == null || currentMethodNode.type.Form != TypeForm.TF_PROCEDURE)
              return;

            // make sure the selected text is contained within the method
            MethodNode node1 = FindMethodNodeBlock(endPos);

            // Both ends must resolve to the same method, so a selection running from one method
            // into another stays disabled.
            if (node1 == currentMethodNode)
              enabled = true;
          }
          finally
          {
            if (editView != null)
              Marshal.ReleaseComObject(editView);
            editView = null;
          }
        }
      }
    }

    private MethodNode FindMethodNodeBlock(int offset)
    {
      // Find the node
      CompiledNode n = Manager.CompiledNode as CompiledNode;

      if (n != null && n.ContainsOffset(offset))
        return FindMethodNodeBlock(n, offset);

      return null;
    }

    /// <summary>
    /// Depth-first search that follows only the child containing the offset. It returns the
    /// innermost method, constructor or destructor whose statement list contains the offset, so a
    /// nested procedure wins over its outer method.
    /// </summary>
    private MethodNode FindMethodNodeBlock(Node node, int offset)
    {
      if (node.kind == Node.Kind.Method ||
        node.kind == Node.Kind.Ctor ||
        node.kind == Node.Kind.Dtor)
      {
        MethodNode methodNode = (MethodNode) node;

        if (methodNode.body != null &&
          methodNode.body.statements != null &&
          methodNode.body.statements.ContainsOffset(offset))
        {
          return methodNode;
        }
      }

      foreach (Node childNode in node)
      {
        if (childNode.ContainsOffset(offset))
          return FindMethodNodeBlock(childNode, offset);
      }

      return null;
    }
    #endregion

    #region Variables
    private bool enabled;

    private int startPos;

    private int endPos;

    private MethodNode currentMethodNode;

    private int extractStartingPos;

    private int extractEndingPos;

    private bool inLoop;

    private int endLoop;
    #endregion

    protected override string Caption
    {
      get
      {
        return GlobalResources.GetString("strExtractMethod");
      }
    }

    protected override string Shortcut
    {
      get
      {
        return GlobalResources.GetString("strExtractMethodShortcut");
      }
    }

    #region Support methods
    /// <summary>
    /// Finds the first statement that overlaps [startPos, endPos), going into the node that spans
    /// the selection start. Unpositioned NodeLists (a location of 0) are searched through, since
    /// their children may still have locations.
    /// </summary>
    private void FindStartingStatement(Node startingNode, ref Statement bestStatement)
    {
      foreach (Node node in startingNode)
      {
        if (node.startLoc == 0 || node.endLoc == 0)
        {
          if (node is NodeList)
          {
            FindStartingStatement(node, ref bestStatement);

            continue;
          }
        }

        // Overlap test: for example, a node at 10..20 overlaps a selection 15..30 but not one
        // 20..30.
        if (startPos < node.endLoc && endPos > node.startLoc)
        {
          if (node is Statement)
            bestStatement = (Statement) node;

          // if node starts at selection start, we're done
          if (node.startLoc >= startPos)
            break;

          // recurse into function
          FindStartingStatement(node, ref bestStatement);
          break;
        }
      }
    }

    /// <summary>
    /// Walks forward along the next chain from start and returns the last statement the selection
    /// reaches. A trailing empty statement is included so the separator goes with the extracted
    /// code.
    /// </summary>
    private Statement FindEndingStatement(Statement start)
    {
      Statement end = start;

      while (end != null)
      {
        if (endPos <= end.endLoc)
        {
          if (end.next != null && end.next.kind == Node.Kind.EmptyStatement)
            return end.next;
          else
            return end;
        }

        // The selection ends in the gap before the next statement, so the current statement is the
        // last one.
        if (end.next != null && endPos < end.next.startLoc)
          return end;

        if (end.next != null)
          end = end.next;
        else
        {
          if (endPos > end.endLoc)
            return end;
        }
      }

      if (end != null)
        return end;

      return start;
    }
    #endregion

    /// <summary>
    /// Runs Update again so the positions match the current editor state, then checks the
    /// selection, reselects the exact statement range and opens the dialog.
    /// </summary>
    protected override void Invoke()
    {
      //update refactoring info
      Update();

      // Keep track of how much text to extract
      CompoundStatement currentStatements;

      if (currentMethodNode != null)
      {
        if (currentMethodNode.body != null && currentMethodNode.body.statements != null)
          currentStatements = currentMethodNode.body.statements;
        else
          throw new CodeUpdatingException(GlobalResources.GetString("strCodeNotFormattedWellEnough"));
      }
      else if (Manager.CompiledNode is ProgramNode)
      {
        // use the statements of the program's main block
        ProgramNode node = Manager.CompiledNode as ProgramNode;

        if (node.block != null && node.block.block != null && node.block.block.statements != null)
          currentStatements = node.block.block.statements;
        else
          throw new CodeUpdatingException(GlobalResources.GetString("strCodeNotFormattedWellEnough"));
      }
      else
      {
        ElreviaIDE.UIService.ShowError(GlobalResources.GetString("strNoStatementsSelected"));
        return;
      }


      // find the first statement and move the cursor to it just to verify where we are
      Statement first = null;
      // The search starts from the statement list, so first is a statement at some depth inside
      // the current body.
      FindStartingStatement(currentStatements, ref first);

      // Rejects a selection that lies entirely before the first statement, or that starts on an
      // empty statement.
      if (first == null || endPos < first.startLoc || first.kind == Node.Kind.EmptyStatement)
      {
        ElreviaIDE.UIService.ShowError(GlobalResources.GetString("strNoStatementsSelected"));
        return;
      }

      Statement last = FindEndingStatement(first);

      if (last == null)
      {
        ElreviaIDE.UIService.ShowError(GlobalResources.GetString("strFailedToFindAStatement"));
        return;
      }

      //code selected by user
      IOTASourceEditor sourceEditor = Manager.Editor as IOTASourceEditor;
      IOTAEditView editView = sourceEditor.GetEditView(0);

      // Widened to take in a leading comment and any post-comments of the last statement, so
      // comments move with the code.
      extractStartingPos = first.startLoc;
      if (first.comment != null && first.comment.startLoc < extractStartingPos)
        extractStartingPos = first.comment.startLoc;

      extractEndingPos = last.endLoc;
      for (CommentNode comNode = last.comment; comNode != null; comNode = comNode.next)
      {
        if (comNode.isPostComment)
          extractEndingPos = comNode.endLoc;
      }

      OTACharPos charPos = editView.PosToCharPos(extractStartingPos);

      OTAEditPos editPos = new OTAEditPos();
      editView.ConvertPos(false, ref editPos, ref charPos);

      // The caret is placed at the extract start before BeginBlock, so the block runs from there
      // to the end position.
      editView.Position.Move(editPos.Line, editPos.Col);
      OTACharPos endCharPos = editView.PosToCharPos(extractEndingPos);
      editView.ConvertPos(false, ref editPos, ref endCharPos);

      IOTAEditBlock block = editView.Block;
      try
      {
        block.BeginBlock();
        try
        {
          editView.Position.Move(editPos.Line, editPos.Col);
        }
        finally
        {
          block.EndBlock();
        }
      }
      finally
      {
        if (block != null)
          Marshal.ReleaseComObject(block);
        block = null;
      }

      // make sure the highlighted text does not contain any errors
      Elrevia.Studio.Languages.Error[] errors = Manager.Errors;
      // Lines come from the char positions worked out above; an error counts when its start or
      // stop line falls inside the selected lines.
      int startline = charPos.Line;
      int endline = endCharPos.Line;
      foreach(Elrevia.Studio.Languages.Error err in errors)
      {
        if ((err.Start.Line >= startline && err.Start.Line <= endline) || (err.Stop.Line >= startline && err.Stop.Line <= endline))
        {
          ElreviaIDE.UIService.ShowError(GlobalResources.GetString("strCantExtractContainsErrors"));
          return;
        }
      }

      // make sure the highlighted text does not contain any calls to "with"
      if (FindWithStatement(currentStatements, first.startLoc))
      {
        ElreviaIDE.UIService.ShowError(String.Format(GlobalResources.GetString("strCantExtractContainsInvalid"),
          GlobalResources.GetString("strWithCall")));
        return;
      }

      // make sure the highlighted text does not contain any 
      // other calls that cannot be extracted
      string badStatement = FindInvalidateStatement(first, last);

      if (badStatement != null)
      {
        ElreviaIDE.UIService.ShowError(String.Format(GlobalResources.GetString("strCantExtractContainsInvalid"),
          badStatement));
        return;
      }

      ExtractMethodForm form = new ExtractMethodForm(Manager, currentMethodNode, first, last);

      try
      {
        ElreviaIDE.UIService.ShowDialog(form);
      }
      catch (System.Exception e)
      {
        ElreviaIDE.UIService.ShowError(e);
      }

      // Cleared so the next Invoke depends only on a fresh Update.
      currentMethodNode = null;
    }

    /// <summary>
    /// Depth-first search that returns a message naming the first construct that cannot be
    /// extracted, or null. It depends on extractStartingPos and extractEndingPos being set by
    /// Invoke, and on inLoop being reset by the caller.
    /// </summary>
    private string FindInvalidExpression(Node node)
    {
      if (node.kind == Node.Kind.Inherited)
        return GlobalResources.GetString("strInheritedCall");

      if (node.kind == Node.Kind.Call)
      {
        ProcedureType procedureType = (ProcedureType) node.type;

        if (procedureType != null)
        {
          // cant refactor code with nested procs embedded
          if (procedureType.Container is ProcedureType)
            return GlobalResources.GetString("strNestedProc");

          if (procedureType.ContainsFlag(ProcFlags.PF_EXIT))
            return GlobalResources.GetString("strExitCall");

          // Break and continue are allowed only inside a loop that is itself part of the
          // selection.
          if (!inLoop && procedureType.ContainsFlag(ProcFlags.PF_BREAK))
            return GlobalResources.GetString("strBreakCall");

          if (!inLoop && procedureType.ContainsFlag(ProcFlags.PF_CONTINUE))
            return GlobalResources.GetString("strContinueCall");
        }
      }
      else if (node.symbol != null && node.symbol.Kind == SymKind.SY_ONVAR)
      {
        // cant refactor code with on statements that use the variable
        // bug in delphiws OnVar class, that contains onBlock not onStat, so
        // we'll look for the Try instead
        Try tryStmt = (Try) ASTUpdater.FindContainerNodeOfType(CurrentStatements, node, typeof(Try));

        if (tryStmt == null)
          return GlobalResources.GetString("strTryUseVariable");

        // if the try came before the start of extract
        if (tryStmt.startLoc < extractStartingPos)
          return GlobalResources.GetString("strTryUseVariable");

        // if the stuff in the on statements is beyond the end of the
        // selection
        if (tryStmt.endLoc > extractEndingPos)
          return GlobalResources.GetString("strTryUseVariable");
      }

      // A node starting after the recorded loop end means the walk has left that loop.
      if (inLoop && node.startLoc > endLoop)
        inLoop = false;

      if (!inLoop)
      {
        inLoop = (node.kind == Node.Kind.For ||
          node.kind == Node.Kind.While ||
          node.kind == Node.Kind.Repeat);

        if (inLoop)
          endLoop = node.endLoc;
      }

      foreach (Node childNode in node)
      {
        string invalid = FindInvalidExpression(childNode);

        if (invalid != null)
          return invalid;
      }

      return null;
    }

    /// <summary>
    /// Checks each statement from first through last inclusive along the next chain; inLoop is
    /// reset so loop state never carries over between invocations.
    /// </summary>
    private string FindInvalidateStatement(Statement first, Statement last)
    {
      string invalid = null;
      inLoop = false;

      // walk through statements, looking for bad ones
      for (; first != last.next; first = first.next)
      {
        invalid = FindInvalidExpression(first);

        // if first has a non-null reason, its a failure
        if (invalid != null)
          return invalid;
      }

      return invalid;
    }

    /// <summary>
    /// Siblings are visited in source order, so the search stops at the first node that starts at
    /// or after startLoc. Only with-statements that begin before startLoc and extend past it are
    /// reported.
    /// </summary>
    private bool FindWithStatement(Node starting, int startLoc)
    {
      foreach (Node node in starting)
      {
        if (node.startLoc >= startLoc)
          return false;

        if (node.kind == Node.Kind.With && node.endLoc > startLoc)
          return true;

        if (node.ContainsOffset(startLoc))
          return FindWithStatement(node, startLoc);
      }

      return false;
    }

    protected override string GetKind()
    {
      return RefactoringKinds.ExtractMethodKind;
    }

    protected override int HelpContextId
    {
      get
      {
        return RefactoringHelpContextIds.ExtractMethodHelpContextId;
      }
    }
  }
}

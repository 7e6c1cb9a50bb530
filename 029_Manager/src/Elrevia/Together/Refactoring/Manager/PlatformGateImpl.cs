/*
 * Lets the shared refactoring code reach the IDE. The user home is the local application data
 * folder. A runnable is wrapped in an undoable command and handed to the IDE's command processor.
 * The wrapper runs the runnable and then synchronizes external changes into the model. Any
 * exception is logged instead of rethrown, and the runnable reference is dropped in every case.
 */
using System;
using com.elrevia.refactoring.gate;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Commands;

namespace Elrevia.Together.Refactoring.Manager
{
  class PlatformGateImpl : PlatformGate
  {
    String PlatformGate.getUserHome()
    {
      // Uses the per-user local application data folder, not the profile root, as the home
      // directory.
      String toReturn = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
      return toReturn;
    }

    void PlatformGate.wrapIntoUndoableCommand(java.lang.Runnable executor, String description)
    {
      Wrapper wrapper = new Wrapper(executor, description);
      CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(wrapper);
    }

    private class Wrapper : IUndoableCommand
    {
      private java.lang.Runnable _executor;
      private String _description;
      private Elrevia.Together.OpenAPI3.Undo.IUndoContext[] _undoContexts;

      public Wrapper(java.lang.Runnable executor, String description)
      {
        _executor = executor;
        _description = description;
        // An empty array, never null, is what GetUndoContexts returns.
        _undoContexts = new Elrevia.Together.OpenAPI3.Undo.IUndoContext[0];
      }

      #region ICommand Members

      void ICommand.Execute()
      {
        try
        {
          _executor.run();
          // Reached only when run completes without throwing.
          ModelAccess.getInstance().synchronizeExternalChanges();
        }
        catch (Exception ex)
        {
            com.elrevia.refactoring.api.Logger.getLogger().severe(new Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
        }
        finally
        {
          // Runs on success and failure alike, so a second Execute finds no runnable.
          _executor = null;
        }
      }

      #endregion

      #region IUndoableCommand Members

      String IUndoableCommand.Description
      {
        get { return _description; }
      }

      Elrevia.Together.OpenAPI3.Undo.IUndoContext[] IUndoableCommand.GetUndoContexts()
      {
        return _undoContexts;
      }

      #endregion
    }
  }
}

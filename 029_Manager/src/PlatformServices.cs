/*
 * Implements the refactoring engine's platform gate. The user home maps to the local application
 * data folder. Engine work handed over as a Runnable is executed as an undoable IDE command
 * through the command processor.
 */
using System;

using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.OpenAPI3.Model.Elements;

using com.elrevia.refactoring.api;
using com.elrevia.refactoring.gate;

using Elrevia.Together.Refactoring.Platform.Diagnostic;


internal class PlatformServices : PlatformGate {
    String PlatformGate.getUserHome() {
        String home = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        return home;
    }

    void PlatformGate.wrapIntoUndoableCommand(java.lang.Runnable executor, String description) {
        RunnableCommand ucw = new RunnableCommand(executor, description);
        CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(ucw);
    }

    /// <summary>
    /// Runs the Runnable and then synchronizes the model with external changes. It reports no undo
    /// contexts. If run throws, the synchronization is skipped and the exception is logged, not
    /// rethrown. The executor is cleared in finally, so a second Execute only logs an exception.
    /// </summary>
    private class RunnableCommand : IUndoableCommand {
        
        private java.lang.Runnable executor;
        private String description;
        
        private IUndoContext[] undoContexts;
        
        public RunnableCommand(java.lang.Runnable executor, String description) : base() {
            this.executor = executor;
            this.description = description;
            undoContexts = new IUndoContext[0];
        }

        String IUndoableCommand.Description {
            get {
                return description;
            }
        }

        IUndoContext[] IUndoableCommand.GetUndoContexts() {
            return undoContexts;
        }

        void ICommand.Execute() {
            try {
                executor.run();
                ModelAccess.getInstance().synchronizeExternalChanges();
            } catch (System.Exception e) {
                Logger.getLogger().severe(new JavaThrowable(e));
            } finally {
                executor = null;
            }
        }
    }
}

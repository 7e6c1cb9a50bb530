/*
 * Runs commands while the IDE's modal windows are disabled, and restores them in finally. Plain
 * commands run inside a model transaction batch through executeCommand. Undoable commands go to
 * the undo service, which is looked up lazily. Exceptions are traced and not rethrown.
 */
using System;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.Core.Commands
{
    /// <summary>
    /// Implementation of the command processor.
    /// </summary>
    internal class CommandProcessor : ICommandProcessor
    {
		#region Fields 
		
		private IUndoService iUndoService = null;	// The ITogether Undo/Redo service
		
		#endregion // Fields
		
		#region ICommandProcessor Members
		
		/// <see cref="Elrevia.Together.OpenAPI3.Commands.ICommandProcessor.ExecuteCommand"/>
		public void ExecuteCommand(ICommand command)
		{
			IdeService.Instance.DisableWindowsModal(true);
			try
			{
				// The command is the batch's only argument, which executeCommand reads back as
				// args[0].
				ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(
					new ModelBatch(executeCommand), new object[] {command}
				);
			}
			catch(Exception exc)
			{
				DebugMonitor.TraceException(this, exc);
			}
			finally
			{
				IdeService.Instance.DisableWindowsModal(false);
			}
		}

		/// <see cref="Elrevia.Together.OpenAPI3.Commands.ICommandProcessor.ExecuteUndoableCommand"/>
		public void ExecuteUndoableCommand(IUndoableCommand command)
		{
			IdeService.Instance.DisableWindowsModal(true);
			try
			{
				UndoService.ExecuteUndoableCommand(command);
			}
			catch(Exception exc)
			{
				DebugMonitor.TraceException(this, exc);
			}
			finally
			{
				IdeService.Instance.DisableWindowsModal(false);
			}
		}

		#endregion
		
		// Executes the command - called within a batch
		private object executeCommand(params object[] args)
		{
			// The "as" cast leaves command null for a non-command argument, so nothing runs and
			// the batch still gets null.
			ICommand command = args[0] as ICommand;
			
			if(command != null)
			{
				command.Execute();
			}
			
			return null;
		}
		
		#region Properties
		
		// Gets the IUndoService in a lazy fashion 
		protected IUndoService UndoService
		{
			get 
			{
				// A null lookup result is not cached, so the service is requested again on the
				// next access.
				if (iUndoService == null)
				{
					iUndoService = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
				}
				return iUndoService; 
			}
		}
		
		#endregion // Properties
    }
}

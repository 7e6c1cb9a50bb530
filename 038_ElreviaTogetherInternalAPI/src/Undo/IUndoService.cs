using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Undo;

namespace Elrevia.Together.InternalAPI.Undo
{
	/// <summary>
	/// Raised by the undo service before and after it applies an undo or redo unit.
	/// </summary>
	public delegate void UndoEventHandler(object sender);

	/// <summary>
	/// The undo service: runs undoable commands, records the files that its providers saw change
	/// as undo units, and hands out one undo manager per undo context.
	/// </summary>
	public interface IUndoService
	{
		void AddUndoProvider(IUndoProvider undoProvider);
		void RemoveUndoProvider(IUndoProvider undoProvider);
		IUndoManager GetUndoManager(IUndoContext context);
		IUndoUnit ExecuteUndoableCommand(IUndoableCommand command);
		event UndoEventHandler OnUndoStarting;
		event UndoEventHandler OnUndoFinished;
	}

	/// <summary>
	/// Undo and redo of the units that apply in one undo context.
	/// </summary>
	public interface IUndoManager
	{
		bool CanUndo();
		bool CanRedo();
		void Undo();
		void Redo();
		void Undo(int count);
		void Redo(int count);
		IUndoUnit[] GetUndoUnits();
		IUndoUnit[] GetRedoUnits();
		void Dispose();
	}

	/// <summary>
	/// The file states that one undoable command left behind.
	/// </summary>
	public interface IUndoUnit
	{
		string Description { get; }
		bool IsApplicable(IUndoContext context);
		bool CanDo();
		void Do();
	}
}

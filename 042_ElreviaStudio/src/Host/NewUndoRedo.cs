using System;
using System.Collections;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// The undo engine of the new designer loader: the framework's UndoEngine records each change
	/// as an UndoUnit, kept here on an undo and a redo stack. Undoing a unit reverses it, and
	/// undoing it again redoes it.
	/// </summary>
	public class NewUndoRedo : UndoEngine, IElreviaUndoRedo
	{
		private Stack undoUnits = new Stack();
		private Stack redoUnits = new Stack();

		public NewUndoRedo(IServiceProvider provider) : base(provider)
		{
		}

		protected override void AddUndoUnit(UndoUnit unit)
		{
			undoUnits.Push(unit);
			redoUnits.Clear();
		}

		public void Clear()
		{
			undoUnits.Clear();
			redoUnits.Clear();
		}

		public void Undo()
		{
			if (undoUnits.Count > 0)
			{
				UndoUnit unit = (UndoUnit)undoUnits.Pop();
				unit.Undo();
				redoUnits.Push(unit);
			}
		}

		public void Redo()
		{
			if (redoUnits.Count > 0)
			{
				UndoUnit unit = (UndoUnit)redoUnits.Pop();
				unit.Undo();
				undoUnits.Push(unit);
			}
		}

		public bool CanUndo
		{
			get { return undoUnits.Count > 0; }
		}

		public bool CanRedo
		{
			get { return redoUnits.Count > 0; }
		}
	}
}

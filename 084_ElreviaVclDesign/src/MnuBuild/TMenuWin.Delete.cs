using System;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.MnuBuild
{
	/// <summary>
	/// Deleting items from a menu window (no file held these; written from their callers over the
	/// window's own steps: CollectSelections, CheckSelectionsDeletable, FreeSelectedMenuItems,
	/// RemoveSelectedWindows, CloseSubmenu, RestoreSelections).
	/// </summary>
	public partial class TMenuWin
	{
		/// <summary>
		/// The Delete key: the selected items are deleted (FreeItems: their menu items freed, which
		/// an inherited item refuses, and the designer told). Reselect selects the item now at the
		/// lowest deleted position; a drop-down left with no items closes.
		/// </summary>
		public void DeleteSelectedItems(TMenuItemWin Sender, bool FreeItems, bool Reselect)
		{
			SelectionState State = default(SelectionState);
			State.Sender = Sender;
			CollectSelections(this, ref State);
			if (State.Selections != null)
				DeleteItems(ref State, FreeItems, Reselect);
		}

		/// <summary>An item the designer deleted: its panel goes (the item itself only when FreeItems).</summary>
		public void ItemDeleted(TMenuItemWin Item, bool FreeItems, bool Reselect)
		{
			SelectionState State = default(SelectionState);
			State.Selections = new TMenuItemWin[] { Item };
			State.LowIdx = IndexOfItemWindow(Item);
			DeleteItems(ref State, FreeItems, Reselect);
		}

		private void DeleteItems(ref SelectionState State, bool FreeItems, bool Reselect)
		{
			if (FreeItems)
			{
				CheckSelectionsDeletable(ref State);
				FreeSelectedMenuItems(ref State);
			}
			RemoveSelectedWindows(this, ref State);
			if (parentWindow != null && WorkMenu != null && WorkMenu.Count == 0)
				CloseSubmenu(this);
			else if (Reselect)
				RestoreSelections(ref State, this);
			else
			{
				ResetAllSelections();
				UpdateMenuAssignments();
			}
			if (FreeItems && Unit.MenuEditor.Designer != null)
				Unit.MenuEditor.Designer.Modified();
		}
	}
}

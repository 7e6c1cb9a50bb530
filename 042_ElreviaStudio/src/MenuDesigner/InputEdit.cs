using System.Windows.Forms;

namespace Elrevia.Studio.MenuDesigner
{
	using Elrevia.Native;

	/// <summary>
	/// Intercepts keystrokes from the Input Box
	/// </summary>
	internal class InputEdit: TextBox  
	{
		#region "data members"
		private DesignerItem currentItem;
		#endregion
		#region "properties"
		public DesignerItem CurrentItem
		{
			get	{return currentItem;	}
			set	{currentItem = value;	}
		}
		#endregion
		#region "protected methods"
		/// <summary>
		/// Returns true when the key was handled here. Arrow and Enter keys store the box text in
		/// the selected item before moving the selection.
		/// </summary>
		protected virtual bool ProcessAnyKey(Keys Key, bool KeyDown, bool Repeat)
		{
			bool ret = false;
			MenuEditor designer = Parent as MenuEditor;
			short control;

			switch (Key)
			{
				case Keys.Return: // it's an Enter *** 0x0d in ascii
					//can't call caption changed since we don't actually do anything
					if(designer != null)
					{
						if (designer.SelectedItem != null)
						{
							designer.SelectedItem.Caption = Text;
							designer.SelectedItem.WasEdited = false;
						}
					}
					// designer is used here without its null check, so the parent must be a
					// MenuEditor.
					Globals.SelectNextItem(designer.SelectedItem, Globals.ItemDirection.idDown);
					Visible = false;
					designer.Refresh();
					ret = true;
				break;

				case Keys.Up:
					if (designer != null)
					{
						if (designer.SelectedItem != null)
						{
							designer.SelectedItem.Caption = Text;
							designer.SelectedItem.WasEdited = false;
						}
					}
					Globals.SelectNextItem(designer.SelectedItem, Globals.ItemDirection.idUp);
					ret = true;
				break;

				case Keys.Down:
					if (designer != null)
					{
						if (designer.SelectedItem != null)
						{
							designer.SelectedItem.Caption = Text;
							designer.SelectedItem.WasEdited = false;
						}
					}
					Globals.SelectNextItem(designer.SelectedItem, Globals.ItemDirection.idDown);
					ret = true;
				break;

				case Keys.Left:
					// check if we have the shift key down
					control = Win32.GetKeyState((short)Keys.ShiftKey);
					if (control >= 0)
					{
						if (SelectionStart > 0)
						{
							SelectionStart -=1;
							SelectionLength = 0;
						}
						else
						{
							SelectionLength =0;
						}
					}
					else
					{
						if (SelectionStart > 0)
						{
							SelectionStart -=1;
							SelectionLength +=1;
						}
					}
					ret = true;
				break;

				case Keys.Right:
					// check if we have the shift key down
					control = Win32.GetKeyState((short)Keys.ShiftKey);
					if (control >= 0)
					{
						if (SelectionStart < Text.Length)
						{
							SelectionStart +=1;
							SelectionLength = 0;
						}
						else
						{
							SelectionLength =0;
						}
					}
					else
					{
						if (SelectionStart < Text.Length)
						{
							SelectionLength +=1;
						}
					}
					ret = true;
				break;
			
				// Clipboard letters count as handled only with Ctrl down; otherwise they fall
				// through as ordinary typing.
				case Keys.V: 
					control = Win32.GetKeyState((short)Keys.ControlKey);
					if (control < 0) 
					{
						Paste();
						ret = true;
					}
				break;
			
				case Keys.C:
					control = Win32.GetKeyState((short)Keys.ControlKey);
					if (control < 0) 
					{
						Copy();
						ret = true;
					}
				break;
				
				case Keys.X: 
					control = Win32.GetKeyState((short)Keys.ControlKey);
					// if we have the control key down
					if (control < 0) 
					{
						Cut();
						ret = true;
					}
				break;

				case Keys.W:
				break;
			} // keydata
			return ret;
		}
		#endregion

		#region "message handling"

		/// <summary>
		/// Processes a command key.
		/// Msg: A System.Windows.Forms.Message, passed by reference, that represents the
		/// window message to process. The possible values for (Msg.WParam) are defined by
		/// System.Windows.Forms.Keys.
		/// keyData: One of the System.Windows.Forms.Keys values that represents the
		/// key to process.
		/// </summary>
		/// <param name="Msg"></param>
		/// <param name="KeyData"></param>
		/// <returns>true if the character was processed by the control: otherwise, false</returns>
		protected override bool ProcessCmdKey(ref Message Msg, Keys KeyData)
		{
			bool ret = false;
			// Only messages addressed to this box are handled here; everything else goes to the
			// base handler.
			if (Control.FromHandle(Msg.HWnd) == this)
			{
				switch (Msg.Msg)
				{
					case Win32.WM_KEYDOWN:
					case Win32.WM_SYSKEYDOWN:
					case Win32.WM_CHAR:
						int lParam = (int) Msg.LParam;			// turn into an int:
						// Bit 30 of lParam is the previous key state, so it is set on auto-repeat.
						bool repeat = ((lParam & 0x40000000) != 0);
						Keys key = (Keys) (int) Msg.WParam;
						// Delete, Left and Right go straight to the default window procedure and
						// are marked handled so the base never processes them.
						if (key == Keys.Delete || key == Keys.Left || key == Keys.Right)
						{
							// edit controls:
							DefWndProc(ref Msg);		// let the edit control handle delete and cursor keys w/o causing a ding
							ret = true;
						}
						else
						{
							ret = ProcessAnyKey(key, true, repeat);
						}
					break;
				}
			}

			if (!ret)
			{
				ret = base.ProcessCmdKey(ref Msg, KeyData);
			}
			return ret;
		}
		
		protected override bool ProcessKeyEventArgs(ref Message Msg)
		{
			bool ret = false;
			if (Control.FromHandle(Msg.HWnd) == this)
			{
				switch (Msg.Msg)
				{
					// Enter is swallowed so the edit does not beep; every typed character also
					// reopens the current item's submenu designer.
					case Win32.WM_CHAR:
						int wParam = (int) Msg.WParam;

						if (wParam == (int)Keys.Enter)
						{
							ret = true;
						}
						if (currentItem !=null)
						{
							currentItem.Designer.ShowSubMenuDesigner(currentItem);
						}
					break;
				}
			}
			if (!ret)
			{
				ret = base.ProcessKeyEventArgs (ref Msg);
			}
			return ret;
		}
		#endregion
	}
}

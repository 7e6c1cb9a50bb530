/*
 * A TextBox that turns editing shortcuts into window messages delivered straight to the base
 * WndProc. It also implements IEditMenuAction, reporting copy, cut and delete as available only
 * when text is selected and paste only when the clipboard holds text. Menu actions map onto the
 * TextBox's built-in operations. Redo is never available: CanRedo returns false and Redo does
 * nothing.
 */
using System;
using Elrevia.Together.InternalAPI.IDEInterop;
using System.Windows.Forms;



namespace Elrevia.Together.DrawingSurface.InplaceEditor
{
	/// <summary>
	/// Extends text box to handle editing accelerators and edit menu actions.
	/// </summary>
	internal class TextBoxEditor : System.Windows.Forms.TextBox, IEditMenuAction
    {
        /// <summary>
        /// Window message ids for key-down and character input. The act &gt; 0 test relies on both
        /// being positive.
        /// </summary>
        private static int WM_KEYDOWN = 256;
        private static int WM_CHAR = 258;

		internal bool OnTranslateAccelerator(Keys key)
		{
			bool supper = false;
			KeyEventArgs k = new KeyEventArgs(key);

            // Stays 0 when no shortcut matches, which makes the method return false.
            int act = 0;
			IntPtr wParam = System.IntPtr.Zero;
			// KeyCode is the key without modifier bits. Shift, Control and Alt are read from the
			// same KeyEventArgs.
			switch (k.KeyCode)
            {
			case System.Windows.Forms.Keys.Insert:
				// Only Shift alone or Control alone with Insert matches. Other combinations leave
				// act at 0.
				if (k.Shift && !k.Control && !k.Alt)
                    //paste
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(22);
                }
                else if (k.Control && !k.Shift && !k.Alt)
                    //copy
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(3);
                }
				break;
			case System.Windows.Forms.Keys.Delete:
				// Any Delete that is not exactly Shift+Delete, including Ctrl+Delete or
				// Alt+Delete, becomes a plain Delete key-down.
				if (k.Shift && !k.Control && !k.Alt)
                    //cut
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(24);
                }
                else
                    //delete
                {
                    act = WM_KEYDOWN;
                    wParam = new IntPtr(46);
                }
				break;
			case System.Windows.Forms.Keys.X:
				if (k.Control && !k.Shift && !k.Alt)
                    //cut
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(24);
                }
				break;
			case System.Windows.Forms.Keys.C:
				if (k.Control && !k.Shift && !k.Alt)
                    //copy
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(3);
                }
				break;
			case System.Windows.Forms.Keys.V:
				if (k.Control && !k.Shift && !k.Alt)
                    //paste
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(22);
                }
				break;
			case System.Windows.Forms.Keys.A:
				if (k.Control && !k.Shift && !k.Alt)
                    //all
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(1);
                }
				break;
			case System.Windows.Forms.Keys.Z:
				if (k.Control && !k.Shift && !k.Alt)
                    //undo
                {
                    act = WM_CHAR;
                    wParam = new IntPtr(26);
                }
				break;
			// B, W and Y are listed but leave act at 0, so they are reported as not handled.
			case System.Windows.Forms.Keys.B:
				break;
			case System.Windows.Forms.Keys.W:
				break;
			case System.Windows.Forms.Keys.Y:
				break;
			}

			if (act > 0) {
                // The message is delivered synchronously through base.WndProc, so the edit has
                // taken effect before the method returns. Reading Handle creates the window handle
                // if it does not exist yet.
                Message m = Message.Create(this.Handle, act, wParam, System.IntPtr.Zero);
                base.WndProc(ref m);
 
				// Tells the caller the key was consumed, so it should not be processed further.
				supper = true;
			}

			return supper;
		}

        public bool CanCopy
        {
            get
            {
                // Copy, cut and delete availability all depend on a non-empty selection.
                return this.SelectionLength > 0;
            }
        }

        public bool CanDelete
        {
            get
            {
                return this.SelectionLength > 0;
            }
        }

        public bool CanRedo
        {
            get
            {
                return false;
            }
        }

        public bool CanPaste
        {
            get
            {
                // The clipboard is queried on every read. With autoConvert true, data convertible
                // to text also counts.
                IDataObject DataObject = System.Windows.Forms.Clipboard.GetDataObject();
                if (DataObject == null)
                    return false;
                else
                    return DataObject.GetDataPresent(DataFormats.Text, true);
            }
        }

        public void Delete()
        {
            // Sends the same key-down message as the unmodified Delete accelerator.
            Message m = Message.Create(this.Handle, WM_KEYDOWN, (IntPtr)46, IntPtr.Zero);
            base.WndProc(ref m);
        }

        bool IEditMenuAction.CanUndo
        {
            get
            {
                // Explicit implementation that forwards to TextBoxBase.CanUndo.
                return this.CanUndo;
            }
        }

        public bool CanCut
        {
            get
            {
                return this.SelectionLength > 0;
            }
        }

        void IEditMenuAction.Copy()
        {
            // The explicit interface methods from here on call the matching TextBoxBase
            // operations.
            this.Copy();
        }

        void IEditMenuAction.Cut()
        {
            this.Cut();
        }

        public void Redo()
        {
        }

        void IEditMenuAction.Paste()
        {
            this.Paste();
        }

        void IEditMenuAction.SelectAll()
        {
            this.SelectAll();
        }

        void IEditMenuAction.Undo()
        {
            this.Undo();
        }
	}
}

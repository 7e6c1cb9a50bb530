using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.IDEInterop;


namespace Elrevia.Together.DrawingSurface.InplaceEditor
{
	/// <summary>
	/// Creates a multi-line editor to enter larger text.
	/// </summary>
	public class TextAreaInplaceEditor : IInplaceEditor
	{
		/// <summary>
		/// Backing delegates for the three events. Each is null while nobody is subscribed.
		/// </summary>
		private InplaceEventHandler InplaceFinishedEvent;
		private InplaceEventHandler InplaceFocusLostEvent;
		private InplaceEventHandler InplaceCanceledEvent;

		private TextAreaControl myTextArea;

		public TextAreaInplaceEditor()
		{
            // The editor owns one TextAreaControl for its lifetime. getControl always hands out
            // this same instance.
            myTextArea = new TextAreaControl();
			//listen to focus events
			myTextArea.TextBox.KeyDown += new KeyEventHandler(this.handleKeyDown);
            myTextArea.TextBox.LostFocus += new System.EventHandler(this.handleFocusLost);
            myTextArea.ApplyBt.Click += new System.EventHandler(this.applyClicked);
            myTextArea.CancelBt.Click += new System.EventHandler(this.cancelClicked);
        }

        /// <summary>
		/// IInplaceEditor
		/// </summary>
		/// <returns></returns>
		public string Type
		{
			get
			{
				return "TextArea";
			}
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		public event InplaceEventHandler InplaceFinished
		{
			// Synchronized locks on this editor instance for each add and remove.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				InplaceFinishedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				InplaceFinishedEvent -= value;
			}
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		public event InplaceEventHandler InplaceFocusLost
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				InplaceFocusLostEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
            {
				InplaceFocusLostEvent -= value;
			}
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		public event InplaceEventHandler InplaceCanceled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				InplaceCanceledEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				InplaceCanceledEvent -= value;
			}
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		public string Value
		{
			get
			{
				return myTextArea.TextBox.Text;
			}
			set
			{
				myTextArea.TextBox.Text = value;
				// Selecting the new text means the first keystroke replaces it.
				myTextArea.TextBox.SelectAll();
			}
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		public string ToolTip
		{
			get
			{
				return myTextArea.ToolTip.GetToolTip(myTextArea.TextBox);
			}
			set
			{
				myTextArea.ToolTip.SetToolTip(myTextArea.TextBox, value);
			}
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		/// <returns></returns>
		public Control getControl()
		{
			return myTextArea;
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		/// <param name="bounds"></param>
		public void setBounds(Rectangle bounds)
		{
			// Bounds are assigned as given. The control's SizeChanged handler then raises width
			// and height to at least 70x30.
			myTextArea.Bounds = bounds;
		}

		/// <summary>
		/// IInplaceEditor
		/// </summary>
		/// <param name="font"></param>
		public void setFont(Font font)
		{
			myTextArea.TextBox.Font = font;
		}

		/// <summary>
		///IInplaceEditor
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool OnTranslateAccelerator(Keys key)
		{
			return myTextArea.OnTranslateAccelerator(key);
		}

        public IEditMenuAction EditMenuAction
        {
            get
            {
                // The text box itself serves the edit menu.
                return myTextArea.Editor;
            }
        }

		private void handleKeyDown(object sender, KeyEventArgs e) 
		{
			// Escape cancels. Plain Enter is left to the text box, which inserts a line break;
			// only Shift+Enter or Ctrl+Enter finishes.
			switch (e.KeyCode)
			{
				case Keys.Escape:
					fireInplaceCanceled();
					break;
				case Keys.Enter:
					if (e.Shift || e.Control)
						fireInplaceFinished();
					break;
			}
		}

		/// <summary>
		/// Fires that the editing was canceled without changes.
		/// </summary>
		private void cancelClicked(object sender, System.EventArgs e)
		{
			fireInplaceCanceled();
		}

		/// <summary>
		/// Closes the Control and submits the enterd text.
		/// </summary>
		private void applyClicked(object sender, System.EventArgs e)
		{
			fireInplaceFinished();
		}

		/// <summary>
		/// Fires that the focus has been lost altough neither apply nor cancel button
		/// have been clicked.
		/// </summary>
		private void handleFocusLost(object sender, System.EventArgs e) 
		{
			// Focus moving to either button is not reported as lost, so a click on apply or cancel
			// decides the outcome instead of a focus-lost event.
			if (!myTextArea.ApplyBt.Focused && !myTextArea.CancelBt.Focused) 
				fireInplaceFocusLost();
		}

		/// <summary>
		/// Fires an InplaceFinishedEvent.
		/// </summary>
		private void fireInplaceFinished()
		{
			// Raised with the editor itself, so handlers can read the text through Value.
			if (InplaceFinishedEvent != null)
				InplaceFinishedEvent(this);
		}

		/// <summary>
		/// Fires a InplaceFocusLostEvent.
		/// </summary>
		private void fireInplaceFocusLost()
		{
			if (InplaceFocusLostEvent != null)
				InplaceFocusLostEvent(this);
		}

		/// <summary>
		/// Fires a InplaceCanceledEvent.
		/// </summary>
		private void fireInplaceCanceled()
		{
			if (InplaceCanceledEvent != null)
				InplaceCanceledEvent(this);
		}
	}
}

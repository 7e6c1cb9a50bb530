using System;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.InternalAPI.UI.Progress;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Studio.Together.Impl.Progress
{
	/// <summary>
	/// This class defines an object for displaying a progress dialog.
	/// </summary>
	internal class QUAVABEXIdeProgressImpl : IIdeProgress
	{
		/// <summary>
		/// The bar never has more than 1000 steps; larger totals are scaled down into this range.
		/// </summary>
		static private int base_total = 1000;

		private int count = 0;
		private int bar_count = 0;
		private int max_count;
		private int bar_max;
		private string label = null;
		private bool started = true;
		private bool animate = false;
		private bool cancel = false;
		private string formatting = null;
		private ProgressDialog dlg;
		private Timer timer;
		private bool assignedByMe = false;

		/// <summary>
		/// This class defines the new instance of QUAVABEXIdeProgress instance and builds the dialog.
		/// </summary>
		/// <param name="cancelable">
		/// boolean value indicating if the dialog is to contain a cancel button.
		/// </param>
		/// <param name="total">
		/// int value which represents the maximum value of the progress bar.
		/// </param>
		/// <param name="labelFormat">
		/// The format of the text that will be displayed under the progress bar
		/// </param>
		/// <param name="delay">
		/// The delay interval before showing the progress dialog.
		/// </param>
		/// <param name="animated">
		/// boolean value indicating if the progress bar is to be animated, creating the feel of constant progress.
		/// </param>
		public QUAVABEXIdeProgressImpl(bool cancelable, int total,  string labelFormat, int delay, bool animated)
		{
			started = true;

			animate = animated; 

			max_count = total;

			// For example total 50000 gives bar_max 1000, while total 200 gives bar_max 200.
			if (max_count > base_total) 
				bar_max = base_total;
			else
				bar_max = max_count;

			formatting = labelFormat; 

			if (animated) StartAnimation();
        
			if (cancelable) 
			{
				// Windows modal handling stays disabled from here until Stop or the dialog closing
				// turns it back on, once only, as guarded by assignedByMe.
				assignedByMe = true;
				IdeService.Instance.DisableWindowsModal( true );
				dlg = new ProgressDialog(bar_max);           
				dlg.Closing += new System.ComponentModel.CancelEventHandler(dlg_Closing);
				// A hidden form parented to the IDE becomes the owner, so the dialog is owned
				// within the IDE window.
				Form dummy = new Form();
				dummy.Text = "Dummy form";
				IdeService.Instance.AssignParent( dummy );
				dlg.Owner = dummy;
				// With a positive delay the dialog is shown only when the timer fires, and not at
				// all if Stop has cleared Started before then.
				if ( delay > 0 )
				{
					timer = new Timer();
					timer.Interval = delay;
					timer.Tick += new EventHandler(timer_Tick);
					timer.Enabled = true;
				}
				else
				{
					ShowDialog();
				}
			}
		}

		private void ShowDialog()
		{
			if ( Started )
				dlg.Show();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// The timer is disabled first so the dialog is shown only once.
			timer.Enabled = false;
			ShowDialog();
		}

		/// <summary>
		/// Gets or sets the cancel status of the progress
		/// </summary>
		/// <value>
		///		boolean value indicating if the process should be canceled.
		/// </value>
		public bool CancelRequested
		{
			get	{ return cancel; }	
			set	{ cancel = value; }
		}

		/// <summary>
		/// Gets or sets the count of the progress
		/// </summary>
		/// <value>
		/// int value which represents the current value of the progress.
		/// </value>
		public int Count
		{
			get { return count; }
			set 
			{ 
				count = value; 
				// Scales count into 0..bar_max using long arithmetic to avoid int overflow; for
				// example count 25000 of 50000 gives 500 of 1000. A total of zero throws
				// DivideByZeroException.
				bar_count = (int)(((long)value * bar_max) / max_count);
				UpdateProgress();
			}
		}

		/// <summary>
		/// Gets or sets the label text of the progress.
		/// </summary>
		/// <value>
		/// string value representing the text to be displayed under the progress bar.
		/// </value>
		public string Label
		{
			get { return label; }
			set 
			{ 
				label = value; 
				UpdateProgress();
			}
		}

		/// <summary>
		/// Sets the new count and label values of the progress.
		/// </summary>
		/// <param name="count">
		/// int value representing the new current value of the progress.
		/// </param>
		/// <param name="label">
		/// new string value used in the label.
		/// </param>
		public void SetProgress(int count, string label)
		{
			this.count = count;
			this.bar_count = (int)(((long)count * bar_max) / max_count);
			this.label = label;

			UpdateProgress();
		}

		/// <summary>
		/// Stops the progress.
		/// </summary>
		public void Stop()
		{
			if (animate) 
				StopAnimation();
			started = false;
			if( assignedByMe )
			{
				IdeService.Instance.DisableWindowsModal( false );
				assignedByMe = false;
			}
			// When the user has already closed the dialog, CancelRequested is set and it is not
			// closed again.
			if ( null != dlg && !CancelRequested )
				dlg.Close();
		}

		/// <summary>
		/// Gets or sets the Started flag of the progress
		/// </summary>
		/// <value>
		/// boolean true if the progress started, otherwise false.
		/// </value>
		public bool Started
		{
			get { return started; }
			set { started = value; }
		}

		/// <summary>
		/// Closing the dialog by any means, the cancel button included, counts as a cancel request.
		/// </summary>
		private void dlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( assignedByMe )
			{
				IdeService.Instance.DisableWindowsModal( false );
				assignedByMe = false;
			}
			CancelRequested = true;
		}
		/// <summary>
		/// Updates the progress using the label and the relevant count.
		/// </summary>
		private void UpdateProgress()
		{
			if ( Started )
			{
				lock ( this ) 
				{			
					// Updates stop once a cancel is requested, and the non-cancelable form never
					// has a dialog.
					if ( null != dlg && !CancelRequested )
						dlg.Progress( bar_count, FormattedLabel );
				}
			}
		}

		/// <summary>
		/// Gets the formatted label.
		/// </summary>
		protected string FormattedLabel
		{
			get 
			{
				string lbl;
				// Format arguments: {0} is the count, {1} the total, {2} the label and {3} the
				// integer percent; for example 30 of 120 gives 25.
				if( formatting != null ) 
					lbl = string.Format( formatting, Count, max_count, Label,
                                     Count * 100 / max_count );
				else
					lbl = (Label == null) ? "" : Label;
				return lbl;
			}
		}

		private void StartAnimation()
		{
		}
		
		private void StopAnimation()
		{

		}

	}
}

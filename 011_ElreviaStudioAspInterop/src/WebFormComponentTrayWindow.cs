using Elrevia.Studio.Host;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#pragma warning disable 0169
#pragma warning disable 0649

namespace Elrevia.Studio.AspInterop
{
	/// <summary>Implements the user control that holds the WebFormComponentTray</summary>
	internal class WebFormComponentTrayWindow : System.Windows.Forms.UserControl
	{
		System.Windows.Forms.Control webFormComponentTray;
		private System.ComponentModel.Container components;

		internal WebFormComponentTrayWindow(System.Windows.Forms.Control webFormComponentTray)
		{
		    InitializeComponent();
		    // Starts hidden; showing the tray is left to the code that owns this window.
		    this.Visible = false;

			this.webFormComponentTray = webFormComponentTray;
			// Filling the client area makes the tray take the whole window and track its size.
			webFormComponentTray.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(webFormComponentTray);
		}

		/// <summary>Send GotFocus to the WebFormComponentTray control.</summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// Transfer focus to the our contained WebFormComponentTray.
			if (webFormComponentTray != null)
			{
				// Focus goes straight to the hosted tray so keyboard input reaches it rather than
				// this wrapper.
				webFormComponentTray.Focus();
			} 
			else
			{
				// Without a tray the normal GotFocus handling is kept.
				base.OnGotFocus(e);
			}
		}

		/// <summary>
		/// Dispose any resources we're using.
		/// </summary>
		/// <param name="disposing">True if Dispose() called explicitly</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
		    this.AccessibleDescription = "";
		    this.AccessibleName = "";
		    this.AllowDrop = true;
		    this.BackColor = System.Drawing.SystemColors.Window;
		    this.Name = "WebFormComponentTrayWindow";
		}
		#endregion
	}
}

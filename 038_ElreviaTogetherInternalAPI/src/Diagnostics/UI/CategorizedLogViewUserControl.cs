/*
 * Base view that puts trace records into tabs, one tab per key returned by the subclass's
 * GetCategory. Each tab holds a LogUserControl docked to fill the page, and that control gets
 * every record with the same key. The dictionary links each key to its control, and Clear empties
 * the tabs and the dictionary together so they stay in step.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	
	using Elrevia.Together.InternalAPI.Diagnostics;
	
	
	/// <summary>
	/// Summary description for CategorizedLogViewUserControl.
	/// </summary>
	internal abstract class CategorizedLogViewUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.TabControl m_TabControl;

		/// <summary>
		/// The keys are GetCategory results, and each control sits on a tab page titled with the
		/// same key.
		/// </summary>
		protected Dictionary<string, LogUserControl> m_CategoriedDictionary = new Dictionary<string, LogUserControl>();

		/// <summary>
		/// It is called several times for each AddTrace, so it must return the same value for the
		/// same record. A null result cannot be used as a dictionary key.
		/// </summary>
		protected abstract string GetCategory(Log.TraceRecord Trace);
	
		public CategorizedLogViewUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void Clear()
		{
			m_TabControl.TabPages.Clear();
			// Both are cleared together, so the next record for any key builds a fresh tab.
			m_CategoriedDictionary.Clear();
		}

		public void AddTrace(Log.TraceRecord Trace)
		{
			LogUserControl LogControlValue = null;
		
			// The first record for a key creates and registers its tab. Later records reuse that
			// tab's control.
			if (m_CategoriedDictionary.ContainsKey(GetCategory(Trace)))
			{
				LogControlValue = m_CategoriedDictionary[GetCategory(Trace)];
			}
			else
			{
				TabPage NewTabPageValue = new TabPage(GetCategory(Trace));
				LogControlValue = new LogUserControl();
				LogControlValue.Dock = System.Windows.Forms.DockStyle.Fill;
				NewTabPageValue.Controls.Add(LogControlValue);
				m_TabControl.TabPages.Add(NewTabPageValue);
				m_CategoriedDictionary.Add(GetCategory(Trace), LogControlValue);
			}
			
			LogControlValue.AddTrace(Trace);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_TabControl = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// m_TabControl
			// 
			this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TabControl.Location = new System.Drawing.Point(0, 0);
			this.m_TabControl.Name = "m_TabControl";
			this.m_TabControl.SelectedIndex = 0;
			this.m_TabControl.Size = new System.Drawing.Size(534, 358);
			this.m_TabControl.TabIndex = 0;
			// 
			// CategorizedLogViewUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_TabControl);
			this.Name = "CategorizedLogViewUserControl";
			this.Size = new System.Drawing.Size(534, 358);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

using System;
using System.Windows.Forms;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.ui;
using java.lang;
using System.Drawing;
namespace com.elrevia.cbuilder.build.explorer
{
	/// <summary>
	/// Configuration editor for command line options that are check box.
	/// </summary>
	/// 
	public class BOEOptionCheckbox : CheckBox, OptionParamUIListener, com.elrevia.cbuilder.ui.ILayoutClient
	{
		/// <summary>
		/// The option this checkbox models.
		/// </summary>
		public Option option;

		/// <summary>
		/// State to control event response.
		/// </summary>
		public bool lastSetting;

		/// <summary>
		/// The host of this panel.
		/// </summary>
		public ToolOptionsPageHost host;

		/// <summary>
		/// The text used in this checkbox.
		/// </summary>
		private readonly String text;

		/// <summary>
		/// My preferred size used for layout.
		/// </summary>
		public Dimension prefSize;

		#region Popup handling on a per-control basis
		/// <summary>
		/// Currently selected checkbox.
		/// </summary>
		/// <remarks>
		/// This needed because we need to know the most recent for the popup click event.
		/// </remarks>
		public static BOEOptionCheckbox currentCheckbox=null;
		/// <summary>
		/// Shared popup menu among all instances of this class.
		/// </summary>
		private static readonly ContextMenu contextMenu;
		/// <summary>
		/// Shared mnenu item among all instances of this class.
		/// </summary>
		private static readonly MenuItem removeOverrideItem;
		#endregion

		/// <summary>
		/// Constructor for BOEOptionCheckbox.
		/// </summary>
		/// <param name="host">The host of this probably is a BuildOptionExplorer.</param>
		/// <param name="option">The option we are viewing/editing.</param>
		/// 
		public BOEOptionCheckbox(ToolOptionsPageHost host, Option option) : base()
		{
			// Dimension.Empty marks the preferred size as not yet computed; getPreferredSize fills
			// it in once.
			this.prefSize = Dimension.Empty;
			this.option = option;
			this.host = host;
			// Tag carries the option info so layout or lookup code can find the option from the
			// control.
			this.Tag = option.getOptionInfo();
			this.text = BOEUtil.getOptionDisplayName(option.getOptionInfo());
			this.updateColor();
			// lastSetting is set before Checked, so the OnCheckedChanged this assignment raises
			// sees no difference and does not write back to the option or fire a change.
			this.lastSetting = option.isEnabled();
			this.Checked = lastSetting;
		}

		/// <summary>
		/// Mouse down event. Used to handle for popup.
		/// </summary>
		/// <param name="e">The mouse event details.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			if (e.Button.Equals(MouseButtons.Right)) 
			{
				// The remove-override item is enabled only when the host reports an override for
				// this option.
				bool overridden = host.isOptionOverriden(option.getOptionInfo().getKey());

				removeOverrideItem.Enabled =  overridden;

				// The menu is shared by every checkbox, so the clicked one is recorded for the
				// menu item's click handler.
				currentCheckbox = this;
				contextMenu.Show(this, new Point(e.X, e.Y));
			}
			else
			{
				base.OnMouseDown(e);
			}
			
		}

		#region OptionParamUIListener
		///<see cref="com.elrevia.cbuilder.build.explorer.OptionParamUIListener#stateChanged(java.lang.Boolean)"/>
		///
		public virtual void stateChanged(bool overrideRemoved) {
			// A removed override always refreshes, even when the check state is unchanged, because
			// the host's value and colour may have changed.
			if (lastSetting!=Checked || overrideRemoved)
			{
				lastSetting=Checked;
				// After an override is removed the option already holds the restored value, so it
				// is not written again.
				if (!overrideRemoved)
				{
					option.setEnabled(lastSetting);
				}
				host.fireToolOptionParamChanged(option.getOptionInfo().getKey());
				updateColor();
			}
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.OptionParamUIListener#updateOptionUI()"/>
		///
		public virtual void updateOptionUI() {
			this.updateColor();
			// lastSetting is updated before Checked so the resulting OnCheckedChanged finds no
			// difference and fires nothing.
			this.lastSetting=option.isEnabled();
			this.Checked=lastSetting;
		}
		#endregion

		#region Control event handling
		/// <summary>Event handle OnChange.</summary>
		/// <param name="args">The system arguments</param>
		protected override void OnCheckedChanged(EventArgs args) 
		{
			// Only a real change is written to the option and reported, which filters out
			// assignments made from code.
			if (lastSetting!=Checked)
			{
				this.lastSetting=Checked;
				this.option.setEnabled(lastSetting);
				host.fireToolOptionParamChanged(option.getOptionInfo().getKey());
				updateColor();
			}
		}

		/// <summary>
		/// Repaint my self to make sure colors are correct.
		/// </summary>
		/// <param name="args">System event arguments.</param>
		protected override void OnPaint(PaintEventArgs args) {
			if (host != null && option != null) {
				if (host.isOptionOverriden(option.getOptionInfo().getKey())) {
					ForeColor = BuildOptionExplorer.getOverrideColor();
				} else {
					ForeColor = Color.FromKnownColor(KnownColor.ControlText);
				}
			}
			base.OnPaint(args);
		}
		#endregion

		/// <summary>
		/// Updates the color of the string.
		/// </summary>
		/// 
		public virtual void updateColor() {
			if (host.isOptionOverriden(option.getOptionInfo().getKey()))
			{
				Text=text;
				ForeColor = BuildOptionExplorer.getOverrideColor();
			}
			else
			{
				Text=text;
				ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			}
			Refresh();
		}

        #region Debugging Popup handling
        /// <summary>
        /// Simple menu button handler.
        /// </summary>
        public class RemoveOverrideMenuItem : MenuItem
        {
            public RemoveOverrideMenuItem(string text) : base(text)
            {
            }

            /// <summary>
            /// Respond to button click.
            /// </summary>
            /// <param name="e">The event data.</param>
            protected override void OnClick(EventArgs e)
            {
                DebugTraces.assert(currentCheckbox != null);
                // The override is removed first so that isEnabled below returns the restored
                // value.
                currentCheckbox.host.removeOptionOverride(currentCheckbox.option.getOptionInfo().getKey());
                // lastSetting is updated before Checked so the resulting OnCheckedChanged finds no
                // difference and writes nothing; stateChanged then reports the change once.
                currentCheckbox.lastSetting = currentCheckbox.option.isEnabled();
                currentCheckbox.Checked = currentCheckbox.lastSetting;
                currentCheckbox.stateChanged(true);
            }
        }
        #endregion

		#region Layout helper methods
		///<see cref="com.elrevia.cbuilder.ui.ILayoutClient#getPreferredSize()"/>
		///
		public virtual Dimension getPreferredSize() {
			// Computed once and cached; later changes to text or font are not reflected.
			if (prefSize == Dimension.Empty) {
				prefSize = GridBagLayout.getPreferredSize(this);
			}
			return prefSize;
		}

		/// <summary>
		/// Minimum calculation are the same as preferred.
		/// </summary>
		/// <returns>The minimum dimensions.</returns>
		public virtual Dimension getMinimumSize() {
			return this.getPreferredSize();
		}

		public virtual Insets getInsets() {
			return Insets.NONE;
		}
		#endregion
	}
}

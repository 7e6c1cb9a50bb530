using System;
using System.Windows.Forms;
using com.elrevia.cbuilder.build.toolset;
using java.lang;
using com.elrevia.cbuilder.ui;
using System.Drawing;
namespace com.elrevia.cbuilder.build.explorer
{
	/// <summary>
	/// Configuration editor for command line options that are check box within
	/// mutual exclusion.
	/// </summary>
	/// 
	public class BOERadioButton : RadioButton, OptionParamUIListener, com.elrevia.cbuilder.ui.ILayoutClient
	{
		#region Popup handling (on a per-control basis)
		/// <summary>
		/// Has the pop-up for override removal been setup?
		/// </summary>
		public static bool setupPopup=false;
		#endregion
		/// <summary>
		/// The option this radio button models.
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
		/// All the mutually exclusive options.
		/// </summary>
		private Option[] allOptions;

		/// <summary>
		/// placeholder for groupbox for radio buttons.
		/// </summary>
		private GroupBox buttonGroup;

		/// <summary>
		/// My preferred size used for layout.
		/// </summary>
		public Dimension prefSize;

		#region Popup handling on a per-control basis
		/// <summary>
		/// Currently selected option.
		/// </summary>
		/// <remarks>
		/// This needed because we need to know the most recent for the popup click event.
		/// </remarks>
		public static Option selectedOption;
		public static ToolOptionsPageHost currentHost;
		/// <summary>
		/// Kept alongside selectedOption so the click handler can reset the button that opened the
		/// menu.
		/// </summary>
		public static BOERadioButton currentRadioButton;
		/// <summary>
		/// Shared contxet menu for all instances of this class.
		/// </summary>
		private static readonly ContextMenu contextMenu;
		/// <summary>
		/// Shared menu item for contxet menu.
		/// </summary>
		private static readonly MenuItem removeOverrideItem;
		#endregion

		/// <summary>
		/// Constructor for BOERadioButton.
		/// </summary>
		/// <param name="host">The host of this probably is a BuildOptionExplorer.</param>
		/// <param name="option">The Option we are viewing/editing.</param>
		/// <param name="allOptions">An array of all the mutually exclusive options.</param>
		/// 
		public BOERadioButton(ToolOptionsPageHost host, Option option, Option[] allOptions) : base()
		{
			this.prefSize = Dimension.Empty;
			this.host = host;
			this.option = option;
			this.allOptions = allOptions;
			// Tag carries the option info so the control can be mapped back to its option.
			this.Tag = option.getOptionInfo();
			String strText=BOEUtil.getOptionDisplayName(option.getOptionInfo ());
			this.Text=strText;
			updateColor();
			// lastSetting is set before Checked so the event raised by the assignment finds no
			// difference and fires nothing.
			lastSetting=option.isEnabled();
			this.Checked=lastSetting;
		}

		/// <summary>
		/// Mouse down event. Used to handle for popup.
		/// </summary>
		/// <param name="e">The mouse event details.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			if (e.Button.Equals(MouseButtons.Right))
			{
				bool overridden = host.isOptionOverriden(option.getOptionInfo().getKey());

				removeOverrideItem.Enabled = overridden;
				selectedOption = option;
				currentHost = this.host;
				// All three statics are set together; the click handler reads them as one
				// selection.
				currentRadioButton = this;
				contextMenu.Show(this, new Point(e.X, e.Y));
			}
			else
			{
				base.OnMouseDown(e);
			}
		}

		#region OptionParamUIListener
		///<see cref="com.elrevia.cbuilder.build.explorer.OptionParamUIListener#updateOptionUI()"/>
		///
		public virtual void updateOptionUI() {
			this.updateColor();
			this.lastSetting=option.isEnabled();
			// lastSetting first, so setting Checked from the model does not write back or fire a
			// change.
			this.Checked=lastSetting;
		}
		#endregion

		#region Control event handling
		/// <summary>Event handle OnChange.</summary>
		/// <param name="args">The system arguments</param>
		protected override void OnCheckedChanged(EventArgs args) {
			// The base call comes first so the framework's own radio button handling runs before
			// the model is touched.
			base.OnCheckedChanged(args);
			if (lastSetting!=Checked)
			{
				lastSetting=Checked;
				option.setEnabled(lastSetting);
				host.fireToolOptionParamChanged(option.getOptionInfo().getKey());
				updateColor();
				// Only the newly selected button clears the other options; a button being
				// unchecked changes just its own option.
				if (lastSetting)
				{
					// Turn off all other mutually exclusive options
					int allOptionsLength=allOptions.Length;
					for (int i=0; i<allOptionsLength; ++i)
					{
						Option anOption=allOptions[i];
						// Reference comparison; the current option must be the same object found
						// in allOptions or it would be disabled too.
						if (anOption!=this.option)
						{
							// Other options are changed in the model only; their buttons are not
							// refreshed or notified here.
							anOption.setEnabled(false);
						}
					}
				}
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
				ForeColor = BuildOptionExplorer.getOverrideColor();
			}
			else
			{
				ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			}
			Refresh();
		}

		#region Layout helper methods
		///<see cref="com.elrevia.cbuilder.ui.ILayoutClient#getPreferredSize()"/>
		///
		public virtual Dimension getPreferredSize() {
			// Cached after the first call, as in the checkbox.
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

        #region Popup handling on a per-control basis
        /// <summary>
        /// Simple menu button handler.
        /// </summary>
        public class RemoveOverrideMenuItem : MenuItem
        {
            public RemoveOverrideMenuItem(String text) : base (text)
            {
            }

            /// <summary>Respond to button click.</summary>
            /// <param name="e">The event data.</param>
            protected override void OnClick(EventArgs e)
            {
                DebugTraces.assert(currentHost !=null && selectedOption !=null && currentRadioButton!=null);
                // The override is removed before isEnabled is read, so the button shows the
                // restored value.
                currentHost.removeOptionOverride(selectedOption.getOptionInfo().getKey());
                // lastSetting is updated before Checked so the resulting OnCheckedChanged finds no
                // difference and writes nothing back; the change is then reported once.
                currentRadioButton.lastSetting=selectedOption.isEnabled();
                currentRadioButton.Checked=currentRadioButton.lastSetting;
                currentHost.fireToolOptionParamChanged(selectedOption.getOptionInfo().getKey());
            }
        }
        #endregion
    }
}

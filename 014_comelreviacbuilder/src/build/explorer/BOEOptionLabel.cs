using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.cbuilder.build.toolset;
using java.lang;
using com.elrevia.cbuilder.ui;
namespace com.elrevia.cbuilder.build.explorer
{
	/// <summary>
	/// Command line configuration editor that uses a label control.
	/// </summary>
	/// 
	public class BOEOptionLabel : Label, OptionParamUIListener {
		#region Popup handling (on a per-control basis)
		/// <summary>
		/// Whether or not we have setup pop-up.
		/// </summary>
		public static bool setupPopup = false;

		/// <summary>Known owner object to this control.</summary>
		public readonly ToolOptionsPageHost host;
		/// <summary>
		/// Labels hold only the option info, not an Option, so they never change an option's value.
		/// </summary>
		public readonly OptionInfo optionInfo;
		public bool lastSetting;
		private readonly String text;

		/// <summary>
		/// Current selected option.
		/// </summary>
		public static OptionInfo selectedOptionInfo;

		public static ToolOptionsPageHost currentHost;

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
		/// Constructor for BOEOptionLabel.
		/// </summary>
		/// <param name="host">Known owner object to this control.</param>
		/// <param name="optionInfo">The optionInfo this control models.</param>
		public BOEOptionLabel(ToolOptionsPageHost host, OptionInfo optionInfo) : base()
		{
			this.optionInfo = optionInfo;
			this.host = host;
			this.text=BOEUtil.getOptionDisplayName(optionInfo);
			this.Tag = optionInfo;
			updateColor();
		}

		/// <summary>
		/// Mouse down event. Used to handle for popup.
		/// </summary>
		/// <param name="e">The mouse event details.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			if (e.Button.Equals(MouseButtons.Right))
			{
				bool overridden = host.isOptionOverriden(optionInfo.getKey());

				removeOverrideItem.Enabled = overridden;
				// Menu and selection are static and shared, so the clicked label's option and host
				// are recorded for the click handler.
				selectedOptionInfo = optionInfo;
				currentHost = this.host;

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
		}
		#endregion

		#region Control event handling
		/// <summary>
		/// Repaint my self to make sure colors are correct.
		/// </summary>
		/// <param name="args">System event arguments.</param>
		protected override void OnPaint (PaintEventArgs args)
		{
			if (host != null)
			{
				if (host.isOptionOverriden (optionInfo.getKey ()))
				{
					ForeColor = BuildOptionExplorer.getOverrideColor();
				}
				else
				{
					ForeColor = Color.FromKnownColor(KnownColor.ControlText);
				}
			}
			base.OnPaint(args);
		}
		#endregion

		/// <summary>
		/// Updates the color of the string.
		/// </summary>
		public virtual void updateColor() {
			// Text is reset on every update, so the display name from construction always wins
			// over later changes to Text.
			this.Text=this.text;
			if (host.isOptionOverriden(optionInfo.getKey()))
			{
				ForeColor = BuildOptionExplorer.getOverrideColor();
			}
			else
			{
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
            public RemoveOverrideMenuItem(string text) : base (text)
            {
            }
            /// <summary>
            /// Respond to button click.
            /// </summary>
            /// <param name="e">The event data.</param>
            protected override void OnClick(EventArgs e)
            {
                // The selection is static, so it holds whichever label was right-clicked last.
                DebugTraces.assert(currentHost != null && selectedOptionInfo != null);
                String option = selectedOptionInfo.getKey();
                currentHost.removeOptionOverride(option);
                // The change is fired here because the label has no state of its own to update;
                // listeners then refresh colours.
                currentHost.fireToolOptionParamChanged(option);
            }
        }
        #endregion
	}
}

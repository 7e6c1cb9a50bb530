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
	public class BOEParamLabel : Label, OptionParamUIListener {
		#region Popup handling (on a per-control basis)
		/// <summary>
		/// Whether or not we have setup pop-up.
		/// </summary>
		public static bool setupPopup = false;

		/// <summary>Known owner object to this control.</summary>
		public readonly ToolOptionsPageHost host;
		/// <summary>
		/// Parameters use the host's param override calls, not the option ones.
		/// </summary>
		public readonly ParamInfo paramInfo;
		public bool lastSetting;
		private String text;

		/// <summary>
		/// Current selected param.
		/// </summary>
		public static ParamInfo selectedParamInfo;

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
		/// Constructor for BOEParamLabel.
		/// </summary>
		/// <param name="host">Known owner object to this control.</param>
		/// <param name="paramInfo">The param this control models.</param>
		public BOEParamLabel(ToolOptionsPageHost host, ParamInfo paramInfo) : base() {
			this.paramInfo = paramInfo;
			this.host = host;
			// The shown text comes from the parameter's display name rather than BOEUtil.
			this.text = paramInfo.getDisplayName();
			updateColor();
		}

		/// <summary>
		/// Mouse down event. Used to handle for popup.
		/// </summary>
		/// <param name="e">The mouse event details.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button.Equals(MouseButtons.Right))
			{
				// The item is enabled only when the host holds an override for this parameter.
				bool overridden = host.isParamOverriden(paramInfo.getKey());

				removeOverrideItem.Enabled = overridden;
				// Static fields, so only the most recently right-clicked parameter label can be
				// acted on by the shared menu.
				selectedParamInfo = paramInfo;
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
		public virtual void updateOptionUI()
		{
			this.updateColor();
		}
		#endregion

		/// <summary>
		/// Updates the color of the string.
		/// </summary>
		public virtual void updateColor()
		{
			this.Text=this.text;
			if (host.isParamOverriden(paramInfo.getKey()))
			{
				this.ForeColor=BuildOptionExplorer.getOverrideColor();
			}
			else
			{
				this.ForeColor=Color.FromKnownColor(KnownColor.ControlText);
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
                DebugTraces.assert(currentHost != null && selectedParamInfo != null);
                String param = selectedParamInfo.getKey();
                currentHost.removeParamOverride(param);
                // Firing the change after removal lets every listener, including this label,
                // repaint with the non-override colour.
                currentHost.fireToolOptionParamChanged(param);
            }
            #endregion
        }
    }
}

/*
 * Adapts a designer MenuCommand to the interop menu-command interface. Checked, Enabled and
 * Visible read and write through to the wrapped command, while the label and optional bitmap are
 * fixed when the wrapper is built. Invoke forwards to the wrapped command, except that a Paste
 * with a designer host takes its own path. InteropDesignerVerb wraps a DesignerVerb the same way,
 * taking its label from the verb.
 */
using System.ComponentModel.Design;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Elrevia.Studio.Host;
using Elrevia.Studio.Host.Serialization;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	public class InteropMenuCommand : AbstractInteropMenuCommand
	{
        private MenuCommand menuCommand = null;
        private string text;
        private Bitmap bitmap;
        private IDesignerHost host;
        /// <summary>
        /// When set and a host is present, Paste bypasses the wrapped command and runs through
        /// MenuCommandPaste instead.
        /// </summary>
        private static bool useMenuPaste = false;
        #region Constructors
        public InteropMenuCommand(IDesignerHost host, MenuCommand menuCommand, string text)
		{
            this.menuCommand = menuCommand;
            this.text = text;
            this.host = host;
        }
        public InteropMenuCommand (IDesignerHost host, MenuCommand menuCommand, string text, Bitmap bitmap) : this(host, menuCommand, text) 
        {
			this.bitmap = bitmap;
		}
        /// <summary>
        /// Without a host both Paste branches in Invoke are skipped, so Paste just calls the
        /// wrapped command.
        /// </summary>
        public InteropMenuCommand(MenuCommand menuCommand, string text) : this(null, menuCommand, text)
        {}
        public InteropMenuCommand (MenuCommand menuCommand, string text, Bitmap bitmap) : this(null, menuCommand, text, bitmap) 
        {}
        #endregion
        #region Implementation of IInteropMenuCommand
        public override bool Checked 
		{
			get {return menuCommand.Checked;}
			set {menuCommand.Checked = value;}
		}
		public override bool Enabled
		{
			get {return menuCommand.Enabled;}
			set {menuCommand.Enabled = value;}
		}
		public override bool Visible
		{
			// An unsupported command stays hidden even when its Visible flag is true.
			get {return menuCommand.Visible && menuCommand.Supported;}
			set {menuCommand.Visible = value;}
		}
		public override string Text
		{
			get {return text;}
			// Ignored: the label is fixed at construction.
			set {}
		}
		public override IntPtr GetHbitmap()
		{
			if (bitmap != null)
			{
				// Each call creates a new GDI bitmap handle, which the caller must release.
				return bitmap.GetHbitmap();
			}
			return IntPtr.Zero;
		}
		public override void Invoke()
		{
			if (menuCommand.CommandID.ID == StandardCommands.Paste.ID && useMenuPaste && host != null)
			{
				MenuCommandPaste menuCommand = new MenuCommandPaste (host);
				menuCommand.OnMenuPaste(null, EventArgs.Empty);
			}
			else if (menuCommand.CommandID.ID == StandardCommands.Paste.ID && host != null)
			{
				// Turns on AddComponentWhenDeserialize only while the paste runs; the finally
				// resets it even if the paste throws, so the flag never stays on afterwards.
				DesignerSerializationService service = host.GetService(typeof(System.ComponentModel.Design.Serialization.IDesignerSerializationService)) as DesignerSerializationService;
				if (service != null)
					service.AddComponentWhenDeserialize = true;
				try 
				{
					menuCommand.Invoke();
				}
				finally
				{
					if (service != null)
						service.AddComponentWhenDeserialize = false;
				}
			}
			else
			{
				menuCommand.Invoke();
			}
		}
		#endregion
	}
	public class InteropDesignerVerb : InteropMenuCommand
	{
		/// <summary>
		/// No bitmap is passed, so verbs show text only.
		/// </summary>
		public InteropDesignerVerb(IDesignerHost host, DesignerVerb verb) : base (host, verb, verb.Text)
		{}
	}
}

/*
 * Pastes designer components from the clipboard. OnMenuPaste deserializes the data stored under
 * DesignerComponentsFormat through the host's serialization service, inside a transaction, and
 * then selects what it produced.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Pastes the components on the clipboard into a designer, in one transaction, and selects
	/// them.
	/// </summary>
	internal class MenuCommandPaste
	{
		public const string DesignerComponentsFormat = "CF_DESIGNERCOMPONENTS_V2";
		private IDesignerHost host;

		public MenuCommandPaste(IDesignerHost host)
		{
			this.host = host;
		}

		public void OnMenuPaste(object sender, EventArgs e)
		{
			IDataObject data = Clipboard.GetDataObject();
			IDesignerSerializationService serializer = (IDesignerSerializationService)host.GetService(typeof(IDesignerSerializationService));
			// Returns before any transaction when nothing is on the clipboard, the host has no
			// serialization service, or the data is in another format.
			if (data == null || serializer == null || !data.GetDataPresent(DesignerComponentsFormat))
				return;
			DesignerTransaction transaction = host.CreateTransaction(GlobalResources.GetString("strPaste"));
			try
			{
				ICollection components = serializer.Deserialize(data.GetData(DesignerComponentsFormat));
				ISelectionService selection = (ISelectionService)host.GetService(typeof(ISelectionService));
				if (selection != null)
					selection.SetSelectedComponents(components, SelectionTypes.Replace);
			}
			finally
			{
				// Commit sits in finally, so it is also called when deserialization or selection
				// throws.
				transaction.Commit();
			}
		}
	}
}

/*
 * Supplies a property-grid drop-down that lists the provider names reported by a RemoteConnection
 * and returns the one the user picks. EditValue builds a ProviderTypeListBox for the edited
 * instance and hands it to the editor service. Once the drop-down closes, it reads the selected
 * index and takes that item's string as the new value. The list box fills itself from GetProviders
 * when it is constructed and then clears the selection, so a value comes back only if the user
 * selects an entry. A click or Enter closes the drop-down.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using ZaldeTix.Remoting;
using ZaldeTix.Common;

namespace ZaldeTix.Design {
	internal class ProviderTypeListBox : ListBox {
		
		private IServiceProvider serviceProvider;
		private IDesignerHost		cHost;
		private IWindowsFormsEditorService cEdSvc;
		private RemoteConnection rConnection;

		/// <summary>
		/// Both services are looked up once here. The editor service is needed later so the click
		/// and key handlers can close the drop-down.
		/// </summary>
		internal ProviderTypeListBox(IServiceProvider serviceProvider, RemoteConnection remconn) {
			this.serviceProvider = serviceProvider;
			this.rConnection = remconn;
			cEdSvc = (IWindowsFormsEditorService)serviceProvider.GetService(typeof(IWindowsFormsEditorService));
			cHost = (IDesignerHost) serviceProvider.GetService(typeof(IDesignerHost));
			SelectionMode = SelectionMode.One;
			UpdateUI();
			SelectedIndexChanged += new EventHandler(ListBox_SelectedIndexChanged);
			Click += new EventHandler(ListBox_Click);
			KeyDown += new KeyEventHandler(ListBox_KeyDown);
		}

		private void UpdateUI() {
			UpdateItems();
			// Clears the default selection made by UpdateItems. The drop-down therefore opens with
			// nothing chosen, and EditValue sees -1 unless the user picks an entry.
			SelectedIndex = -1;
		}

		private void ListBox_Click(object sender, EventArgs e) {
			// Closing the drop-down returns control to DropDownControl in EditValue, which then
			// reads SelectedIndex.
			cEdSvc.CloseDropDown();
		}

		private void ListBox_KeyDown (object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return){
				// Enter is handled the same way as a click, so the highlighted entry can be
				// confirmed from the keyboard.
				ListBox_Click(sender, EventArgs.Empty);
			}
		}

		private void ListBox_SelectedIndexChanged(object sender, EventArgs e) {
		}

		// Access methods for UITypeEditor which calls into our ListBox child control
		public int GetSelectedProviderTypeIndex() {
			// Returns -1 when nothing is selected, which EditValue treats as leaving the value
			// unchanged.
			return SelectedIndex;
		}

		private void UpdateItems() {
			BeginUpdate();
			try {
				// Names are fetched before the list is cleared. If GetProviders throws, the
				// existing items stay as they are and the error is shown in a message box.
				string[] names = rConnection.GetProviders();
				Items.Clear();
				for(int i = 0; i < names.Length; i++){
					Items.Add(names[i]);
				}

				// select a default value
				if(Items.Count > 0) {
					SelectedIndex = 0;
				}

			} catch (Exception e) {
				EndUpdate();
				MessageBox.Show(e.Message, BdpResources.GetString("RemoteConnection.ErrorCaption"));
			} finally {
				EndUpdate();
			}
		}
	}


	/// <summary>
	/// <para>Provides a UI type editor for picking a provider type.</para>
	/// </summary>
	public class ProviderListEditor : UITypeEditor {

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// We must have a non-null context and an instance for this UITypeEditor
			if (context != null && context.Instance != null) {

				RemoteConnection rConnection = context.Instance as RemoteConnection;

				// Get service
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				// OnComponentChanging lets the host veto the edit. When it returns false, or when
				// there is no editor service, no drop-down is shown and the value is returned
				// unchanged.
				if (edSvc != null && context.OnComponentChanging()) {
					ProviderTypeListBox listBox = new ProviderTypeListBox(provider, rConnection);
					// Blocks until the drop-down is closed by a click, by Enter or by the editor
					// service itself.
					edSvc.DropDownControl(listBox);
					int sp = listBox.GetSelectedProviderTypeIndex();

					if(sp >= 0) {
						// The new value is the provider name string shown in the list, not its
						// index. OnComponentChanged is raised only in this case.
						value = listBox.Items[sp];
						context.OnComponentChanged();
					}
				}
			}
			return value;
		}

		// We're a drop-down editor
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}
	}

}

/*
 * Two WinForms dialogs that edit DynamicProperty objects: one edits a single property's mapping,
 * and one builds new mappings for a component's properties. Both get their OK and Cancel buttons
 * from the shared AddButtons. Both write their results only in OnClosing, and only when the dialog
 * closed with OK, so cancelling or closing the window leaves the data untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Edits one dynamic property: whether it is mapped to a configuration key, and the key.
	/// The property passed in is changed only when the dialog closes with OK.
	/// </summary>
	internal class SingleDynamicPropertyDialog : Form
	{
		private DynamicProperty property;
		private CheckBox enabledBox = new CheckBox();
		private TextBox keyBox = new TextBox();

		public SingleDynamicPropertyDialog(DynamicProperty property)
		{
			this.property = property;
			Text = property.ComponentName;
			enabledBox.Text = GlobalResources.GetString("strMapPropertyToKey");
			enabledBox.Checked = property.PropEnabled;
			enabledBox.Dock = DockStyle.Top;
			keyBox.Text = property.PropKey;
			keyBox.Dock = DockStyle.Top;
			// A docked control added later is docked first, so adding keyBox before enabledBox
			// puts the check box above the text box.
			Controls.Add(keyBox);
			Controls.Add(enabledBox);
			AddButtons(this);
		}

		/// <summary>
		/// Each button's DialogResult closes a modal form with that result. This is the value
		/// OnClosing checks before it writes anything.
		/// </summary>
		internal static void AddButtons(Form form)
		{
			Button ok = new Button();
			ok.Text = GlobalResources.GetString("strOK");
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Button cancel = new Button();
			cancel.Text = GlobalResources.GetString("strCancel");
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Dock = DockStyle.Bottom;
			// Adding ok before cancel puts Cancel at the very bottom and OK just above it.
			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			// Enter presses OK and Escape presses Cancel.
			form.AcceptButton = ok;
			form.CancelButton = cancel;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing the window any other way leaves DialogResult as something other than OK, so
			// the property keeps its old values.
			if (DialogResult == DialogResult.OK)
			{
				property.PropEnabled = enabledBox.Checked;
				property.PropKey = keyBox.Text;
			}
			base.OnClosing(e);
		}
	}

	/// <summary>
	/// Picks which properties of a component are mapped to configuration keys. Each checked
	/// property is mapped to the key "component.property".
	/// </summary>
	internal class DynamicPropertiesDialog : Form
	{
		private IComponent component;
		private CheckedListBox propertyList = new CheckedListBox();
		/// <summary>
		/// Starts empty and is filled only on an OK close; read after a cancel, it is still empty.
		/// </summary>
		private DynamicPropertiesCollection dynamicProperties = new DynamicPropertiesCollection();

		public DynamicPropertiesDialog(IComponent component)
		{
			this.component = component;
			// component.Site must not be null here, or this line throws NullReferenceException.
			Text = component.Site.Name;
			// Only writable, browsable properties are listed. They are listed by name because
			// OnClosing finds each descriptor again by that name.
			foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(component))
				if (!descriptor.IsReadOnly && descriptor.IsBrowsable)
					propertyList.Items.Add(descriptor.Name);
			propertyList.Dock = DockStyle.Fill;
			Controls.Add(propertyList);
			SingleDynamicPropertyDialog.AddButtons(this);
		}

		public DynamicPropertiesCollection DynamicProperties
		{
			get { return dynamicProperties; }
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(component);
				foreach (string name in propertyList.CheckedItems)
				{
					// Each checked name finds its descriptor through the collection's name
					// indexer, because the list holds only the names.
					DynamicProperty property = new DynamicProperty(component, descriptors[name]);
					property.PropEnabled = true;
					// For example, site name "button1" and property "Text" give the key
					// "button1.Text".
					property.PropKey = component.Site.Name + "." + name;
					dynamicProperties.Add(property);
				}
			}
			base.OnClosing(e);
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Properties
{
	/// <summary>
	/// A dialog that edits the properties of a property holder in a grid, grouped by their
	/// categories, on a copy of the holder: the holder as it was stays as InitPropertyHolder, so
	/// the caller compares the two after OK. Add and Remove add a property group or remove the
	/// selected property's group (AddPropertyGroup, RemovePropertyGroup: none unless a subclass
	/// says). Written from its caller, 086's EditCustomPropertiesAction.
	/// </summary>
	public class PropertiesDialog : Form
	{
		private readonly PropertyHolder m_initPropertyHolder;
		private PropertyHolder m_propertyHolder;
		private readonly Entity m_element;
		private readonly PropertyGrid m_grid = new PropertyGrid();
		private string m_helpKeyword;

		public PropertiesDialog(PropertyHolder propertyHolder, Entity element)
		{
			m_initPropertyHolder = propertyHolder;
			m_propertyHolder = (PropertyHolder)propertyHolder.Copy();
			m_element = element;

			m_grid.Dock = DockStyle.Fill;
			m_grid.ToolbarVisible = false;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button remove = new Button();
			remove.Text = "Remove";
			remove.Click += delegate
			{
				GridItem item = m_grid.SelectedGridItem;
				if (item != null && item.PropertyDescriptor != null)
				{
					RemovePropertyGroup(item.PropertyDescriptor.Category);
					Reset();
				}
			};
			Button add = new Button();
			add.Text = "Add";
			add.Click += delegate { AddPropertyGroup(); };
			buttons.Controls.AddRange(new Control[] { cancel, ok, remove, add });
			Controls.Add(m_grid);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			StartPosition = FormStartPosition.CenterParent;
			Reset();
		}

		/// <summary>The help topic of the dialog.</summary>
		public string HelpKeyword
		{
			get { return m_helpKeyword; }
			set { m_helpKeyword = value; }
		}

		/// <summary>The element whose properties are edited.</summary>
		protected Entity InspectableElement
		{
			get { return m_element; }
		}

		/// <summary>The holder as it was given.</summary>
		protected PropertyHolder InitPropertyHolder
		{
			get { return m_initPropertyHolder; }
		}

		/// <summary>The holder being edited; a new one is shown at once.</summary>
		protected PropertyHolder PropertyHolder
		{
			get { return m_propertyHolder; }
			set
			{
				m_propertyHolder = value;
				Reset();
			}
		}

		protected virtual void AddPropertyGroup()
		{
		}

		protected virtual void RemovePropertyGroup(string groupId)
		{
		}

		/// <summary>Shows the holder's properties again.</summary>
		protected void Reset()
		{
			m_grid.SelectedObject = new HolderDescriptor(m_propertyHolder);
		}

		/// <summary>The holder's properties as the grid reads a component's.</summary>
		private class HolderDescriptor : CustomTypeDescriptor
		{
			private readonly PropertyDescriptorCollection m_properties = new PropertyDescriptorCollection(null);

			public HolderDescriptor(PropertyHolder holder)
			{
				IProperty[] properties = holder.GetProperties();
				for (int i = 0; i < properties.Length; i++)
					m_properties.Add(new ItemDescriptor(properties[i], i));
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return m_properties;
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				return m_properties;
			}

			public override object GetPropertyOwner(PropertyDescriptor pd)
			{
				return this;
			}
		}

		private class ItemDescriptor : PropertyDescriptor
		{
			private readonly IProperty m_property;

			public ItemDescriptor(IProperty property, int index) : base("p" + index, null)
			{
				m_property = property;
			}

			public override string DisplayName
			{
				get { return m_property.DisplayName; }
			}

			public override string Category
			{
				get { return m_property.Category == null ? null : m_property.Category.DisplayName; }
			}

			public override Type ComponentType
			{
				get { return typeof(HolderDescriptor); }
			}

			public override bool IsReadOnly
			{
				get { return (m_property.Attributes & PropertyAttributes.ReadOnly) != 0; }
			}

			public override Type PropertyType
			{
				get { return typeof(string); }
			}

			public override object GetValue(object component)
			{
				return m_property.Value;
			}

			public override void SetValue(object component, object value)
			{
				m_property.Value = value as string;
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override void ResetValue(object component)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
	}
}

using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Properties
{
	/// <summary>
	/// One property of an element as a property holder lists it: its display name, category and
	/// editor are set by the holder, its value is read and written by the subclass (GetValue,
	/// SetValue). Written from its caller, 086's EditCustomPropertiesAction.
	/// </summary>
	public abstract class PropertyItem : IProperty
	{
		private Element m_element;
		private string m_name;
		private string m_displayName;
		private IPropertyCategory m_category;
		private IPropertyEditor m_editor;
		private PropertyAttributes m_attributes;

		protected PropertyItem(Element element) : this(element, null)
		{
		}

		protected PropertyItem(Element element, string name)
		{
			m_element = element;
			m_name = name;
			m_displayName = name;
		}

		/// <summary>The element whose property this is.</summary>
		public Element Element
		{
			get { return m_element; }
		}

		public string Name
		{
			get { return m_name; }
		}

		protected abstract string GetValue();

		protected abstract void SetValue(string val);

		#region IProperty interface implementation

		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}

		public string Description
		{
			get { return null; }
		}

		public string[] GetValues()
		{
			IComboBoxPropertyEditor editor = m_editor as IComboBoxPropertyEditor;
			return editor == null ? new string[0] : editor.GetValues();
		}

		public string DefaultValue
		{
			get { return null; }
		}

		public PropertyAttributes Attributes
		{
			get { return m_attributes; }
			set { m_attributes = value; }
		}

		public IPropertyCategory Category
		{
			get { return m_category; }
			set { m_category = value; }
		}

		public IPropertyEditor Editor
		{
			get { return m_editor; }
			set { m_editor = value; }
		}

		public IProperty[] GetChildProperties()
		{
			return new IProperty[0];
		}

		public string Value
		{
			get { return GetValue(); }
			set
			{
				if (OnPropertySetting != null)
					OnPropertySetting(this);
				SetValue(value);
				if (OnPropertySet != null)
					OnPropertySet(this);
			}
		}

		public event PropertySetEventHandler OnPropertySetting;
		public event PropertySetEventHandler OnPropertySet;

		#endregion
	}
}

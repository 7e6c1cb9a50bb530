/*
 * One property entry as a property editor sees it: id, display texts, current and default value,
 * read-only and visible flags, and the editor to use. After creation, PropertiesImpl changes only
 * the current value, through SetValue, and the editor, through Editor.
 */
using Elrevia.Together.Core.UI.PropertyEditors;

namespace Elrevia.Together.Core.Selection
{
	public class PropertyDescription : IPropertyData
	{
		private int m_nName;
		private string m_sDisplayName;
		private string m_sDescription;
		private string m_sValue;
		private string m_sDefaultValue;
		private bool m_blnReadOnly;
		private bool m_blnVisible;
		private PROPERTY_EDITOR m_eEditor;

		public PropertyDescription(int nName, string sName, string sDescription,
								string sValue, string sDefaultValue, bool blnReadOnly, bool blnVisible)
		{
			m_nName = nName;
			m_sDisplayName = sName;
			m_sDescription = sDescription;
			m_sValue = sValue;
			m_sDefaultValue = sDefaultValue;
			m_blnReadOnly = blnReadOnly;
			m_blnVisible = blnVisible;
			// Starts as the standard editor; FillOutPropertyData replaces it with the header's
			// editor.
			m_eEditor = PROPERTY_EDITOR.STANDARD;
		}

		public int getName()
		{
			return m_nName;
		}

		public string getDisplayName()
		{
			return m_sDisplayName;
		}

		public string getDescription()
		{
			return m_sDescription;
		}

		public string getValue()
		{
			return m_sValue;
		}

		public string getDefaultValue()
		{
			return m_sDefaultValue;
		}

		public bool IsReadOnly()
		{
			return m_blnReadOnly;
		}

		public bool IsVisible()
		{
			return m_blnVisible;
		}

		public PROPERTY_EDITOR Editor
		{
			get { return m_eEditor; }
			set { m_eEditor = value; }
		}

		public void SetValue(string sValue)
		{
			m_sValue = sValue;
		}
	}
}

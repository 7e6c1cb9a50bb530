/*
 * Links a dispatch id to the model property name used to read and write that property on the
 * element, plus the name and description shown to users. The editor defaults to STANDARD and is
 * copied into each PropertyDescription built from the header.
 */
using Elrevia.Together.Core.UI.PropertyEditors;

namespace Elrevia.Together.Core.Selection
{
	public class PropertyHeader
	{
		private int m_nDispId;
		private string m_sModelName;
		private string m_sDisplayName;
		private string m_sDescription;
		private PROPERTY_EDITOR	m_eEditor;

		public PropertyHeader(int nDispId, string sModelName, string sDisplayName, string sDescription)
		{
			m_nDispId = nDispId;
			m_sModelName = sModelName;
			m_sDisplayName = sDisplayName;
			m_sDescription = sDescription;
			m_eEditor = PROPERTY_EDITOR.STANDARD;
		}

		public int DispId
		{
			get { return m_nDispId; }
		}

		public string ModelName
		{
			get { return m_sModelName; }
		}

		public string DisplayName
		{
			get { return m_sDisplayName; }
		}

		public string Description
		{
			get { return m_sDescription; }
		}

		public PROPERTY_EDITOR Editor
		{
			get { return m_eEditor; }
			set { m_eEditor = value; }
		}
	}
}

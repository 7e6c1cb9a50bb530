/*
 * Holds property headers keyed by dispatch id. addHeader throws ArgumentException when the same id
 * is added twice, and getHeader returns null for an id with no header.
 */
using System.Collections;

namespace Elrevia.Together.Core.Selection
{
	public class PropertyHeaderBag
	{
		private int m_nKind;
		private Hashtable m_mapHeaders = new Hashtable();

		public PropertyHeaderBag(int nKind)
		{
			m_nKind = nKind;
		}

		public PropertyHeader addHeader(int nDispId, string sModelName, string sDisplayName, string sDescription)
		{
			PropertyHeader pph = new PropertyHeader(nDispId, sModelName, sDisplayName, sDescription);
			m_mapHeaders.Add(nDispId, pph);
			return pph;
		}

		public bool hasHeader(int nPropertyDispId)
		{
			return m_mapHeaders.ContainsKey(nPropertyDispId);
		}

		public PropertyHeader getHeader(int nPropertyDispId)
		{
			return (PropertyHeader)m_mapHeaders[nPropertyDispId];
		}
	}
}

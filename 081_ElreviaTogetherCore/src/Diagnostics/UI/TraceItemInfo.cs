/*
 * Captures a trace event as strings when the object is built; AsText renders it as a labelled
 * block of CRLF-separated lines for a diagnostics view.
 */
using System;

namespace Elrevia.Together.Core.Diagnostics.UI
{
	internal class TraceItemInfo
	{
		public string m_sTime = null;
		public string m_sSender = null;
		public string m_sCategory = null;
		public string m_sTitle = null;
		public string m_sText = null;

		public TraceItemInfo(object objSender, string sCategory, string sTitle, string sText)
		{
			m_sTime = System.DateTime.Now.ToLongTimeString();
			if ( objSender != null )
			{
				// Stores the sender's full type name rather than its ToString. A null sender
				// leaves m_sSender null, and AsText then prints an empty From value.
				m_sSender = objSender.GetType().FullName;
			}
			m_sCategory = sCategory;
			m_sTitle = sTitle;
			m_sText = sText;
		}

		public string AsText
		{
			get 
			{
				string sText = "";
				sText = sText + "TRACE EVENT\r\n";
				sText = sText + "Time: " + m_sTime + "\r\n";
				sText = sText + "From: " + m_sSender + "\r\n";
				sText = sText + "Category: " + m_sCategory + "\r\n";
				sText = sText + "Title: " + m_sTitle + "\r\n";
				sText = sText + "Details: " + m_sText;
				return sText;
			}
		}
	}
}

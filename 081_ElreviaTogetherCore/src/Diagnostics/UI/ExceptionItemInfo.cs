/*
 * Captures an exception as plain strings when the object is built, so a diagnostics view can list
 * it and later render it with AsText as a labelled block of CRLF-separated lines.
 */
using System;

namespace Elrevia.Together.Core.Diagnostics.UI
{
	internal class ExceptionItemInfo
	{
		public string m_sTime = null;
		public string m_sSender = null;
		public string m_sCategory = null;
		public string m_sMessage = null;
		public string m_sSource = null;
		public string m_sStack = null;

		public ExceptionItemInfo(object objSender, Exception objException)
		{
			m_sTime = System.DateTime.Now.ToLongTimeString();
			// The sender must be non-null, because ToString is called on it directly.
			m_sSender = objSender.ToString();
			m_sCategory = "EXCEPTION";
			m_sMessage = objException.Message;
			m_sSource = objException.Source;
			m_sStack = objException.StackTrace;
		}

		public string AsText
		{
			get  
			{
				string sText = "";
				sText = sText + "EXCEPTION\r\n";
				sText = sText + "Time: " + m_sTime + "\r\n";
				sText = sText + "From: " + m_sSender + "\r\n";
				sText = sText + "Message: " + m_sMessage + "\r\n";
				sText = sText + "Source: \r\n" + m_sSource + "\r\n\r\n";
				sText = sText + "Stack: \r\n" + m_sStack;
				return sText;
			}
		}
	}
}

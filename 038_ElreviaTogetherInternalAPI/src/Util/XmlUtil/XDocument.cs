/*
 * Opens an XML file or starts a new one. Init loads the file when it exists; otherwise it builds a
 * declaration and a root element named by the constructor. Root then wraps the document element.
 * The Save methods return false after tracing any exception instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.InternalAPI.Util.XmlUtil
{
	/// <summary>
	/// Summary description for XDocument.
	/// </summary>
	public class XDocument
	{
		/// <summary>
		/// Root name used by the one-argument constructor; a loaded file keeps whatever root
		/// element it already has.
		/// </summary>
		public const string DEFAULT_ROOTTAGNAME = "tgroot";

		private string _strFileName = null;
		private string _strRootTagName = null;
		private string _strEncoding = null;
		private XmlDocument _Doc = null;
		private XDocNode _RootNode = null;

		public XDocument ( string sFileName, string sRootTagName)
		{
			_strFileName = sFileName;
			_strRootTagName = sRootTagName;
			Init();
		}

		public XDocument ( string sFileName, string sRootTagName, string sEncoding )
		{
			_strEncoding = sEncoding;
			_strFileName = sFileName;
			_strRootTagName = sRootTagName;
			Init();
		}

		public XDocument ( string sFileName)
			: this(sFileName, DEFAULT_ROOTTAGNAME)
		{
		}

		public XDocNode Root
		{
			get
			{
				return _RootNode;
			}
		}

		public void Clear()
		{
			_RootNode.Clear();
		}

		public bool Save(String fileName)
		{
			bool retVal = false;

			try
			{
				_Doc.Save(fileName);
				retVal = true;
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}

			return retVal;
		}

		/// <summary>
		/// Save the DOM to the file specified in the constructor.
		/// </summary>
		public bool Save()
		{
			bool retVal = false;

			try
			{
				_Doc.Save(_strFileName);
				retVal = true;
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}

			return retVal;
		}


		public bool Save(string stylesheetUrl, System.Text.Encoding encoding)
		{
			bool retVal = false;

			try
			{
				XslTransform xsl = new XslTransform();
				xsl.Load(stylesheetUrl);

				//get xml as string.
				StringBuilder xmlBuilder = new StringBuilder();
				// The document is written to a string and re-read as an XPathDocument, which is
				// what the transform takes. Output goes to the constructor's file name in the
				// given encoding.
				_Doc.Save(new StringWriter(xmlBuilder));

				//prepare XML as string for transformation.
				XPathDocument xPathDocument = new XPathDocument(new StringReader((xmlBuilder.ToString())));

				XmlWriter outWriter = new XmlTextWriter(_strFileName, encoding);
				xsl.Transform(xPathDocument, null, outWriter, null);
				outWriter.Close();

				retVal = true;
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}

			return retVal;
		}

		//private methods
		private void Init()
		{
			try
			{
				_Doc = new XmlDocument();
				// With no resolver set, loading does not fetch external entities or DTDs.
				_Doc.XmlResolver = null;

				if ( File.Exists(_strFileName) )
					OnLoad();
				else
					CreateNew();
			}
			catch (Exception ex)
			{
				// A failed load or create is only traced, which leaves Root null, so Clear would
				// then throw.
				DebugMonitor.TraceException(this, ex);
			}
		}

		private void OnLoad()
		{
			_Doc.Load(_strFileName);
			_RootNode = new XDocNode(_Doc.DocumentElement);
		}

		private void CreateNew()
		{
			// A null encoding, as the two-argument constructor passes, leaves the encoding
			// attribute out of the declaration.
			XmlDeclaration xmldecl = _Doc.CreateXmlDeclaration("1.0", _strEncoding, null); 
			_Doc.AppendChild(xmldecl); 

			XmlNode root = _Doc.CreateElement(_strRootTagName);
			_Doc.AppendChild(root);
			_RootNode = new XDocNode(root);
		}
	}
}

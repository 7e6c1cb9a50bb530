/*
 * Supplies and saves one XML document for the host, keeping an editable data file apart from an
 * original file. Reads try the data file first, then the original file, and finally build an empty
 * document with a Data root. Saves always write the data file, so once a save has happened, later
 * reads prefer it. GetOriginalDocument never looks at the data file and so returns the unmodified
 * version.
 */
using System.IO;
using System.Xml;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Implements IOTAPersistenceManager.
	/// </summary>
	public class PersistenceManager : IOTAPersistenceManager
	{
		private string dataFileName;
		private string originalFileName;

		public PersistenceManager(string originalFileName, string dataFileName)
		{
			this.dataFileName = dataFileName;
			this.originalFileName = originalFileName;
		}
		
		/// <summary>
		/// A missing file, a read error or malformed XML all give null, which lets callers fall
		/// through to the next source.
		/// </summary>
		private XmlDocument TryToLoad(string filename)
		{
			if (File.Exists(filename)) {
				try {
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(filename);
					return xmlDocument;
				} catch {
				}
			}
			return null;
		}
		
		private XmlDocument CreateDocument()
		{
			XmlDocument xmlDocument = new XmlDocument();
			XmlNode refNode = xmlDocument.CreateElement("Data");
			xmlDocument.AppendChild(refNode);
			
			return xmlDocument;
		}
		
		void IOTAPersistenceManager.SaveDocument(XmlDocument xmlDocument)
		{
			// Creates any missing parent folders first so that saving to a new data path does not
			// fail.
			Directory.CreateDirectory(Path.GetDirectoryName(dataFileName));
			xmlDocument.Save(dataFileName);
		}
		
		XmlDocument IOTAPersistenceManager.GetDocument()
		{
			XmlDocument document = TryToLoad(dataFileName);
			if (document != null) {
				return document;
			}
			document = TryToLoad(originalFileName);
			if (document != null) {
				return document;
			}
			return CreateDocument();
		}
		
		XmlDocument IOTAPersistenceManager.GetOriginalDocument()
		{
			XmlDocument document = TryToLoad(originalFileName);
			if (document != null) {
				return document;
			}
			return CreateDocument();
		}	
	}
}

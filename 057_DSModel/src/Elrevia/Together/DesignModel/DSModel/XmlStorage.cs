using System;
using System.IO;
using System.Xml;

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>
	/// Wraps one XML file on disk; subclasses choose the root element name and may add initial
	/// structure through the overridable methods.
	/// </summary>
	public class XmlStorage
	{
		private string m_fileName;
		private XmlDocument m_XMLDocument = null;

		public XmlStorage(string sXMLFile, bool load)
		{
			m_fileName = sXMLFile;
			
			//Create an new xml file
			m_XMLDocument = new XmlDocument();
			
			// When loading, a missing or malformed file is not reported as an error; the document
			// simply stays empty, so DocumentElement can be null afterwards.
			if(load)
			{
				try
				{
					m_XMLDocument.Load(m_fileName);
				}
				catch(XmlException xe) {}
				catch(FileNotFoundException fnfe) {}
				catch(DirectoryNotFoundException dnfe) {}
			}
			else
				createXmlFile();

		} //end XmlStorage

		//Get XMLDocument
		public XmlDocument XMLDocument
		{
			get
			{
				return m_XMLDocument;
			}
		}

		public bool Save()
		{
			bool bResult = false;
			FileStream fs = null;
			try
			{
				string dirPath = System.IO.Path.GetDirectoryName(m_fileName);
				// GetDirectoryName returns an empty string for a bare file name, and
				// Directory.CreateDirectory rejects an empty path, so this check skips creating a
				// folder in that case.
				if(dirPath != null && dirPath != "")
				{
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(m_fileName));
				}
				// FileMode.Create truncates any existing file, so a failure part-way through the
				// save can leave a partly written file behind.
				fs = File.Open(m_fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
				m_XMLDocument.Save(fs);
				// Closing here as well as in finally does no harm, because closing a stream a
				// second time has no effect.
				fs.Close();
				bResult = true;
			}
			catch(Exception ex)
			{
			}
			finally
			{
				try
				{
					if(fs != null)
					{
						fs.Close();
					}
				}
				catch(Exception e)
				{
				}
			}
			// Returns true only when the whole document was written; every exception is caught and
			// reported only through false.
			return bResult;
		} //end Save
			
		#region overridable methods

		//Set Root node name in xml file
		protected virtual string GetRootName()
		{
			// The default root name; loaders and savers of diagram data override it, and
			// GetNodeUnderRootByTagName depends on it matching the root element.
			return "root";
		} //end GetRootName
		
		protected virtual void CreateFileStructure()
		{
		} //end CreateFileStructure
		#endregion

		#region helper methods
		/// <summary>
		/// Return XmlNode by specifed tagName
		/// </summary>
		/// <param name="sTagName"></param>
		/// <returns></returns>
		protected XmlNode GetNodeUnderRootByTagName(string sTagName)
		{
			XmlNode objResult = null;
			// GetElementsByTagName searches the whole tree, so the parent check below keeps only a
			// direct child of the root. The first such match wins.
			XmlNodeList objNodeList = XMLDocument.GetElementsByTagName(sTagName);
			for(int i = 0; i < objNodeList.Count; i++)
			{
				XmlNode objCurNode = objNodeList[i];
				if(objCurNode.ParentNode.Name.Equals(this.GetRootName()))
				{
					objResult = objCurNode;
					break;
				}
			}
			return objResult;
		}
		
		/// <summary>
		/// Return attribute value by attribute name
		/// </summary>
		/// <param name="objNode"></param>
		/// <param name="sAttrName"></param>
		/// <returns></returns>
		protected string GetAttrValueByName(XmlNode objNode, string sAttrName)
		{
			string sValue = null;

			// Attributes is null for nodes that cannot have attributes, such as text nodes, so
			// those return null the same way a missing attribute does.
			XmlAttributeCollection objAttrCol = objNode.Attributes;
			if(objAttrCol != null)
			{
				XmlNode objAttrNode = objAttrCol.GetNamedItem(sAttrName);
				if(objAttrNode != null)
				{
					sValue = objAttrNode.Value;
				}
			}
			
			return sValue;
		}
		#endregion

		#region Private Methods

		private void createXmlFile()
		{
			//Create firtst line of xml file
			XmlDeclaration objXmlDeclaration = m_XMLDocument.CreateXmlDeclaration("1.0", null, null);
			m_XMLDocument.AppendChild(objXmlDeclaration);

			//Append Root node
			m_XMLDocument.AppendChild(m_XMLDocument.CreateElement(GetRootName()));

			//Create actions structure
			CreateFileStructure();
		} //end createXmlFile

		#endregion
	} //end XmlStorage
}

using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using System.Xml;
using Elrevia.Together.InternalAPI.Diagnostics;
using System;
using System.IO;


namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
    /** Base class encapsulating working with XML DOM for storage classes.
     *
     */
    internal abstract class XmlStorage
    {
        /// <summary>
        /// Creates new instance of XmlStorage.
        /// </summary>
        /// <param name="sXMLFile">Name of XML file, associated with the storage.</param>
        /// <param name="load">Must stream (file or memory stream) be loaded immediately.
        /// If false, stream will not be loaded (XMLDocument will be NULL).</param>
        public XmlStorage(string sXMLFile, bool load)
        {
            _fileName = sXMLFile;
			// A forgotten proxy holds stale content, so it is dropped and a fresh one is created.
			_fileProxy = FileRegistry.Instance.getFileProxy(sXMLFile);
			if (_fileProxy != null)
			{
				if (_fileProxy.isForgotten())
				{
					FileRegistry.Instance.forgetProxy(_fileProxy);
					_fileProxy = FileRegistry.Instance.createFileProxy(sXMLFile);
				}
            }
			else
			{
				_fileProxy = FileRegistry.Instance.createFileProxy(sXMLFile);
			}
            _loadFile = load;
        }

		#region IMPLEMENTATIONS

		internal FileProxy FileProxy
		{
			get { return _fileProxy; }
		}

        public abstract IDSStorage DSStorage
        {
            get;
            set;
        }


        #endregion IMPLEMENTATIONS

        #region HELPER FUNCTIONS

        /// <summary>
        /// Indicates whether the XmlStorage is loaded. 
        /// XmlDocument could be NULL even if this method returns true, because no corresponding file may be created.
        /// </summary>
        protected bool IsInitialized { get { return _isInited; } }

        /// <summary>
        /// Initialized XmlDocument, creates new if file doesn't exist.
        /// </summary>
        protected void initDocument()
        {
            // The document is created lazily on first access and reused until reloadDocument or
            // releaseDocument is called.
            if (!_isInited)
            {
                _objXMLDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                _objXMLDoc.XmlResolver = null;
                bool loaded = false;
                if (_loadFile)
                {
					TextReader reader = FileProxy.GetStringReader();
					if(reader != null)
					{
						try
						{
							_objXMLDoc.Load(reader);
							loaded = true;
						}
						catch (Exception exc)
						{
							GlobalLog.Instance.Trace(
								70,
								"Logic error", 
								"DSModel",
								this,
								"Failed to load document that is not empty",
								"Document is not empty but system was not able to load it correctly. The content follows:\n{0}",
								FileProxy.GetContent());
							GlobalLog.Instance.TraceException("DSModel", this, exc);
						}
					}
                }

                //create empty document to fill if it was impossible to correctly load old document content
                if(!loaded)
                {
                    createDocument();
                }

                _isInited = true;
            }
        }

        protected void reloadDocument()
        {
            // The load happens on the next access, not here.
            _loadFile = true;
            _isInited = false;
        }

        protected void releaseDocument()
        {
            _isInited = false;
            _objXMLDoc = null;
        }


        /// <summary>
        /// Returns the associated XML file name.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        /// <summary>
        /// Returns an XMLDocument associated with the given statsend.
        /// </summary>
        public XmlDocument XMLDocument
        {
            get
            {
                initDocument();
                return _objXMLDoc;
            }
        }

        /// <summary>
        /// Saves XMLDocument to the storeage.
        /// </summary>
        public bool Save()
        {
			bool retVal = true;
			try
			{
            // The proxy is looked up again by file name at save time, not taken from the cached
            // field. Any exception, including an unloaded document, is caught and false is
            // returned.
            FileProxy fp = FileRegistry.Instance.getFileProxy(_fileName);
            TextWriter writer = null;
            try
            {
				writer = fp.BeginWrite();
				if(writer != null)
				{
					XmlTextWriter xwriter = new XmlTextWriter(writer);
					xwriter.Formatting = Formatting.Indented;
					_objXMLDoc.Save(xwriter);
				}
				else
				{
					retVal = false;
				}
            }
			finally
			{
				// EndWrite is called even when BeginWrite returned null.
				fp.EndWrite(writer);
			}
			}
			catch(Exception)
			{
				retVal = false;
			}
			return retVal;
		}

        #endregion HELPER FUNCTIONS

        /// <summary>
        /// Returns name of XML-document root (e.g., "root"). Child classes should override it
        /// </summary>
        /// <returns></returns>
        protected virtual string GetRootName()
        {
            return "root";
        }

        /// <summary>
        /// Creates XML-document structure that really defines the storage
        /// </summary>
        protected virtual void CreateFileStructure()
        {
        }

        /// <summary>
        /// Returns the first node with the given tag name directly under the document root
        /// </summary>
        /// <returns></returns>
        protected XmlNode GetNodeUnderRootByTagName(string sTagName)
        {
            XmlNode resNode = null;
            XmlNodeList xmlNodeList = XMLDocument.GetElementsByTagName(sTagName);
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode iNode = (XmlNode)xmlNodeList[i];
                // Only a node whose parent is named like the root element is returned. Nodes of
                // the same tag deeper in the tree are skipped.
                if (iNode.ParentNode.Name.Equals(GetRootName()))
                {
                    resNode = iNode;
                    break;
                }
            }
            return resNode;
        }

        /// <summary>
        /// Returns value of attribute sAttrname for XML node objNode
        /// </summary>
        /// <param name="objNode"></param>
        /// <param name="sAttrName"></param>
        /// <returns></returns>
        protected String GetAttrValueByName(XmlNode objNode, String sAttrName)
        {
            string sResurn = null;
            if (objNode != null)
            {
                XmlAttributeCollection objAttrs = objNode.Attributes;
                if (objAttrs != null)
                {
                    XmlNode xmlNode = objAttrs.GetNamedItem(sAttrName);
                    sResurn = ((xmlNode != null) ? xmlNode.Value : null);
                }
            }
            return sResurn;
        }
        

        /**
        * Creates the new document structure.
        * This function serves as a generic XML document creator and should not
        * be used, unless no other creator is available.
        */
        private void createDocument()
        {
            _objXMLDoc = new XmlDocument();
            XmlDeclaration objXMLDecl = _objXMLDoc.CreateXmlDeclaration("1.0", null, null);
            _objXMLDoc.AppendChild(objXMLDecl);

            /* Create root node */
            XmlNode objRoot = _objXMLDoc.AppendChild(_objXMLDoc.CreateElement(GetRootName()));

            /* Create version attribute. XML files before version 1.1 had no version,
                * so the default are assumed to be 1.0.
                */
            XmlAttribute objDeclAttr = _objXMLDoc.CreateAttribute("version");
			// Documents without a storage are stamped with version "1.1". Files without any
			// version attribute are read as 1.0.
			objDeclAttr.Value = DSStorage != null ? DSStorage.getVersion() : "1.1";
            objRoot.Attributes.Append(objDeclAttr);

			// add structure
			CreateFileStructure();
		}

        #region Instance members

        private string _fileName;
        private XmlDocument _objXMLDoc  = null;
        private bool _loadFile;
        private bool _isInited;
		private FileProxy _fileProxy = null;

        #endregion Instance members
    }
}

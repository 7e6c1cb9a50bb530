namespace com.elrevia.cbuilder.node
{
	using System;
	using System.Collections;
    using java.io;
	using System.IO;

	using System.Text;
	using System.Xml;
	
	public abstract class RootStorage
	{
		public const System.String PROPERTY_TAG = "property";

		public const System.String CATEGORY_ATTRIBUTE = "category";

		public const System.String VALUE_ATTRIBUTE = "value";

		public const System.String NAME_ATTRIBUTE = "name";

        private const System.String LASTMODIFIED_TAG = "lastModified";

		public const System.String DESC_ATTRIBUTE = "description";

        private const System.String VERSION_ATTRIBUTE = "version";

        private const System.String VERSION_STRING = "10.0";

		private IRootNode rootNode = null;
		
		public abstract System.String getRootNodeTag();
		public abstract System.Collections.IList getNodes();
		
		public RootStorage(IRootNode rootNode)
		{
			this.rootNode = rootNode;
		}

		/// <summary>
		/// Induce a node from an element in an xml file.
		/// </summary>
		/// <param name="node">the node to induce
		/// </param>
		/// <param name="childElement">an element in a node element
		/// </param>
		/// <param name="childTag">the child element tag
		/// </param>
		public virtual void  readNodeElement(INode node, System.Xml.XmlElement childElement, System.String childTag)
		{
			// Only property elements are read here. Any other child tag is ignored unless a
			// subclass overrides this method.
			if (StringSupport.equals(PROPERTY_TAG, childTag))
			{
				// GetAttribute returns an empty string for a missing attribute, never null. An
				// absent value is therefore stored as "", not removed.
				System.String category = childElement.GetAttribute(CATEGORY_ATTRIBUTE);
				System.String name = childElement.GetAttribute(NAME_ATTRIBUTE);
				System.String value_Renamed = childElement.GetAttribute(VALUE_ATTRIBUTE);
				node.setProperty(category, name, value_Renamed);
			}
		}
		
		
		/// <summary>Method called to induce a node from the node element.</summary>
		/// <param name="nodeElement">contains a node element
		/// </param>
		/// <param name="node">the node to induce
		/// </param>
		public virtual void  readNodeContent(System.Xml.XmlNode nodeElement, INode node)
		{
			System.Xml.XmlNodeList children = nodeElement.ChildNodes;
			if (children != null && children.Count > 0)
			{
				int cnt = children.Count;
				for (int i = 0; i < cnt; i++)
				{
					System.Xml.XmlNode childNode = children.Item(i);
					// Text, comment and whitespace nodes are skipped; only elements are passed on.
					if (childNode != null && childNode.NodeType.Equals(XmlNodeType.Element) && childNode is System.Xml.XmlElement)
					{
						System.Xml.XmlElement childElement = (System.Xml.XmlElement) children.Item(i);
						System.String childTag = childElement.Name;
						if (childElement != null)
							readNodeElement(node, childElement, childTag);
					}
				}
			}
		}
		
		/// <summary>
		/// Reads the root node's data containing all project data from the
		/// XML file associated with this root node.
		/// </summary>
		/// <param name="reader">from reader
		/// </param>
		/// <exception cref="XmlException">if there is an error.</exception>
		public virtual void  readData(System.Xml.XmlTextReader reader)
		{
            // Clearing the resolver stops the parser from fetching external DTDs and entities
            // while the document loads.
            reader.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            XmlElement root = doc.DocumentElement;

            // The root tag is matched without regard to case. A document with a different root tag
            // loads silently and leaves the node empty.
            if (root != null && root.NodeType.Equals(XmlNodeType.Element) &&
                StringSupport.equalsIgnoreCase(root.Name, getRootNodeTag()))
            {
                readNodeContent(root, rootNode);
            }
		}

        public virtual void appendNodeContent(XmlDocument document, XmlElement nodeElement, IList nodes, INode node)
		{
            // Serialize node properties
			java.util.Map properties = node.getProperties();
			if (properties != null)
			{
				java.util.Iterator keys = properties.keySet().iterator();
				while (keys.hasNext())
				{
					NodePropertyDescriptor key = (NodePropertyDescriptor) keys.next();
					XmlElement childElement = createPropertyElement(document, key.getCategory(), key.getProperty(), (System.String) properties.get(key));
					nodeElement.AppendChild(childElement);
				}
			}
		}

        public virtual XmlElement createPropertyElement(XmlDocument document, string category, string name, string value)
		{
			System.Xml.XmlElement childElement = document.CreateElement(PROPERTY_TAG);
			
			System.Xml.XmlAttribute catAttr = document.CreateAttribute(CATEGORY_ATTRIBUTE);
            catAttr.Value = category;
			
			System.Xml.XmlAttribute nameAttr = document.CreateAttribute(NAME_ATTRIBUTE);
            nameAttr.Value = name;

			System.Xml.XmlAttribute valAttr = document.CreateAttribute(VALUE_ATTRIBUTE);
            valAttr.Value = value;

			System.Xml.XmlAttributeCollection attributes = childElement.Attributes;
            attributes.SetNamedItem(catAttr);
            attributes.SetNamedItem(nameAttr);
            attributes.SetNamedItem(valAttr);
			return childElement;
		}
		
		
		/// <summary>
		/// Saves the XML to the stream.
		/// </summary>
		/// <param name="stream">write XML to this stream
		/// </param>
        public virtual void  writeData(Stream stream)
		{
            lock (this)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(getRootNodeTag());
                XmlAttribute verAttr = doc.CreateAttribute(VERSION_ATTRIBUTE);
                verAttr.Value = VERSION_STRING;
                root.Attributes.SetNamedItem(verAttr);
                // The tree is built fully in memory before anything is written to the stream.
                appendNodeContent(doc, root, getNodes(), (INode) rootNode);
                doc.AppendChild(root);
                // Writes UTF-8 with indentation. The writer is not closed here; the caller owns
                // the stream and closes it.
                XmlTextWriter xmlWriter = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                doc.Save(xmlWriter);
            }
		}
		
		/// <summary>
		/// Save the root node to its file.  For project nodes the file
		/// should be the project file.  This method should not be used if the
		/// contents of the file could'nt be interpreted as XML.  This method
		/// would be used for project files but not dfm files.
		/// </summary>
		public virtual void  save()
		{
			lock (this)
			{
				save(((IFileNode)rootNode).getUrl());
			}
		}
		
		public virtual void  save(java.io.File file)
		{
			lock (this)
			{
				// The data is written to memory first, so a failure during writeData leaves
				// any existing project file untouched.
				MemoryStream buffer = new MemoryStream();
				writeData(buffer);
				System.IO.FileStream outStream = new System.IO.FileStream(file.getAbsolutePath(), FileMode.Create, FileAccess.Write);
				try
				{
                    buffer.WriteTo(outStream);
				}
				finally
				{
					outStream.Close();
				}
			}
		}
		
        /// <summary>
        /// Returns the persistent XML representation of this RootNode.
        /// </summary>
        /// <returns>the xml <code>string</code> representaion</returns>
        public virtual System.String getXML()
        {
            lock (this)
            {
                MemoryStream out_Renamed = new MemoryStream();
                writeData(out_Renamed);
                byte[] data = out_Renamed.ToArray();
                // MemoryStream.ToArray still returns bytes after writeData; the reader drops the
                // leading UTF-8 byte-order mark while decoding.
                return new System.IO.StreamReader(new MemoryStream(data), System.Text.Encoding.UTF8).ReadToEnd();
            }
        }

        /// <summary>
        /// Returns the XmlDocument representation of this RootNode.
        /// </summary>
        /// <returns>the XmlDocument</returns>
        public virtual XmlDocument getXmlDocument()
        {
            // Builds the same content as writeData, without the lock and without serializing.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(getRootNodeTag());
            XmlAttribute verAttr = doc.CreateAttribute(VERSION_ATTRIBUTE);
            verAttr.Value = VERSION_STRING;
            root.Attributes.SetNamedItem(verAttr);
            appendNodeContent(doc, root, getNodes(), (INode)rootNode);
            doc.AppendChild(root);
            return doc;
        }
	}
}

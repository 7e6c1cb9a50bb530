namespace com.elrevia.cbuilder.node
{
	using System;
	using System.Collections;
	using System.IO;
	using java.io;
    using com.elrevia.cbuilder.paths;
	using com.elrevia.cbuilder.build.config;
	using System.Xml;
	using java.lang;
	using System = global::System;
	
	
	public class ProjectStorage : RootStorage
	{
		private const System.String PROJECT_TAG = "project";

        // Tags for project nodes
		private const System.String NODE_TAG = "node";
        private const System.String FILE_TAG = "file";

        // Project nodes attributes
		private const System.String PATH_ATTRIBUTE = "path";
		private const System.String NAME_ATTRIBUTE = "name";

        // Project attributes
        private const System.String TYPE_ATTRIBUTE = "type";
		private const System.String DISPLAYNAME_ATTRIBUTE = "displayname";
		
		private IProjectNode project;
		
		/// <summary>Each project storage stores the specified project data</summary>
		/// <param name="project">project with data to store
		/// </param>
		public ProjectStorage(IProjectNode project):base(project)
		{
			this.project = project;
		}
		
		public override System.String getRootNodeTag()
		{
			return PROJECT_TAG;
		}

		public override System.Collections.IList getNodes()
		{
            DebugTraces.assert(project != null);
			return project.getNodes();
		}
		
        /// <summary>
        /// Initialize the project from it's XML data persisted in a file.
        /// </summary>
        /// <exception cref="XmlException">when the reader has an error</exception>
        public virtual void  initializeProject()
		{
			DebugTraces.assert(project != null && project.getUrl() != null);

			// External resolution is turned off in readData. The file path must exist and be set
			// before this is called.
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(project.getUrl().getAbsolutePath());
			try
			{
				readData(reader);
			}
			finally
			{
				reader.Close();
			}
		}

        /// <summary>
        /// This method is used to (re-)initialize a project's content from it's xml string representaion.
        /// </summary>
        /// <param name="xmlFragment">The xml string from which the project contents is restored. Must have
        /// the same format as the content of our xml project files.</param>
        /// <exception cref="XmlException">if there is an XmlException caused by the underlying XmlTextReader
        /// </exception>
        public virtual void  initializeProject(System.String xmlFragment)
		{
            DebugTraces.assert(project != null);
            NameTable nameTable = new NameTable();
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(nameTable);
            // Parses the string as an element fragment, not a full document, so it needs no XML
            // declaration.
            XmlParserContext context = new XmlParserContext(null, namespaceManager, null, XmlSpace.None);
            readData(new XmlTextReader(xmlFragment, XmlNodeType.Element, context));
		}
		
        /// <summary>
        /// Initialize from the XML data in an XmlDocument.
        /// </summary>
        /// <param name="doc">the XmlDocument holding project information</param>
        /// <exception cref="XmlException">if there is an XmlException caused by the underlying XmlTextReader
        /// </exception>
        public virtual void  initializeProject(XmlDocument doc)
		{
			initializeProject(doc.DocumentElement.OuterXml);
		}
		
		/// <summary>
		/// Create the element for the node.
		/// </summary>
		/// <param name="document"> document to create the element in
		/// </param>
		/// <param name="node"> node
		/// </param>
		public virtual System.Xml.XmlElement createNodeElement(System.Xml.XmlDocument document, INode node)
		{
			System.Xml.XmlElement childElement = null;
			
			if (node is FileNode)
			{
				FileNode fileNode = (FileNode) node;
				childElement = document.CreateElement(FILE_TAG);

				// The path is stored relative to the project directory. If no relative path can be
				// made, the path attribute is left out.
				System.String path = PathUtil.getRelativePath(new java.io.File(project.getRootDir()), fileNode.getUrl());
				if (path != null)
				{
					System.Xml.XmlAttribute attr = document.CreateAttribute(PATH_ATTRIBUTE);
                    attr.Value = path;
					childElement.Attributes.SetNamedItem(attr);
				}
			} 
			else if (node is OptionsetNode)
			{
                OptionsetNode opsNode = (OptionsetNode) node;
				childElement = document.CreateElement("optionset");
				
				System.Xml.XmlAttribute attr = document.CreateAttribute("name");
                attr.Value = opsNode.getName();
				childElement.Attributes.SetNamedItem(attr);
			} 
			else
			{
				// Any other node type produces no element; childElement stays null, and
				// AppendChild in appendNodeContent will fail on it.
				DebugTraces.assert(false, "Unrecognized node type");
			}
			return childElement;
		}
		
		/// <summary>
		/// Serialize the node content.
		/// </summary>
        /// <param name="document">document to write XML to</param>
		/// <param name="nodeElement">nodeElement</param>
        /// <param name="nodes">nodes</param>
		/// <param name="node">node</param>
        public override void appendNodeContent(System.Xml.XmlDocument document, System.Xml.XmlElement nodeElement, IList nodes, INode node)
		{
			base.appendNodeContent(document, nodeElement, nodes, node);
			
			if (nodes == null)
				return ;
			
			int cnt = nodes.Count;
			for (int i = 0; i < cnt; i++)
			{
                INode subnode = (INode) nodes[i];
				//Only look one level down, the other levels will be examined if appropriate by the
				//appendNodeContent call made by the appendNodeContent method.
				if (subnode.getParent() == node)
				{
					// Child element
					System.Xml.XmlElement childElement = createNodeElement(document, subnode);
					nodeElement.AppendChild(childElement);
					appendNodeContent(document, childElement, subnode.getNodes(), subnode);
				}
			}
		}
	}
}

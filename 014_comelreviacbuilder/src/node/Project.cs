namespace com.elrevia.cbuilder.node
{
	using System;
	using System.Collections;
	using java.io;
	using System.Xml;

	using java.lang;
	using System = global::System;
    using java.util;
    using com.elrevia.cbuilder.build;
    using com.elrevia.cbuilder.build.toolset;
	
    /// <exclude/>
	public class Project: RootNode, IProjectNode
	{
		/// <summary>
		/// Orders a mix of Integer keys and INode objects. Two Integers compare by value; otherwise
		/// the INode decides through projectCompareTo.
		/// </summary>
		public class ProjectNodesComparator : java.util.Comparator
		{
			public  virtual  int compare(System.Object o1, System.Object o2)
			{
				if (o1 is java.lang.Integer)
				{
					
					if (o2 is java.lang.Integer)
					{
						// Plain subtraction of the two int values can overflow and give the wrong
						// sign when they are far apart, for example a large positive against a
						// large negative.
						return ((java.lang.Integer) o1).intValue() - ((java.lang.Integer) o2).intValue();
					}
					else
					{
						// The INode is on the right here, so its own comparison is run and the
						// sign is flipped to keep the order consistent with the case below.
						int rv = - ((INode) o2).projectCompareTo(o1);
						return rv;
					}
				}
				else
				{
					int rv = ((INode) o1).projectCompareTo(o2);
					return rv;
				}
			}
		}
		public const System.String EXTENSION = "cbx";
		public static readonly System.String EXTENSION_DESCRIPTION = "Builder project";

		// Common root node and project properties
		public const System.String PROJECT_OUTPUT_NODE = "ProjectOutput";
		public const System.String CATEGORY_DEFAULT = "sys";

		/// <summary>
		/// Shared and empty. Callers must not add to it, since every user sees the same instance.
		/// </summary>
		private static readonly java.util.List EMPTY_LIST = new java.util.ArrayList(0);

		/// <summary>
		/// Stays empty unless it is set elsewhere; getType never returns null.
		/// </summary>
		private System.String type = "";
		private System.String displayName = null;

		private HashMap buildCmdCallbacks = new HashMap();

		/// <summary>
		/// Keyed by the lower-cased absolute path of each registered FileNode, so two paths that
		/// differ only in case map to one entry.
		/// </summary>
		private HashMap nodeUrlCache = new HashMap();
		private HashMap dirNodeUrlCache = new HashMap();

		private bool listSorted = true;

		private static System.String[] PROJ_EXTS = {EXTENSION};

		/// <summary>
		/// The last ID handed out by createNodeID. The first ID is 1, which leaves 0 for
		/// project-level properties.
		/// </summary>
		private int lastNodeID = 0;

		private bool modified = false;

		private File url = null;

		protected internal java.util.ArrayList projectListeners;

		private static readonly java.util.Comparator PROJECT_NODES_SEQUENCE;

        /// <summary>Load a project from a file</summary>
		/// <param name="filename">
		///    project file name
		///    </param>
		protected internal Project(System.String filename)
		{
			url = (filename != null)?new File(filename):null;
			// Every new Project takes the next negative id from the shared counter: 0, then -1,
			// then -2. The counter is not locked, so projects created concurrently may share an
			// id.
			id = nid--;
		}
		
		/// <summary>
		/// Get the XML type
		/// </summary>
		/// <returns> type
		/// </returns>
		public virtual System.String getType()
		{
			return type;
		}
		
		/// <summary>Returns the absolute pathname of the directory containing this project.</summary>
		/// <returns>
		/// String representing the project path
		/// </returns>
		public virtual System.String getProjectPath()
		{
			return (url != null)?url.getParent():"";
		}
		
		/// <summary>
		/// Gets the name representing this object.
		///    </summary>
		/// <returns>
		/// string to show the user representing this interface in a tree
		/// node.
		/// </returns>
		/// <seealso cref="INode.getDisplayName">
		/// </seealso>
		public override System.String getDisplayName()
		{
			// The name is computed once and cached. A later setUrl does not refresh it.
			if (displayName == null)
				displayName = (url != null)?getUrl().getName():this.ToString();
			return displayName;
		}
		
		/// <summary>
		/// Return long display name for this node.
		/// </summary>
		public override System.String getLongDisplayName()
		{
			return (url != null)?url.getAbsolutePath():this.ToString();
		}

        public virtual void addProjectListener(ProjectListener listener)
		{
			lock (this)
			{
				// The list is created on first add and dropped again when the last listener is
				// removed, so null means there are no listeners.
				if (projectListeners == null)
				{
					projectListeners = new java.util.ArrayList(2);
				}
				projectListeners.add(listener);
			}
		}

        public virtual void removeProjectListener(ProjectListener listener)
		{
			lock (this)
			{
				if (projectListeners == null)
				{
					return ;
				}
                projectListeners.remove((System.Object) listener);
				if (projectListeners.isEmpty())
				{
					projectListeners = null;
				}
			}
		}
		
		/// <summary>
		/// Returns the map of build tool keys to their callback commands.
		/// </summary>
		/// <returns> tools map
		/// </returns>
		public virtual HashMap getBuildCommandCallbacks()
		{
			return buildCmdCallbacks;
		}
		
		/// <summary>
		/// Adds commands for the specified key, overwiting any existing
		/// one associated with the key.
		/// </summary>
		/// <param name="toolKey">
		/// build tool key
		/// </param>
		/// <param name="buildCommandCallback">

		/// callback command
		/// </param>
		public virtual void  addBuildCommandCallback(System.String toolKey, BuildCommandCallback buildCommandCallback)
		{
            buildCmdCallbacks.put(toolKey, buildCommandCallback);
		}
		
		/// <summary>
		/// Removes callback for the specified key.
		/// </summary>
		/// <param name="toolKey">
		/// build tool key
		/// </param>
		public virtual void  removeBuildCommandCallBack(System.String toolKey)
		{
            buildCmdCallbacks.remove(toolKey);
		}
		
		/// <summary>
		/// Gets the build callback of the project for the specified key. Used by the parser to callback
		/// the cbuilder.
		/// </summary>
		/// <returns> the callback for the key, or null
		/// </returns>
		public virtual BuildCommandCallback getBuildCommandCallback(System.String toolKey)
		{
            object bcc = buildCmdCallbacks.get(toolKey);
            // Entries that are not BuildCommandCallback read as missing. Callers get null, never a
            // cast failure.
            return (bcc == null || !(bcc is BuildCommandCallback))?null:(BuildCommandCallback) bcc;
		}
        
		// ------------------------ Properties --------------------------
		
		private TreeMap nodeProperties = new TreeMap();
		/// <summary>
		/// These two descriptors are reused as range and lookup keys. They are changed in place,
		/// which is why every use is under lock(this).
		/// </summary>
		private readonly NodePropertyDescriptor lowPropertyDescriptor = new NodePropertyDescriptor();
		private readonly NodePropertyDescriptor highPropertyDescriptor = new NodePropertyDescriptor();
		
		private int id;
        private static int nid = 0;
				
		public override java.util.SortedMap getProperties(int nodeID)
		{
			lock (this)
			{
				// Returns a copy, so callers can change it without touching the shared property
				// map.
				return new TreeMap(getNodeProperties(nodeID));
			}
		}

		internal virtual SortedMap getNodeProperties(int nodeID)
		{
			lock (this)
			{
				// The range runs from (nodeID, "", null) up to, but not including, (nodeID + 1,
				// null, null). This selects every property of nodeID and relies on the descriptor
				// ordering, which sorts by node ID first.
				lowPropertyDescriptor.initialize(nodeID, "", null);
				highPropertyDescriptor.initialize(nodeID + 1, null, null);
				// This is a live view backed by nodeProperties, not a copy. It must only be used
				// while the project is locked.
				return nodeProperties.subMap(lowPropertyDescriptor, highPropertyDescriptor);
			}
		}
		
		public virtual System.String getNodeProperty(int nodeID, System.String category, System.String property)
		{
			lock (this)
			{
				DebugTraces.assert(property != null);
				lowPropertyDescriptor.initialize(nodeID, category, property);
				return (System.String) nodeProperties.get(lowPropertyDescriptor);
			}
		}
		
		/// <summary>Return the URL to this file.</summary>
		/// <returns> URL to this file
		/// </returns>
		public override File getUrl()
		{
			return url;
		}
		
		/// <summary>
		/// Sets the url to this project and also updates the optionsets' url.
		///    </summary>
		/// <param name="url">
		/// URL to this file
		/// </param>
		public override void setUrl(File url)
		{
			// The optionsets are read before the url changes. Each one is then moved to
			// "<name>.optionset" in the new project directory.
			CBuilderOptionset[] optionsets = this.getOptionsets();
			this.url = url;
			for (int i=0; i<optionsets.Length; i++)
			{
				// The project will be saved so update the optionset url so making sure its next
				// save() will occur in the same directory.
				optionsets[i].setUrl(new File(getProjectPath(), optionsets[i].getName() + "." + "optionset"));
			}
		}
		
		/// <summary>Returns the project directory path</summary>
		/// <returns> project directory path
		/// </returns>
		public virtual System.String getRootDir()
		{
			return (url != null)?url.getParent():"";
		}
		
		/// <summary>Returns the active project or null if not found.</summary>
		/// <returns> active project or null if not found
		/// </returns>
		public static IProjectNode getActiveProject()
		{
			return null;
		}
		
		/// <summary>Sets a property value for the specified project node.</summary>
		public virtual void setNodeProperty(int nodeID, System.String category, System.String property, System.String value, bool modifyProject)
		{
			lock (this)
			{
				DebugTraces.assert(property != null);
				
				NodePropertyDescriptor lpd = new NodePropertyDescriptor(nodeID, category, property);
				
				if (value == null)
				{
					// remove the property
					System.Object curValue = nodeProperties.remove(lpd); // returns the old value, or null
					
					if (modifyProject && (curValue != null))
					{
						modified = true;
						if (nodeID == 0)
						{
							// This is a project property
							fireProjectPropertyChanged(category, property, (System.String) curValue, null);
						}
					}
				}
				else
				{
					System.Object curValue = nodeProperties.get(lpd);
					if (!StringSupport.equals(value, curValue))
					{
						nodeProperties.put(lpd, value);
						
						if (modifyProject)
						{
							modified = true;
							if (nodeID == 0)
							{
								// This is a project property
								fireProjectPropertyChanged(category, property, (System.String) curValue, value);
							}
						}
					}
				}
			}
		}

		public override void dumpProperties(System.String tag)
		{
			System.Console.Out.WriteLine(string.Format("IProjectNode properties {0}:", tag));
			if (nodeProperties != null)
			{
				java.util.Iterator keys = nodeProperties.keySet().iterator();
				while (keys.hasNext())
				{
					NodePropertyDescriptor key = (NodePropertyDescriptor) keys.next();
					System.Console.Out.WriteLine(System.String.Format("{0}: {1}", key.getCategory(), key.getProperty()));
					System.Console.Out.WriteLine(nodeProperties.get(key));
				}
			}
		}

		public virtual void  refresh()
		{
		}
		
		/// <summary>Reports true if this file is never been saved to disk.</summary>
		/// <returns> report true if this file is never been saved to disk
		/// </returns>
		public virtual bool isDefaultProject()
		{
			return (url == null) ? true : false;
		}
		
		/// <summary>Returns true if project is modified, false otherwise</summary>
		/// <returns> true if project is modified, false otherwise
		/// </returns>
		public virtual bool isModified()
		{
			return modified;
		}
		
		/// <summary>Send the project children changed event</summary>
		/// <param name="parent">the parent whose children are changed
		/// </param>
		public virtual void fireChildrenChanged(INode parent)
		{
            lock (this)
			{
			}
		}
		
		/// <summary>Save the project to the specified file</summary>
		/// <param name="file">file
		/// </param>
		/// <exception cref="DuplicateNodeException">When there is a name collision with nodes in the tree
        /// </exception>
        /// <exception cref="Exception">When there is an exception while saving to the specified file</exception>
		public override void  saveAs(File file)
		{
			lock (this)
			{
				DebugTraces.assert(file != null);
				// Saving to the current file is a plain save. File.Equals and a matching absolute
				// path must both hold.
				if ((url != null) && file.Equals(url) && StringSupport.equals(file.getAbsolutePath(), url.getAbsolutePath()))
				{
					save();
					return ;
				}
				File oldUrl = getUrl();
				
				// Update the url value so this node is save to the correct file
				setUrl(file);
				
				try
				{
					save();
				}
				catch (java.io.FileNotFoundException e)
				{
					setUrl(oldUrl);
					// FileNotFoundException is rethrown as a plain IOException that keeps only the
					// message.
					throw new java.io.IOException(e.getMessage());
				}
				catch (java.lang.Exception)
				{
					setUrl(oldUrl);
					throw;
				}
			}
		}

		public override bool saveAs(System.String filename)
		{
			saveAs(new File(filename));
			return true;
		}

		/// <summary>The file's node follows a rename of its file.</summary>
		public virtual void fileRenamed(System.String oldName, System.String newName)
		{
			lock (this)
			{
				FileNode node = getFileNode(new File(oldName));
				if (node != null)
				{
					nodeUrlCache.remove(node.getUrl().getAbsolutePath().ToLower());
					node.setUrl(new File(newName));
					nodeUrlCache.put(node.getUrl().getAbsolutePath().ToLower(), node);
					modified = true;
				}
			}
		}

		/// <summary>The file's node leaves the project with its file.</summary>
		public virtual void fileRemoved(System.String filename)
		{
			FileNode node = getFileNode(new File(filename));
			if (node != null)
				unregisterNode(node);
		}

        /// <summary>
        /// Returns non persistent XML string
        /// </summary>
        public virtual System.String getXML()
        {
            ProjectStorage storage = new ProjectStorage(this);
            return storage.getXML();
        }

        public virtual System.Xml.XmlDocument getXmlDocument()
        {
            ProjectStorage storage = new ProjectStorage(this);
            return storage.getXmlDocument();
        }
        
		/// <summary>Save the project to its original file</summary>
		/// <exception cref="Exception">
        /// When error occur while saving the project.
		///    </exception>
        public override void save()
		{
			lock (this)
			{
				try
				{
                    ProjectStorage storage = new ProjectStorage(this);
					storage.save();

					CBuilderOptionset[] optionsets = this.getOptionsets();
					for (int i=0; i<optionsets.Length; i++)
					{
                        optionsets[i].save();
					}
				}
				catch (System.Exception e)
				{
                    // Any failure, including an IOException, is rethrown as java.lang.Exception
                    // with only the message. The original exception type and stack trace are lost.
                    // The project file is written before the optionsets, so a failure part-way can
                    // leave some files saved and others not.
                    throw new java.lang.Exception(e.Message);
				}
			}
		}

		public override System.Collections.IList getNodeChildren(INode node)
		{
			lock (this)
			{
				return base.getNodeChildren(node);
			}
		}
		
		public virtual bool sortNodeChildren()
		{
            return true;
		}

        /// <summary>Reverts the project to its previously saved state</summary>
        public virtual void revert()
		{
			lock (this)
			{
			}
		}
		
		/// <summary>Sets the filename of the project</summary>
		/// <param name="filename">new file name
		/// </param>
		/// <exception cref="DuplicateNodeException">When another node in the project has the same file name 
        /// </exception>
		public override void  setFilename(System.String filename)
		{
			this.setUrl(new File(filename));
		}
		
		public static IProjectNode getProject(System.String xmlFragment,
			System.String filename)
		{
			IProjectNode node = null;
			// A null or empty fragment returns null and no project is created.
			if (xmlFragment != null && xmlFragment.Length > 0)
			{
				node = new Project(filename);
				ProjectStorage storage = new ProjectStorage(node);
				storage.initializeProject(xmlFragment);
			}
			return node;
		}
		
        public static IProjectNode getProject(System.String filename)
		{
			System.IO.FileInfo f = new System.IO.FileInfo(filename);
			
			// A missing file gives null. An XML error in an existing file propagates as an
			// exception.
			if (!f.Exists)
				return null;
			
			IProjectNode node = new Project(filename);
			ProjectStorage storage = new ProjectStorage(node);
			storage.initializeProject();
			
			return node;
		}

        public override void firePropertyChanged(System.String str, System.String str1, System.String str2, System.String str3)
		{
		}
		
		public override IProjectNode getProject()
		{
			return this;
		}
		
		public virtual int createNodeID()
		{
			lock (this)
			{
				return ++lastNodeID;
			}
		}
		
		public virtual bool allowDuplicateNodes()
		{
			return false;
		}
		
		public virtual void  registerNode(INode node)
		{
			lock (this)
			{
				DebugTraces.assert(node != null && !(node is IProjectNode));
				
				// Duplicates are detected by lower-cased absolute path. The check runs before any
				// state changes, so a rejected node leaves the project untouched.
				if (node is FileNode && nodeUrlCache.get(((FileNode)node).getUrl().getAbsolutePath().ToLower()) != null && !allowDuplicateNodes())
				{
					throw new DuplicateNodeException();
				}
				
				// Adding a persistent node marks the project modified only if every ancestor up to
				// this project is also persistent.
				if (!modified && node.isPersistent())
				{
					for (INode parent = node.getParent(); parent != null && parent.isPersistent(); parent = parent.getParent())
					{
						if (parent.Equals(this))
						{
							modified = true;
							break;
						}
					}
				}
				
				if (node is FileNode)
				{
					nodeUrlCache.put(((FileNode)node).getUrl().getAbsolutePath().ToLower (), node);
				}
                addNode(node);
                listSorted = false;
			}
		}

		public virtual bool unregisterNode(INode node)
		{
			lock (this)
			{
				DebugTraces.assert(node != null);
				if (removeNode(node))
                {
					if (node is FileNode)
					{
						nodeUrlCache.remove(((FileNode) node).getUrl().getAbsolutePath().ToLower());
					}
				    // Removing a node that has a parent marks the project modified. For a
				    // parentless node the flag is left as it is.
				    if (node.getParent() != null)
					{
						modified = true;
					}
					return true;
				}
				return false;
			}
		}

		public virtual int getFileNodeCount()
		{
			return (nodeUrlCache == null)?0:nodeUrlCache.size();
		}

		public virtual FileNode getFileNode(File file)
		{
            return (FileNode)nodeUrlCache.get(file.getAbsolutePath().ToLower());
		}

        public virtual IFileNode getFileNode(System.String filename)
		{
            // Unlike the File overload, this lower-cases the name without making it absolute. It
            // matches only when the caller passes an absolute path.
            return (FileNode) nodeUrlCache.get(filename.ToLower());
		}

		public virtual IFileNode createFileNode(System.String filename)
		{
            // Assume a new file has now been added to the project, since it is not yet 
            // associated with any node in the project.

			// Make sure the filename is lower case on NT
			return new FileNode(this, this, new File(filename.ToLower()));
		}
		
		/// <summary>
		/// Send the project property changed event
		/// </summary>
		/// <param name="category">category of the property that was changed
		/// </param>
		/// <param name="property">name of property that was changed
		/// </param>
		/// <param name="oldValue">the previous value of the specified property
		/// </param>
		/// <param name="newValue">the new value of the specified property
		/// </param>
		public virtual void fireProjectPropertyChanged(System.String category, System.String property, System.String oldValue, System.String newValue)
		{
			lock (this)
			{
				if (projectListeners != null)
				{
					// Listeners are called on a copy of the list, so a listener may add or remove
					// listeners while being notified.
					java.util.Iterator itr = ((java.util.ArrayList) projectListeners.clone()).iterator();
					while (itr.hasNext())
					{
						ProjectListener listener = (ProjectListener) itr.next();
						listener.projectPropertyChanged(this, category, property, oldValue, newValue);
					}
				}
			}
		}

		/// <summary>
		/// Return a copy of this project that will not control any of the same
		/// nodes as the original project.
		/// </summary>
		/// <returns> a copy of this project
		/// </returns>
        public virtual IProjectNode createClone()
		{
			// The clone takes the same file path. copy fills it from the source's XML, so the two
			// share no nodes.
			Project clone = new Project(url == null?null:url.getAbsolutePath());
			clone.copy(this); // new Project node based on the optionset data in the original
			return clone;
		}

        /// <summary>
        /// copy the optionsets from another project
        /// </summary>
        /// <param name="src"></param>
        public virtual void copy(IProjectNode src)
		{
			// Every cache is cleared before reloading, so no earlier registration triggers
			// DuplicateNodeException.
			clearNodes();
			nodeUrlCache.clear();
			dirNodeUrlCache.clear();
			optionsetNodeCache.clear();
			nodeProperties.clear();
			buildCmdCallbacks.clear();
            // dont alert the clone to changes since its not really changed till saved
            com.elrevia.cbuilder.build.config.BuildConfigurationPropertyGroup.removeProjectFromCache(this);

            System.Xml.XmlDocument doc = src.getXmlDocument();
			// An XmlException is only traced and not thrown. The project may be left partly
			// loaded, but the url and callbacks are still copied.
			try
			{
                ProjectStorage ps = new ProjectStorage(this);
                ps.initializeProject(doc);
			}
            catch (System.Xml.XmlException e)
			{
				DebugTraces.printStackTrace(e);
			}
			// The url is set after loading so the optionsets point at the source's directory.
			this.setUrl(src.getUrl());

			// copy the build command callbacks from the src
			buildCmdCallbacks.putAll(src.getBuildCommandCallbacks());
		}
		
        static Project()
		{
            PROJECT_NODES_SEQUENCE = new ProjectNodesComparator();

            PROJ_EXTS[0] = EXTENSION;
        }
    }
}

namespace com.elrevia.cbuilder.node
{
	using System;
	using java.io;
    using com.elrevia.cbuilder.build.toolset;
    using com.elrevia.cbuilder.paths;
    using com.elrevia.cbuilder.build.config;
	
	/// <exclude/>
	public abstract class RootNode : FileNode, IRootNode
	{
        /// <summary>
        /// The automatic data associated with this root node
        /// </summary>
        /// <remarks>
        /// Allow direct access by friend classes.
        /// </remarks>
        internal bool autoModified = false;
		/// <summary>
		/// A TreeMap, so iteration follows key order.
		/// </summary>
		internal java.util.TreeMap autoProperties = new java.util.TreeMap();

        public abstract void firePropertyChanged(System.String str, System.String str1, System.String str2, System.String str3);

        public abstract void save();

        public abstract bool saveAs(System.String filename);

        /// <summary>
        /// Create a new root node instance.
        /// </summary>
        /// <param name="project">the owning project</param>
        /// <param name="parent">the parent node</param>
        /// <param name="url">the file of this node</param>
        /// <exception cref="DuplicateNodeException">if this node's url is already being used</exception>
        public RootNode(IProjectNode project, INode parent, File url):base(project, parent, url)
		{
		}

		public RootNode()
		{
		}

        // IRootNode
		public virtual IOptionsetManager getOptionsetManager()
		{
			// The manager is looked up from a shared instance per root node each time, not stored
			// on this node.
			return CBuilderOptionsetManager.getInstance(this);
		}

        // IRootNode
		/// <summary>Get the path to the auto-properties file for this project</summary>
		internal virtual File getAutoUrl(File rootUrl)
		{
			return null;
		}


        // IRootNode
	    public virtual void  setAutoProperty(System.String category, System.String property, System.String value)
		{
            lock (this)
            {
            }
		}

        // IRootNode
		/// <summary>Gets an auto-property value for this project node</summary>
		public virtual System.String getAutoProperty(System.String category, System.String property)
		{
            lock (this)
            {
                return null;
            }
		}

        /// <summary>
        /// The URL is never used on root nodes and thus is null.
        /// </summary>
        public override File getUrl()
		{
			return null;
		}

        // IRootNode
		public virtual void autoSave()
		{
            lock (this)
            {
            }
		}

		/// <summary>reverts autoproperties to the last autosave state</summary>
		internal virtual void autoRevert()
		{
		}

        // IRootNode
		/// <summary>Auto-loads node data from the specified file</summary>
		/// <param name="autoUrl">the file to load from
		/// </param>
		public virtual void autoLoad(File autoUrl)
		{
            lock (this)
            {
            }
		}
    }
}

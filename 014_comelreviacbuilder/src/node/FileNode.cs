namespace com.elrevia.cbuilder.node
{
	using System.Collections;
	using java.io;

	/// <summary>
	/// A node for a file of a project. It registers itself with its project, which keeps it by
	/// its path, and holds the optionset nodes attached to it by name.
	/// </summary>
	public class FileNode : Node, IFileNode
	{
		private File url;
		protected internal java.util.HashMap optionsetNodeCache = new java.util.HashMap();
		private java.util.List optionsetNodes = new java.util.ArrayList();

		public FileNode()
		{
		}

		public FileNode(IProjectNode project, INode parent, File url) : base(project, parent)
		{
			this.url = url;
			project.registerNode(this);
		}

		public virtual File getUrl() { return url; }
		public virtual void setUrl(File url) { this.url = url; }
		public virtual string getFilename() { return getUrl() != null ? getUrl().getAbsolutePath() : ""; }
		public virtual void setFilename(string filename) { setUrl(new File(filename)); }
		public virtual string getFileExtension() { return NodeUtil.getFileExtension(getUrl()); }
		public override string getDisplayName() { return getUrl() != null ? getUrl().getName() : base.getDisplayName(); }
		public override string getLongDisplayName() { return getFilename(); }

		/// <summary>
		/// The node moves to the new file; what the file holds is written by the root nodes.
		/// </summary>
		public virtual void saveAs(File file) { setUrl(file); }

		public virtual CBuilderOptionset[] getOptionsets()
		{
			return CBuilderOptionsetManager.getOptionsetsOfNode(this);
		}

		public virtual IOptionsetNode getOptionsetNode(string key)
		{
			return (IOptionsetNode) optionsetNodeCache.get(key);
		}

		public virtual IOptionsetNode addOptionsetNode(string key)
		{
			if (optionsetNodeCache.get(key) != null)
				throw new DuplicateNodeException();
			OptionsetNode node = new OptionsetNode(getProject(), this, key);
			optionsetNodeCache.put(key, node);
			optionsetNodes.add(node);
			return node;
		}

		public virtual java.util.List getOptionsetNodes() { return optionsetNodes; }
	}
}

namespace com.elrevia.cbuilder.node
{
	/// <summary>
	/// File name helpers for nodes.
	/// </summary>
	public class NodeUtil
	{
		/// <summary>
		/// The file's extension with its dot (".cpp"), or "" when it has none.
		/// </summary>
		public static string getFileExtension(java.io.File file)
		{
			string name = file.getName();
			int dot = name.LastIndexOf('.');
			return dot < 0 ? "" : name.Substring(dot);
		}

		public static string getFileNameNoExt(java.io.File file)
		{
			string name = file.getName();
			int dot = name.LastIndexOf('.');
			return dot < 0 ? name : name.Substring(0, dot);
		}

		/// <summary>
		/// The node's ID, or -1 for no node.
		/// </summary>
		public static int getUniqueID(INode node)
		{
			return node == null ? -1 : node.getNodeID();
		}

		/// <summary>
		/// A project's type, a file's extension, else "".
		/// </summary>
		public static string getNodeType(INode node)
		{
			if (node is IProjectNode)
				return ((IProjectNode) node).getType();
			if (node is FileNode)
				return ((FileNode) node).getFileExtension();
			return "";
		}

		/// <summary>
		/// The path as a file, a relative one taken from the node's project folder.
		/// </summary>
		public static java.io.File getAbsoluteFile(INode node, string path)
		{
			java.io.File file = new java.io.File(path);
			if (file.isAbsolute() || node == null || node.getProject() == null)
				return file;
			return new java.io.File(node.getProject().getProjectPath(), path);
		}

		/// <summary>
		/// The file the project's ProjectOutput property names, or null.
		/// </summary>
		public static java.io.File getOutputUrl(com.elrevia.cbuilder.build.platform.TargetPlatform platform, INode node)
		{
			string output = node.getProject().getProperty(Project.CATEGORY_DEFAULT, Project.PROJECT_OUTPUT_NODE);
			return output == null ? null : getAbsoluteFile(node, output);
		}
	}
}

using System;
using com.elrevia.cbuilder.node;
using java.io;
using java.lang;
using java.util;
namespace com.elrevia.cbuilder.build.explorer
{
	/// <summary>
	/// Specifies the base functionality for an explorer "display" node.
	/// </summary>
	/// <remarks>
	/// A wrapper around INode makes creating and updating project nodes easier.
	/// </remarks>
	/// 
	public class BaseExplorerNode : ExplorerNode
	{
		/// <summary>
		/// The property key used to store project node.
		/// </summary>
		/// <remarks>
		/// This is an optimization for base option nodes. Base node does not need to represent a
		/// project node since there are many(unknown amount)of specific nodes for each toolset.
		/// </remarks>
		public const String PROJECT_NODE = "ProjectNode";
		/// <summary>
		/// The property key used to display name of node.
		/// </summary>
		/// <remarks>
		/// Since we can not set and/or remove properties from INode we can not
		/// implement any of the display name methods from our project node.
		/// </remarks>
		public const String DISPLAY_NAME = "DisplayName";

		/// <summary>
		/// Null when the node stands for a base option node; every getter then falls back to the
		/// property map.
		/// </summary>
		private INode node;
		private File url;
		private Map propMap;
		/// <summary>
		/// True if node represents default option target in the project model.
		/// </summary>
		private bool isDefaultProject;
		/// <summary>
		/// True if node represents an optionset wrapper
		/// </summary>
		private bool isOptionset;

		/// <summary>
		/// Main contructor for BaseExplorerNode
		/// </summary>
		/// <param name="node">INode the underlying node; project, file, dependency, etc.</param>
		/// <param name="url">Name of file this node was parsed from.</param>
		///
		private BaseExplorerNode(INode node, File url)
		{
			this.node = node;
			this.url = url;
			isOptionset = node is IOptionset;
		}

		/// <summary>
		/// Constructs a new node which represents default target in project 
		/// model.
		/// </summary>
		/// <param name="isDefaultProject">True if this is default project
		/// behavior.</param>
		public BaseExplorerNode(INode node, File url, bool isDefaultProject) : this(node, url)
		{
			this.isDefaultProject = isDefaultProject;
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#getNode()"/>
		///
		public virtual INode getNode()
		{
			return this.node;
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#getUrl()"/>
		///
		public virtual File getUrl()
		{
			return url;
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#getProject()"/>
		///
		public virtual IProjectNode getProject()
		{
			// A wrapped node always wins; the PROJECT_NODE property is read only when there is no
			// node.
			if (this.node != null)
			{
				return this.node.getProject();
			}

			IProjectNode project=(IProjectNode)this.getProperty(PROJECT_NODE);
			return project;
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#setProperty(java.lang.Object, java.lang.Object)"/>
		///
		public virtual void setProperty(Object key, Object value)
		{
			// The map is created on the first write, so nodes that never store properties carry no
			// map.
			if (propMap == null)
			{
				propMap = new HashMap();
			}
			propMap.put(key, value);
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#getProperty(java.lang.Object)"/>
		///
		public virtual Object getProperty(Object key)
		{
			if (propMap != null)
			{
				// Reads before any write return null rather than failing.
				return propMap.get(key);
			}
			return null;
		}

		public virtual String getStringProperty(Object key)
		{
			Object value=this.getProperty(key);
			// The cast throws if a non-string value was stored under this key; a missing key
			// yields null.
			String retValue=(String)value;
			return retValue;
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#getDisplayName()"/>
		///
		public virtual string getDisplayName()
		{
			// The DISPLAY_NAME property is ignored whenever a node is wrapped.
			if (this.node != null)
			{
				return this.node.getDisplayName();
			}
			
			String displayName=this.getStringProperty(DISPLAY_NAME);
			return displayName;
		}
		
		public override int GetHashCode()
		{
			// The hash combines the "ProjectOutput" string with the node hash, so two wrappers of
			// the same node differ by output key. Either part counts as 0 when absent.
			String poHashCode=this.getStringProperty("ProjectOutput");
			// The string hash comes from the J# runtime so a string gets the same value as under
			// Java rules.
			int offset=poHashCode==null?0:com.ms.vjsharp.lang.StringImpl.hashCode(poHashCode);
			int nodeHashCode;
			if (this.node != null)
			{
                Object nObj = this.node;
                nodeHashCode = nObj is String ? com.ms.vjsharp.lang.StringImpl.hashCode((String)nObj) : nObj.GetHashCode();
			}
			else
			{
				nodeHashCode=0;
			}
			int offset2=nodeHashCode;
			// XOR of equal parts gives 0, for example when neither a node nor an output key is
			// present.
			return offset2^offset;
		}

		public virtual bool isProjectOutputNode()
		{
			// Any stored "ProjectOutput" string, even an empty one, marks this as a project output
			// node.
			return (this.getStringProperty("ProjectOutput") != null) ? true : false;
		}

		public virtual String getProjectBuildToolKey()
		{
			return this.getStringProperty("ProjectOutput");
		}

		public virtual bool isDefaultProjectNode()
		{
			return isDefaultProject;
		}

		///<see cref="com.elrevia.cbuilder.build.explorer.ExplorerNode#isOptionSet()"/>
		///
		public virtual bool isOptionSet()
		{
			return isOptionset;
		}

		///<see cref="java.lang.Object#toString()"/>
		///
		public override String ToString()
		{
			StringBuffer buf=new StringBuffer();
			buf.append(this.node == null ? "!NODE" : this.node.getDisplayName());
			buf.append('-');
			// Both output parts are appended only for output nodes; other nodes just end with the
			// dash.
			buf.append(!isProjectOutputNode()? "": "OUPUT-NODE/");
			buf.append(!isProjectOutputNode()? "": getProjectBuildToolKey());
			buf.append(!isOptionSet()? "": "OPTIONSET");
			return buf.ToString();
		}
		
	}
}

namespace com.elrevia.cbuilder.node
{
	using System.Collections;

	/// <summary>
	/// The base of the project's nodes. A node's properties are kept by its project under the
	/// node's ID; the project also keeps the list of the nodes registered with it.
	/// </summary>
	public abstract class Node : INode
	{
		public static readonly INode[] EMPTY_ARRAY = new INode[0];

		protected internal IProjectNode project;
		protected internal INode parent;
		protected internal int nodeID;
		private ArrayList nodes = new ArrayList();

		protected Node()
		{
		}

		protected Node(IProjectNode project, INode parent)
		{
			this.project = project;
			this.parent = parent;
			nodeID = project.createNodeID();
		}

		public virtual IProjectNode getProject() { return project; }
		public virtual INode getParent() { return parent; }
		public virtual int getNodeID() { return nodeID; }

		public virtual string getProperty(string property)
		{
			return getProperty(Project.CATEGORY_DEFAULT, property);
		}

		public virtual string getProperty(string category, string property)
		{
			return getProperty(category, property, null);
		}

		public virtual string getProperty(string category, string property, string defaultValue)
		{
			string value = getProject().getNodeProperty(getNodeID(), category, property);
			return value != null ? value : defaultValue;
		}

		public virtual void setProperty(string category, string property, string value)
		{
			getProject().setNodeProperty(getNodeID(), category, property, value, isPersistent());
		}

		/// <summary>
		/// A value equal to the default is removed rather than stored.
		/// </summary>
		public virtual void setProperty(string category, string property, string value, string defaultValue)
		{
			setProperty(category, property, value != null && !value.Equals(defaultValue) ? value : null);
		}

		public virtual string getDisplayName() { return ToString(); }
		public virtual void setDisplayName(string value) { }
		public virtual string getLongDisplayName() { return getDisplayName(); }

		public virtual INode[] getChildren()
		{
			IList children = getProject().getNodeChildren(this);
			INode[] result = new INode[children.Count];
			children.CopyTo(result, 0);
			return result;
		}

		public virtual bool hasChildren() { return getChildren().Length > 0; }
		public virtual INode[] getDisplayChildren() { return getChildren(); }
		public virtual bool hasDisplayChildren() { return hasChildren(); }

		/// <summary>
		/// Orders nodes, or a node and an Integer node ID, by node ID.
		/// </summary>
		public virtual int projectCompareTo(object other)
		{
			int otherID = other is java.lang.Integer ? ((java.lang.Integer) other).intValue() : ((INode) other).getNodeID();
			return getNodeID().CompareTo(otherID);
		}

		public virtual void dumpProperties(string tag)
		{
			System.Console.Out.WriteLine(string.Format("{0} properties {1}:", getDisplayName(), tag));
			for (java.util.Iterator keys = getProperties().keySet().iterator(); keys.hasNext(); )
			{
				NodePropertyDescriptor key = (NodePropertyDescriptor) keys.next();
				System.Console.Out.WriteLine(string.Format("{0}: {1}", key.getCategory(), key.getProperty()));
			}
		}

		public virtual bool isPersistent() { return true; }

		public virtual void addNode(INode node) { nodes.Add(node); }

		public virtual bool removeNode(INode node)
		{
			if (!nodes.Contains(node))
				return false;
			nodes.Remove(node);
			return true;
		}

		public virtual void clearNodes() { nodes.Clear(); }

		public virtual java.util.SortedMap getProperties()
		{
			return getProperties(getNodeID());
		}

		/// <summary>
		/// The properties the project keeps for the node with this ID.
		/// </summary>
		public virtual java.util.SortedMap getProperties(int nodeID)
		{
			return ((Node) getProject()).getProperties(nodeID);
		}

		/// <summary>
		/// The registered nodes whose parent is the given node.
		/// </summary>
		public virtual IList getNodeChildren(INode node)
		{
			ArrayList children = new ArrayList();
			foreach (INode n in nodes)
				if (n.getParent() == node)
					children.Add(n);
			return children;
		}

		public virtual IList getNodes() { return nodes; }
	}
}

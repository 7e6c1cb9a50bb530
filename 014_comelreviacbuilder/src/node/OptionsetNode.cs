namespace com.elrevia.cbuilder.node
{
	/// <summary>
	/// A named set of options attached to a file node, or nested in another optionset node. Its
	/// properties are kept by the project like any node's.
	/// </summary>
	public class OptionsetNode : Node, IOptionsetNode
	{
		private string name;
		private java.util.List optionsetNodes = new java.util.ArrayList();

		public OptionsetNode(IProjectNode project, INode parent, string name) : base(project, parent)
		{
			this.name = name;
			project.registerNode(this);
		}

		public virtual string getName() { return name; }
		public override string getDisplayName() { return name; }

		public virtual void addOptionsetNode(IOptionsetNode optionset)
		{
			if (getOptionsetNode(optionset.getName()) != null)
				throw new DuplicateNodeException();
			optionsetNodes.add(optionset);
		}

		public virtual void removeOptionsetNode(IOptionsetNode optionset)
		{
			optionsetNodes.remove(optionset);
		}

		public virtual void removeOptionsetNode(string optionsetName)
		{
			IOptionsetNode node = getOptionsetNode(optionsetName);
			if (node != null)
				removeOptionsetNode(node);
		}

		private IOptionsetNode getOptionsetNode(string optionsetName)
		{
			for (int i = 0; i < optionsetNodes.size(); i++)
				if (((IOptionsetNode) optionsetNodes.get(i)).getName().Equals(optionsetName))
					return (IOptionsetNode) optionsetNodes.get(i);
			return null;
		}

		public virtual IOptionsetNode[] getOptionsetNodes()
		{
			return (IOptionsetNode[]) optionsetNodes.toArray(new IOptionsetNode[optionsetNodes.size()]);
		}

		/// <summary>
		/// Adds the nested optionset nodes, each followed by its own, to the list.
		/// </summary>
		public virtual void readOptionsetNodes(java.util.List nodeList)
		{
			for (int i = 0; i < optionsetNodes.size(); i++)
			{
				nodeList.add(optionsetNodes.get(i));
				((IOptionsetNode) optionsetNodes.get(i)).readOptionsetNodes(nodeList);
			}
		}
	}
}

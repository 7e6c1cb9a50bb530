namespace com.elrevia.cbuilder.node
{
	/// <summary>
	/// The key of a stored node property: the node's ID, the category and the property name.
	/// Keys sort by node ID, then category, then property; a null name sorts before any other, so
	/// (id, "", null) and (id + 1, null, null) bound the properties of one node.
	/// </summary>
	public class NodePropertyDescriptor : java.lang.Comparable
	{
		private int nodeID;
		private string category;
		private string property;

		public NodePropertyDescriptor()
		{
		}

		public NodePropertyDescriptor(int nodeID, string category, string property)
		{
			initialize(nodeID, category, property);
		}

		public virtual void initialize(int nodeID, string category, string property)
		{
			this.nodeID = nodeID;
			this.category = category;
			this.property = property;
		}

		public virtual int getNodeID() { return nodeID; }
		public virtual string getCategory() { return category; }
		public virtual string getProperty() { return property; }

		public virtual int compareTo(object o)
		{
			NodePropertyDescriptor other = (NodePropertyDescriptor) o;
			if (nodeID != other.nodeID)
				return nodeID < other.nodeID ? -1 : 1;
			int c = compare(category, other.category);
			return c != 0 ? c : compare(property, other.property);
		}

		private static int compare(string a, string b)
		{
			if (a == null || b == null)
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			return string.CompareOrdinal(a, b);
		}

		public override bool Equals(object o)
		{
			return o is NodePropertyDescriptor && compareTo(o) == 0;
		}

		public override int GetHashCode()
		{
			return nodeID ^ (category == null ? 0 : category.GetHashCode()) ^ (property == null ? 0 : property.GetHashCode());
		}
	}
}

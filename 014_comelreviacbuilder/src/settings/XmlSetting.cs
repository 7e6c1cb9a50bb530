namespace com.elrevia.cbuilder.settings
{
	/// <summary>
	/// Settings stored as XML properties.
	/// </summary>
	public class XmlSetting
	{
		/// <summary>
		/// Orders stored properties as NodePropertyDescriptor does: node ID, category, then name.
		/// </summary>
		public class PropertyComparator : java.util.Comparator
		{
			public virtual int compare(object o1, object o2)
			{
				return ((com.elrevia.cbuilder.node.NodePropertyDescriptor) o1).compareTo(o2);
			}
		}
	}
}

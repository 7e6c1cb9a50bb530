namespace com.elrevia.cbuilder.node
{
	/// <summary>
	/// The optionset collections of a root node, keyed by kind name.
	/// </summary>
	public interface IOptionsetCollectionList : java.util.Map
	{
		/// <summary>
		/// The list kept as a hash map.
		/// </summary>
		public class Basic : java.util.HashMap, IOptionsetCollectionList
		{
		}
	}
}

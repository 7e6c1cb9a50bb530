using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.impl.nlayout.graph.structure;

namespace com.tormera.modules.impl.nlayout.graph.structure
{


	/// <summary>
	/// * The factory for high level graph traversals
	/// *
	/// * @see com.tormera.modules.nlayout.graph.structure.Traverse
	/// * @see TraverseImpl
	/// </summary>
	public class TraversalFactoryImpl : TraversalFactory
	{
		private TraversalCenterImpl traversalCenter;

		/// <summary>
		/// * Creates new instance of TraversalFactoryImpl
		/// </summary>
		public TraversalFactoryImpl()
		{
			// The center is created on first request and reused after that.
			traversalCenter = null;
		}

		public virtual Traverse createTraverse()
		{
			return new TraverseImpl();
		}

		/// <summary>
		/// Repeated calls return the same instance, so callers share one center.
		/// </summary>
		public virtual TraversalCenter getTraversalCenter()
		{
			if (traversalCenter == null)
			{
				traversalCenter = new TraversalCenterImpl();
			}
			return traversalCenter;
		}
	}
}

/*
 * Defines a filter-then-act pass over graph elements. An implementer is prepared with init and
 * supplies an iterator through elements. Each element is tested with checkCondition, and matches
 * are handled in doAction. Whatever was gathered is read back through getResult. User.process
 * drives that loop. The retriever classes map an element, a descriptor or an info object to an id
 * or a parent id, and return null for null input.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	
	using Graph = com.tormera.modules.nlayout.graph.Graph;
	using GraphElement = com.tormera.modules.nlayout.graph.GraphElement;
	using Vertex = com.tormera.modules.nlayout.graph.Vertex;
	using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
	
	public interface GraphElementProcessor
	{
		public abstract class User
		{
			/// <summary>
			/// Returns quietly when the processor or its iterator is null. init must be called
			/// beforehand, because process never calls it. Each element is cast to GraphElement, so
			/// the iterator must yield only graph elements.
			/// </summary>
			public static void  process(GraphElementProcessor graphElementProcessor)
			{
				if (graphElementProcessor == null)
				{
					return ;
				}
				java.util.Iterator elements = graphElementProcessor.elements();
				if (elements == null)
				{
					return ;
				}
				while (elements.hasNext())
				{
					GraphElement nextElement = (GraphElement) elements.next();
					if (graphElementProcessor.checkCondition(nextElement))
					{
						graphElementProcessor.doAction(nextElement);
					}
				}
			}
		}
		public interface DataRetriever
		{
			System.Object retrieveData(System.Object @object);
		}
		void  init(System.Object[] initObjects);
		bool checkCondition(GraphElement graphElement);
		void  doAction(GraphElement graphElement);
		System.Object getResult();
		java.util.Iterator elements();
		public static readonly DataRetriever ourElementIdRetriever = new ElementIdRetriever();
		public static readonly DataRetriever ourDescriptorIdRetriever = new DescriptorIdRetriever();
		public static readonly DataRetriever ourElementParentIdRetriever = new ElementParentIdRetriever();
		public static readonly DataRetriever ourDescriptorParentIdRetriever = new DescriptorParentIdRetriever();
		
		public class ElementIdRetriever : DataRetriever
		{
			public virtual System.Object retrieveData(System.Object @object)
			{
				return @object != null?((GraphElement) @object).getId():null;
			}
		}
		public class DescriptorIdRetriever : DataRetriever
		{
			public virtual System.Object retrieveData(System.Object @object)
			{
				return @object != null?((GraphElement.Descriptor) @object).getId():null;
			}
		}
		public class ElementParentIdRetriever : DataRetriever
		{
			public virtual System.Object retrieveData(System.Object @object)
			{
				if (@object == null)
				{
					return null;
				}
				Vertex parent = ((GraphElement) @object).getParent();
				// A null parent, as for a top-level graph, gives a null id rather than an
				// exception.
				return parent != null?parent.getId():null;
			}
		}
		public class DescriptorParentIdRetriever : DataRetriever
		{
			public virtual System.Object retrieveData(System.Object @object)
			{
				return @object != null?((GraphElement.Info) @object).getParentId():null;
			}
		}
	}
}

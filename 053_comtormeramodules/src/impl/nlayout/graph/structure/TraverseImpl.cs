using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.impl.nlayout.graph.structure;
using java.lang;
using java.util;

namespace com.tormera.modules.impl.nlayout.graph.structure
{

	/// <summary>
	/// * An implementation of the Traverse interface.
	/// * This class is used to store the result of
	/// * a traverse procedure.
	/// *
	/// * @see com.tormera.modules.nlayout.graph.structure.Traverse
	/// * @see com.tormera.modules.nlayout.graph.structure.TraversedGraphElement
	/// * @see com.tormera.modules.nlayout.graph.structure.TraversedVertex
	/// * @see com.tormera.modules.nlayout.graph.structure.TraversedEdge
	/// </summary>
	public class TraverseImpl : Traverse
	{
		/// <summary>
		/// * Process from start to end.
		/// </summary>
		public const bool DEFAULT_TRAVERSAL_ORDER = true;

		/// <summary>* Storage implementation for the traversal</summary>
		private sealed class TraversedElementsIterator : Iterator
		{
			public object next()
			{
				TraversedElementsIterator self = this;
				// Returns the wrapped graph element, not the traversal wrapper, and relies on
				// hasNext having first skipped to a matching entry.
				object element = ((TraversedGraphElement)process.get(currentPosition)).getGraphElement();
				currentPosition = self.getNewIndex(currentPosition);
				return element;
			}

			public bool hasNext()
			{
				TraversedElementsIterator self = this;
				self.advanceAsNecessary();
				return self.isCurrentPositionAvailable(currentPosition);
			}

			public void remove()
			{
				TraversedElementsIterator self = this;
				self.advanceAsNecessary();
				currentPosition = self.getNewIndex(currentPosition);
			}

			/// <summary>
			/// Moves currentPosition past entries of the wrong kind and stops at the first match or
			/// at the end of the list.
			/// </summary>
			private void advanceAsNecessary()
			{
				TraversedElementsIterator self = this;
				for (int i = currentPosition; self.isCurrentPositionAvailable(i); i = self.getNewIndex(i))
				{
					TraversedGraphElement elem = (TraversedGraphElement)process.get(i);
					if (self.selectedElementsType == TraversedElementsIterator.VERTEX)
					{
						if (elem is TraversedVertex)
						{
							break;
						}
						else
						{
							currentPosition = self.getNewIndex(currentPosition);
						}
					}
					else if (self.selectedElementsType == TraversedElementsIterator.EDGE)
					{
						if (elem is TraversedEdge)
						{
							break;
						}
						else
						{
							currentPosition = self.getNewIndex(currentPosition);
						}
					}
				}
			}

			private int getNewIndex(int current)
			{
				if (traversalOrder)
				{
					current++;
				}
				else
				{
					current += -1;
				}
				return current;
			}

			private bool isCurrentPositionAvailable(int current)
			{
				if (traversalOrder)
				{
					return ((current < process.size()) ? true : false);
				}
				// When walking backwards, an empty list starts at -1 and so yields nothing.
				return ((current > -1) ? true : false);
			}

			/// <summary>
			/// Type tags only; any other value skips no entries, so every element is returned.
			/// </summary>
			public const sbyte VERTEX = 44;

			public const sbyte EDGE = 27;

			/// <summary>* Process which should be iterated</summary>
			private ArrayList process;

			/// <summary>
			/// * Represents the selected type of elements
			/// * to be iterated - vertices or edges.
			/// </summary>
			private sbyte selectedElementsType;

			/// <summary>* Value of order of current traversal</summary>
			private bool traversalOrder = true;

			/// <summary>
			/// * Index of the current position
			/// * in the iterated process collection
			/// </summary>
			private int currentPosition;

			/// <summary>
			/// * @param process
			/// * @param selectedElementsType
			/// * @param traversalOrder
			/// </summary>
			public TraversedElementsIterator(ArrayList process, sbyte selectedElementsType, bool traversalOrder)
			{
				this.process = process;
				if (this.process == null)
				{
					this.process = new ArrayList();
				}
				this.selectedElementsType = selectedElementsType;
				this.traversalOrder = traversalOrder;
				if (this.traversalOrder)
				{
					currentPosition = 0;
				}
				else
				{
					// A backward walk starts at the last element.
					currentPosition = this.process.size() - 1;
				}
			}
		}

		/// <summary>* Storage of the traversal</summary>
		private ArrayList traverse;

		/// <summary>* Creates new instance of TraverseImpl</summary>
		public TraverseImpl()
		{
			traverse = new ArrayList();
		}

		/// <summary>* @param tVertex</summary>
		public virtual void attachVertexToProcess(TraversedVertex tVertex)
		{
			traverse.add(tVertex);
			// Links the predecessor forward to this vertex; attachGraphElementToProcess does not
			// do this, so collected vertices keep a null successor.
			if (!tVertex.isStart())
			{
				tVertex.getPredecessor().setSuccessor(tVertex);
			}
		}

		/// <summary>* @param tEdge</summary>
		public virtual void attachEdgeToProcees(TraversedEdge tEdge)
		{
			traverse.add(tEdge);
		}

		/// <summary>* @param tElement</summary>
		public virtual void attachGraphElementToProcess(TraversedGraphElement tElement)
		{
			traverse.add(tElement);
		}

		/// <summary>
		/// * @param traversalOrder
		/// * @return
		/// </summary>
		public virtual Iterator verticesIterator(bool traversalOrder)
		{
			// The iterator reads this list directly, so elements attached later become visible to
			// it.
			return new TraversedElementsIterator(traverse, TraversedElementsIterator.VERTEX, traversalOrder);
		}

		/// <summary>
		/// * @param traversalOrder
		/// * @return
		/// </summary>
		public virtual Iterator edgesIterator(bool traversalOrder)
		{
			return new TraversedElementsIterator(traverse, TraversedElementsIterator.EDGE, traversalOrder);
		}

		public virtual Iterator verticesIterator()
		{
			return verticesIterator(DEFAULT_TRAVERSAL_ORDER);
		}

		public virtual Iterator edgesIterator()
		{
			return edgesIterator(DEFAULT_TRAVERSAL_ORDER);
		}

		public virtual Iterator iterator()
		{
			return ((AbstractList)traverse).iterator();
		}

		public override string ToString()
		{
			StringBuffer buf = new StringBuffer("");
			Iterator cellIterator = iterator();
			for (; cellIterator.hasNext(); )
			{
				buf.append(((object)cellIterator.next()).ToString());
			}
			return buf.ToString();
		}
	}
}

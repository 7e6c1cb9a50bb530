/*
 * Cleans up an orthogonal layout held by an OrthogonalAlgorithm. Each public pass walks a vertex
 * list, reads and rewrites each vertex's lattice row and column and its per-side incidence lists,
 * and straightens or re-bends edges through the edge infos. optimize_1_1_ and optimize_1_1 target
 * vertices that findVertex reports as having one edge in sides 14/18 and one in 12/16.
 * optimize_0_1_first and optimize_0_1_second move leaves onto lattice points, testing candidates
 * with latticePointIsBusy or a GridElementCondition, and the two share one SidesIterator that each
 * loop resets. removeFreeLatticeElements drops lattice rows and columns that no vertex or edge
 * info refers to.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;

namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
	public class ClearHead
	{
		/// <summary>
		/// Chains two iterators: when next exhausts the first, iteration moves on to the second,
		/// and remove does nothing.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute]
		[JavaInterfaces("1;java/util/Iterator;")]
		private class DoubleIterator : java.util.Iterator
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private ClearHead _outer;

			private java.util.Iterator _current;

			private java.util.Iterator _first;

			private java.util.Iterator _second;

			public DoubleIterator(ClearHead outer, java.util.Iterator first, java.util.Iterator second)
			{
				this._outer = outer;
				if(outer == null)
				{
					ObjectImpl.getClass((object)outer);
				}
				_first = first;
				_second = second;
				// Starts on the first source; only updateCurrent switches away from it.
				_current = _first;
			}

			public virtual bool hasNext()
			{
				// Once _current is nulled after the second source runs out, hasNext stays false.
				return (_current != null && _current.hasNext())?true:false;
			}

			public virtual object next()
			{
				// The element is taken before updateCurrent runs, so the switch to the second
				// source happens right after the first's last element is returned, and the next
				// hasNext already sees the second source.
				var _temp0 = _current.next();
				updateCurrent();
				return _temp0;
			}

			private void updateCurrent()
			{
				if(!_current.hasNext())
				{
					// Identity with _first decides the step: exhausting the first moves to the
					// second, and exhausting the second ends iteration.
					if(((object)_current).Equals(_first))
					{
						_current = _second;
					}
					else
					{
						_current = null;
					}
				}
			}

			public virtual void remove()
			{
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone((object)this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString((object)this);
			}
		}

		/// <summary>
		/// Yields the side codes 12, 14, 16, 18 in that order as boxed bytes; reset rewinds it so
		/// one instance can serve every vertex.
		/// </summary>
		[JavaInterfaces("1;java/util/Iterator;")]
		[JavaFlags(42)]
		private class SidesIterator : java.util.Iterator
		{
			private java.lang.Byte[] _sides;

			private int _index;

			private static sbyte[] _othersOf12;

			private static sbyte[] _othersOf14;

			private static sbyte[] _othersOf16;

			private static sbyte[] _othersOf18;

			public SidesIterator()
			{
				_sides = new java.lang.Byte[4];
				_sides[0] = new java.lang.Byte((sbyte)12);
				_sides[1] = new java.lang.Byte((sbyte)14);
				_sides[2] = new java.lang.Byte((sbyte)16);
				_sides[3] = new java.lang.Byte((sbyte)18);
				_index = 0;
			}

			public virtual bool hasNext()
			{
				// Only indices 0 to 3 exist, so next may be called only while this returns true.
				return (_index <= 3)?true:false;
			}

			public virtual object next()
			{
				return _sides[_index++];
			}

			public virtual void reset()
			{
				_index = 0;
			}

			public virtual void remove()
			{
			}

			/// <summary>
			/// Any code other than the four sides returns null.
			/// </summary>
			public static sbyte[] getOtherSides(sbyte side)
			{
				if(side == 18)
				{
					return _othersOf18;
				}
				if(side == 12)
				{
					return _othersOf12;
				}
				if(side == 14)
				{
					return _othersOf14;
				}
				if(side == 16)
				{
					return _othersOf16;
				}
				return null;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone((object)this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString((object)this);
			}
		}

		/// <summary>
		/// Accepts a lattice element only if every listed vertex that sits on that element for the
		/// given role is simple for that role.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/orthogonal/ClearHead+GridElementCondition;")]
		[JavaFlags(32)]
		public class SimpleElementCondition : ClearHead.GridElementCondition
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private ClearHead _outer;

			[JavaFlags(16)]
			public readonly Lattice lattice;

			[JavaFlags(16)]
			public readonly java.util.ArrayList vertices;

			public virtual bool checkGridElement(int no, bool role)
			{
				// The role flag picks rows or columns: elsewhere true is used with row numbers and
				// false with column numbers.
				var to_element = lattice.getElement(no, role);
				for(int to_index = 0; to_index < vertices.size(); to_index++)
				{
					var other = (Vertex)vertices.@get(to_index);
					var to_vertexInfo = _outer._algorithm.getVertexInfo(other);
					// Vertices on other elements are skipped, so an empty list or an unoccupied
					// element yields true.
					if(!to_vertexInfo.getLatticeElement(role).Equals((object)to_element))
					{
						continue;
					}
					if(!to_vertexInfo.isSimple(role))
					{
						return false;
					}
				}
				return true;
			}

			public SimpleElementCondition(ClearHead outer, Lattice lattice, java.util.ArrayList vertices)
			{
				this._outer = outer;
				if(outer == null)
				{
					ObjectImpl.getClass((object)outer);
				}
				this.lattice = lattice;
				this.vertices = vertices;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone((object)this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString((object)this);
			}
		}

		/// <summary>
		/// Predicate on a lattice element given by number and role; optimize_0_1_second hands one
		/// to getGoodPoint.
		/// </summary>
		[JavaInterface]
		[JavaFlags(1545)]
		public interface GridElementCondition
		{
			bool checkGridElement(int no, bool role);
		}

		/// <summary>
		/// Source of the vertex and edge infos and of the shared object manager; every pass reads
		/// and mutates state through it.
		/// </summary>
		private OrthogonalAlgorithm _algorithm;

		/// <summary>
		/// Shared by both 0_1 passes, so each loop resets it before iterating.
		/// </summary>
		private ClearHead.SidesIterator _sidesIterator;

		public ClearHead(OrthogonalAlgorithm algorithm)
		{
			_algorithm = null;
			_sidesIterator = new ClearHead.SidesIterator();
			_algorithm = algorithm;
		}

		/// <summary>
		/// For each vertex with one edge on side 14 or 18 and one on 12 or 16, moves it into the
		/// column of the neighbour on the 14/18 edge, provided the neighbour's matching side is
		/// empty; that edge is straightened and the other edge's bend is recomputed.
		/// </summary>
		public virtual void  optimize_1_1_(java.util.ArrayList vertices)
		{
			// Search resumes after the last hit; continue still runs the update clause, so a
			// skipped vertex is not retried.
			for(int from_index = 0, to_index = this.findVertex(vertices, from_index, 1, 1); to_index != -1; from_index = to_index + 1, to_index = this.findVertex(vertices, from_index, 1, 1))
			{
				var v = (Vertex)vertices.@get(to_index);
				var to_vertexInfo = _algorithm.getVertexInfo(v);
				// Exactly one edge lies in sides 18 and 14 combined, so if 18 does not hold it, 14
				// does; the same holds for 12 and 16 below.
				var edge = to_vertexInfo.getIncidencesSize(18) != 1 ? (Edge)to_vertexInfo.getIncidences(14).@get(0) : (Edge)to_vertexInfo.getIncidences(18).@get(0);
				var otherEdge = to_vertexInfo.getIncidencesSize(12) != 1 ? (Edge)to_vertexInfo.getIncidences(16).@get(0) : (Edge)to_vertexInfo.getIncidences(12).@get(0);
				var neighbour = (Vertex)edge.getAnotherEndPoint(v.getId());
				var vertexInfo = _algorithm.getVertexInfo(neighbour);
				// flag is true when the neighbour's row number is larger; it picks which neighbour
				// side must be empty and which own side receives the edge (16 when true, 12 when
				// false).
				var flag = (vertexInfo.getRow().getNo() > to_vertexInfo.getRow().getNo()?1:0) != 0;
				if(flag)
				{
					if(vertexInfo.getIncidencesSize(16) != 0)
					{
						continue;
					}
				}
				else
				{
					if(vertexInfo.getIncidencesSize(12) != 0)
					{
						continue;
					}
				}
				to_vertexInfo.setColomn(vertexInfo.getColomn());
				_algorithm.getEdgeInfo(otherEdge).calculateBend();
				_algorithm.getEdgeInfo(edge).becomeStraight();
				// Both own 14/18 lists are cleared because their single edge is re-filed on side
				// 12 or 16.
				to_vertexInfo.getIncidences(18).clear();
				to_vertexInfo.getIncidences(14).clear();
				to_vertexInfo.getIncidences(!flag?(sbyte)12:(sbyte)16).add(edge);
			}
		}

		/// <summary>
		/// For the same vertices, takes the first two non-loop incident edges from the graph; when
		/// their far ends differ in both row and column, the vertex moves to the corner sharing a
		/// row with one end and a column with the other, and both edges become straight.
		/// </summary>
		public virtual void  optimize_1_1(Graph graph, java.util.ArrayList vertices)
		{
			var inst = this;
			for(int from_index = 0, to_index = inst.findVertex(vertices, from_index, 1, 1); to_index != -1; from_index = to_index + 1, to_index = inst.findVertex(vertices, from_index, 1, 1))
			{
				var v = (Vertex)vertices.@get(to_index);
				var vertexInfo = inst._algorithm.getVertexInfo(v);
				var list = graph.getIncidentEdges(v.getId());
				Vertex vertex = null;
				Vertex vertex2 = null;
				Edge edge = null;
				Edge edge2 = null;
				// Loops are skipped, and scanning stops at the third non-loop edge, so extra edges
				// are ignored.
				for(int i = 0; i < list.size(); i++)
				{
					Edge edge3 = (Edge)list.@get(i);
					if(edge3.isLoop())
					{
						continue;
					}
					if(vertex == null)
					{
						vertex = (Vertex)edge3.getAnotherEndPoint(v.getId());
						edge = edge3;
					}
					else if(vertex2 == null)
					{
						vertex2 = (Vertex)edge3.getAnotherEndPoint(v.getId());
						edge2 = edge3;
					}
					else
					{
						break;
					}
				}
				// A vertex with fewer than two non-loop neighbours is left unchanged.
				if(vertex != null && vertex2 != null)
				{
					var vertexInfo2 = inst._algorithm.getVertexInfo(vertex);
					var vertexInfo3 = inst._algorithm.getVertexInfo(vertex2);
					var side = vertexInfo2.getIncidentSide(edge);
					var side2 = vertexInfo3.getIncidentSide(edge2);
					// If both ends share a row or a column there is no corner, and nothing
					// changes.
					if(!vertexInfo2.getRow().Equals((object)vertexInfo3.getRow()) && !vertexInfo2.getColomn().Equals((object)vertexInfo3.getColomn()))
					{
						// 77 marks a side not chosen. point holds candidate sides at the first end
						// (x from 14/18, y from 12/16) and point2 those at the second end, set
						// from comparing row and column numbers.
						var point = new java.awt.Point(77, 77);
						var point2 = new java.awt.Point(77, 77);
						if(vertexInfo2.getRow().getNo() > vertexInfo3.getRow().getNo())
						{
							point.y = 12;
							point2.y = 16;
						}
						else
						{
							point.y = 16;
							point2.y = 12;
						}
						// E.g. if the first end has both the larger row and the larger column,
						// point becomes (18,12) and point2 (14,16).
						if(vertexInfo2.getColomn().getNo() > vertexInfo3.getColomn().getNo())
						{
							point.x = 18;
							point2.x = 14;
						}
						else
						{
							point.x = 14;
							point2.x = 18;
						}
						sbyte newSide = 77;
						sbyte newSide2 = 77;
						// First try: point.x at the first end with point2.y at the second, then
						// the reverse; a side fits if it is empty or holds only this edge. If
						// neither fits, both stay 77 and the vertex is untouched.
						if(inst.isEmptyOrOnly(vertexInfo2.getIncidences((sbyte)point.x), edge) && inst.isEmptyOrOnly(vertexInfo3.getIncidences((sbyte)point2.y), edge2))
						{
							newSide = (sbyte)point.x;
							newSide2 = (sbyte)point2.y;
						}
						else if(inst.isEmptyOrOnly(vertexInfo2.getIncidences((sbyte)point.y), edge) && inst.isEmptyOrOnly(vertexInfo3.getIncidences((sbyte)point2.x), edge2))
						{
							newSide = (sbyte)point.y;
							newSide2 = (sbyte)point2.x;
						}
						if(newSide2 != 77 && newSide != 77)
						{
							// sideIsVertical on the chosen far-end side decides whether the vertex
							// takes that end's row or its column.
							if(BoxInfo.sideIsVertical(newSide))
							{
								vertexInfo.setRow(vertexInfo2.getRow());
							}
							else
							{
								vertexInfo.setColomn(vertexInfo2.getColomn());
							}
							if(BoxInfo.sideIsVertical(newSide2))
							{
								vertexInfo.setRow(vertexInfo3.getRow());
							}
							else
							{
								vertexInfo.setColomn(vertexInfo3.getColomn());
							}
							inst._algorithm.getEdgeInfo(edge).becomeStraight();
							inst._algorithm.getEdgeInfo(edge2).becomeStraight();
							// Each edge is moved from its old side to the chosen side at the far
							// end, and at this vertex onto the opposite side, so the incidence
							// lists at both ends agree.
							ListUtil.remove(vertexInfo2.getIncidences(side), edge);
							ListUtil.remove(vertexInfo3.getIncidences(side2), edge2);
							vertexInfo2.getIncidences(newSide).add(edge);
							vertexInfo3.getIncidences(newSide2).add(edge2);
							var ownSide = vertexInfo.getIncidentSide(edge);
							var ownSide2 = vertexInfo.getIncidentSide(edge2);
							ListUtil.remove(vertexInfo.getIncidences(ownSide), edge);
							ListUtil.remove(vertexInfo.getIncidences(ownSide2), edge2);
							vertexInfo.getIncidences(BoxInfo.getOppositeSide(newSide)).add(edge);
							vertexInfo.getIncidences(BoxInfo.getOppositeSide(newSide2)).add(edge2);
						}
					}
				}
			}
		}

		/// <summary>
		/// E.g. [] or [element] gives true; [other] or [element, other] gives false.
		/// </summary>
		private bool isEmptyOrOnly(java.util.ArrayList list, object element)
		{
			return (list.size() != 0 && (list.size() != 1 || !((object)list.@get(0)).Equals(element)))?false:true;
		}

		/// <summary>
		/// Returns the first index at or after from_index whose 18+14 and 12+16 incidence totals
		/// equal the requested pair, or -1. from_index is clamped to [0, size], so a start past the
		/// end yields -1.
		/// </summary>
		private int findVertex(java.util.ArrayList vertices, int from_index, int pairSize12And16, int pairSize18And14)
		{
			from_index = java.lang.Math.max(0, from_index);
			from_index = java.lang.Math.min(vertices.size(), from_index);
			for(int i = from_index; i < vertices.size(); i++)
			{
				OrthogonalVertexInfo orthogonalVertexInfo = this._algorithm.getVertexInfo((Vertex)vertices.@get(i));
				if(orthogonalVertexInfo.getIncidencesSize(18) + orthogonalVertexInfo.getIncidencesSize(14) == pairSize18And14 && orthogonalVertexInfo.getIncidencesSize(12) + orthogonalVertexInfo.getIncidencesSize(16) == pairSize12And16)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// True only when both the vertical and the horizontal totals match exactly.
		/// </summary>
		private bool hasIncidenceSizes(OrthogonalVertexInfo vertexInfo, int verticalSize, int horizontalSize)
		{
			return (vertexInfo.getVerticalIncidenceSize() != verticalSize || vertexInfo.getHorizontalIncidenceSize() != horizontalSize)?false:true;
		}

		public virtual void  removeFreeLatticeElements(Lattice lattice)
		{
			// The working list is borrowed from the algorithm's shared object manager.
			var list = (java.util.ArrayList)this._algorithm.sharedObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), _algorithm.sharedBorrowedObjects);
			// Gathers every row element (true) and then every column element (false).
			java.util.Iterator iterator = new ClearHead.DoubleIterator(this, lattice.getElements(true), lattice.getElements(false));
			while(iterator.hasNext())
			{
				list.add(iterator.next());
			}
			// Vertex and edge infos are both read as Lattice.Pair, so each strikes out its row and
			// its column.
			iterator = new ClearHead.DoubleIterator(this, this._algorithm.getVertexInfosIterator(), this._algorithm.getEdgeInfosIterator());
			while(iterator.hasNext())
			{
				var pair = (Lattice.Pair)iterator.next();
				ListUtil.remove(list, pair.getRow());
				ListUtil.remove(list, pair.getColomn());
			}
			// Removal waits until both scans finish, so the lattice is not changed while its
			// element iterators are in use.
			for(int i = 0; i < list.size(); i++)
			{
				lattice.removeElement((Lattice.Element)list.@get(i));
			}
		}

		/// <summary>
		/// For each vertex side holding exactly one edge whose other end is a leaf, slides the leaf
		/// along the axis role ^ flip. Candidates run from next to the vertex's own number toward
		/// the leaf's number; the leaf goes to the first point that is not busy, aligned with the
		/// vertex so the edge becomes straight.
		/// </summary>
		public virtual void  optimize_0_1_first(Graph parentGraph, java.util.ArrayList vertices, Lattice lattice)
		{
			// flip is never changed, so role ^ flip is always the axis other than the side's role.
			var flip = true;
			for(int to_index = 0; to_index < vertices.size(); to_index++)
			{
				var v = (Vertex)vertices.@get(to_index);
				var to_vertexInfo = _algorithm.getVertexInfo(v);
				_sidesIterator.reset();
				while(_sidesIterator.hasNext())
				{
					var side = ((java.lang.Byte)_sidesIterator.next()).byteValue();
					if(to_vertexInfo.getIncidencesSize(side) != 1)
					{
						continue;
					}
					var edge = (Edge)to_vertexInfo.getIncidences(side).@get(0);
					var to_vertexInfo2 = _algorithm.getVertexInfo((Vertex)edge.getAnotherEndPoint(v.getId()));
					if(!to_vertexInfo2.isLeaf())
					{
						continue;
					}
					var role = Lattice.Element.getSideRole(side);
					int ownNo = to_vertexInfo.getLatticeElement(role ^ flip).getNo();
					int leafNo = to_vertexInfo2.getLatticeElement(role ^ flip).getNo();
					int no = to_vertexInfo.getLatticeElement(role).getNo();
					var to_edgeInfo = _algorithm.getEdgeInfo(edge);
					// E.g. ownNo 2 and leafNo 5 try 3, 4, 5, while ownNo 5 and leafNo 2 try 4, 3,
					// 2; when they are equal the start is ownNo-1, the test fails and nothing
					// moves.
					int candidateNo = (ownNo >= leafNo)?(ownNo - 1):(ownNo + 1);
					while(ownNo < leafNo ? candidateNo <= leafNo : candidateNo >= leafNo)
					{
						// The ternaries put candidateNo on the searched axis and no on the fixed
						// one, in row-then-column order; this edge is excluded so its own body
						// does not mark the point busy.
						if(!latticePointIsBusy(role != flip ? candidateNo : no, role != flip ? no : candidateNo, to_edgeInfo))
						{
							to_vertexInfo2.setLatticeElement(to_vertexInfo.getLatticeElement(role), role);
							to_vertexInfo2.setLatticeElement(lattice.getElement(candidateNo, role ^ flip), role ^ flip);
							to_edgeInfo.becomeStraight();
							var leafSide = to_vertexInfo2.getIncidentSide(edge);
							// The leaf's list for its current side is cleared and the edge
							// re-filed on the side opposite the vertex's side.
							to_vertexInfo2.getIncidences(leafSide).clear();
							to_vertexInfo2.getIncidences(BoxInfo.getOppositeSide(side)).add(edge);
							// Stops at the first free candidate, the one nearest the vertex.
							break;
						}
						if(ownNo < leafNo)
						{
							candidateNo++;
						}
						else
						{
							candidateNo += -1;
						}
					}
				}
			}
		}

		/// <summary>
		/// For each leaf, asks the edge on every single-edge side for a good point meeting
		/// SimpleElementCondition and moves the leaf there; if the edge is then straight, it is
		/// re-filed on the opposite side.
		/// </summary>
		public virtual void  optimize_0_1_second(java.util.ArrayList vertices, Lattice lattice)
		{
			for(int to_index = 0; to_index < vertices.size(); to_index++)
			{
				var v = (Vertex)vertices.@get(to_index);
				var to_vertexInfo = _algorithm.getVertexInfo(v);
				if(!to_vertexInfo.isLeaf())
				{
					continue;
				}
				_sidesIterator.reset();
				while(_sidesIterator.hasNext())
				{
					var side = ((java.lang.Byte)_sidesIterator.next()).byteValue();
					if(to_vertexInfo.getIncidencesSize(side) != 1)
					{
						continue;
					}
					var edge = (Edge)to_vertexInfo.getIncidences(side).@get(0);
					var to_edgeInfo = _algorithm.getEdgeInfo(edge);
					// endsWith tells getGoodPoint which end of the edge the leaf is; the condition
					// checks elements against the same vertex list.
					var point = to_edgeInfo.getGoodPoint(edge.endsWith(v.getId()), new ClearHead.SimpleElementCondition(this, lattice, vertices), this);
					if(point != null)
					{
						// point.x is used as a row number and point.y as a column number.
						to_vertexInfo.setRow(lattice.getElement(point.x, true));
						to_vertexInfo.setColomn(lattice.getElement(point.y, false));
						if(to_edgeInfo.isStraight())
						{
							to_vertexInfo.getIncidences(side).clear();
							to_vertexInfo.getIncidences(BoxInfo.getOppositeSide(side)).add(edge);
						}
					}
				}
			}
		}

		/// <summary>
		/// A point is busy if any vertex info sits exactly on it or any edge info other than
		/// exclude has a body covering it; a null exclude counts every edge.
		/// </summary>
		public virtual bool latticePointIsBusy(int rowNo, int colomnNo, Lattice.Pair exclude)
		{
			java.util.Iterator vertexInfosIterator = this._algorithm.getVertexInfosIterator();
			while(vertexInfosIterator.hasNext())
			{
				var orthogonalVertexInfo = (OrthogonalVertexInfo)vertexInfosIterator.next();
				if(orthogonalVertexInfo.getRow().getNo() == rowNo && orthogonalVertexInfo.getColomn().getNo() == colomnNo)
				{
					return true;
				}
			}
			vertexInfosIterator = this._algorithm.getEdgeInfosIterator();
			while(vertexInfosIterator.hasNext())
			{
				var orthogonalEdgeInfo = (OrthogonalEdgeInfo)vertexInfosIterator.next();
				if(exclude != null && orthogonalEdgeInfo.Equals((object)exclude))
				{
					continue;
				}
				if(orthogonalEdgeInfo.bodyDealsWithPoint(rowNo, colomnNo))
				{
					return true;
				}
			}
			return false;
		}

		private java.util.ArrayList selectVertexInfos(java.util.ArrayList nullableList, int verticalSize, int horizontalSize)
		{
			ClearHead @this_ = this;
			// Null or empty input returns null rather than an empty list.
			if(nullableList == null || nullableList.size() == 0)
			{
				return null;
			}
			// The result is borrowed from the shared object manager and holds vertex infos, not
			// vertices.
			var list = (java.util.ArrayList)this._algorithm.sharedObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), this._algorithm.sharedBorrowedObjects);
			for(int element = 0; element < nullableList.size(); element = element + 1)
			{
				var v = (Vertex)nullableList.@get(element);
				var to_vertexInfo = this._algorithm.getVertexInfo(v);
				var flag = @this_.hasIncidenceSizes(to_vertexInfo, verticalSize, horizontalSize);
				if(flag)
				{
					list.add(to_vertexInfo);
				}
			}
			return list;
		}

		/// <summary>
		/// Runs the runtime's clone hook, then returns the CLR shallow copy.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object)this);
		}
	}
}

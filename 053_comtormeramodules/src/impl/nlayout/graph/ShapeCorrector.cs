/*
 * Finds a place for a vertex where it no longer overlaps its sibling vertices, moving it and in
 * some cases resizing it. The public overload turns the vertex into absolute bounds and a parent
 * id; the private overload gathers the siblings' bounds, joins those that overlap into one padded
 * obstacle box and walks candidate positions around that box with a RectangleStepper. The
 * rectangle under test is moved in place by intersectsOthers, so the value returned is the last
 * position tried. All temporary lists and rectangles come from the layout ObjectManager, are
 * listed in a garbage list and are handed back in a finally block.
 */
using System;
using System.Drawing;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.util;
using java.awt;
using java.lang;
using java.util;
using Math = java.lang.Math;

namespace com.tormera.modules.impl.nlayout.graph
{
	public abstract class ShapeCorrector
	{
		/// <summary>
		/// Returns null for a null vertex; otherwise the search starts from the vertex's absolute
		/// bounds, and a vertex without a parent takes the graph's own id as parent id.
		/// </summary>
		public static java.awt.Rectangle getCorrectShape(com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.Vertex correctedVertex, bool containerIsResizable, java.util.List verticesToIgnore)
		{
			if (correctedVertex == null)
			{
				return null;
			}
			// A vertex with no parent is treated as sitting at graph top level.
			com.tormera.modules.nlayout.graph.Vertex parent = correctedVertex.getParent();
			return getCorrectShape(parentGraph, correctedVertex.getBoundsTo(null), correctedVertex, parent != null ? parent.getId() : parentGraph.getId(), containerIsResizable, verticesToIgnore);
		}// end of getCorrectShape
		
		/// <summary>
		/// Side-affixed vertices and vertex labels are never corrected and give false; the result
		/// is true when the vertex was moved or resized.
		/// </summary>
		public static bool correctVertexShape(com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.Vertex vertex, bool ignoreParentSize, java.util.List verticesToIgnore)
		{
			if (vertex == null)
			{
				return false;
			}
			VertexUtil vertexUtil = VertexUtil.getVertexUtil();
			com.tormera.modules.nlayout.graph.Vertex.Descriptor desc = vertex.getDescriptor();
			if (vertexUtil.isSideAffixed(desc) || vertexUtil.isVertexLabel(desc))
			{
				return false;
			}
			bool wasCorrected = false;
			java.awt.Rectangle correctNewShape = getCorrectShape(parentGraph, vertex, ignoreParentSize, verticesToIgnore);
			// The vertex is shifted by the difference between the corrected origin and its current
			// origin, e.g. from (40,20) to (70,20) is a shift of (30,0).
			if (correctNewShape.x != desc.getX() || correctNewShape.y != desc.getY())
			{
				vertex.applyParallelTranslation(correctNewShape.x - desc.getX(), correctNewShape.y - desc.getY());
				wasCorrected = true;
			}
			// A resize happens only when width and height both differ from the descriptor; a
			// change in one of them alone does not resize.
			if (correctNewShape.width != desc.getWidth() && correctNewShape.height != desc.getHeight())
			{
				vertex.resize(correctNewShape.width, correctNewShape.height);
				wasCorrected = true;
			}
			return wasCorrected;
		}//end correctVertexShape
		
		/// <summary>
		/// The parent bounds limit where the vertex may go; they are left null for a top-level
		/// vertex, when the parent id is the graph's, or when ignoreParentSize is set, and then any
		/// position is accepted.
		/// </summary>
		private static java.awt.Rectangle getCorrectShape(com.tormera.modules.nlayout.graph.Graph parentGraph, java.awt.Rectangle absBounds, com.tormera.modules.nlayout.graph.Vertex correctedVertex, GraphElementId parentId, bool ignoreParentSize, java.util.List verticesToIgnore)
		{
			sbyte RESIZE = 13;
			sbyte MOVE_NORESIZE = 17;
			int OFFSET2VERTEX = 19;
			ObjectManager objM = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// Every pooled object taken below is registered in this list so the finally block can
			// return them together, including on an early return.
			List garb = (List)objM.getObject(Class.FromType(typeof(java.util.LinkedList)));
			try
			{
				java.awt.Rectangle parentAbsBounds = null;
				com.tormera.modules.nlayout.graph.Vertex parentVertex = parentGraph.getVertex(parentId);
				
				if (parentId == null || parentId.Equals(parentGraph.getId()) || ignoreParentSize)
				{
					parentAbsBounds = null;
				}
				else if (parentVertex != null)
				{
					parentAbsBounds = parentVertex.getBoundsTo((java.awt.Rectangle)objM.getObject(Class.FromType(typeof(java.awt.Rectangle)), garb));
				}
				if (parentId == null)
				{
					parentId = parentGraph.getId();
				}
				// With no siblings left after exclusions, or none overlapping, the original bounds
				// are returned as they are.
				List vertices2ShiftAround = getVertices2ShiftAround(parentGraph, correctedVertex, verticesToIgnore, objM, garb);
				if (CollectionUtil.listIsEmpty(vertices2ShiftAround))
				{
					return absBounds;
				}
				List obstaclesBoxes = (List)objM.getObject(Class.FromType(typeof(java.util.LinkedList)), garb);
				getIntersectedBoxes(absBounds, vertices2ShiftAround, obstaclesBoxes);
				if (obstaclesBoxes.size() == 0)
				{
					return absBounds;
				}
				java.awt.Rectangle corrShape = BoxInfo.joinBoxesTo(obstaclesBoxes, (java.awt.Rectangle)objM.getObject(Class.FromType(typeof(java.awt.Rectangle)), garb));
				// The overlapping sibling boxes are joined into one box and padded by 19 on every
				// side, e.g. 10,10,50,30 becomes -9,-9,88,68.
				expand(corrShape, OFFSET2VERTEX);
				sbyte direction = RESIZE;
				sbyte d = RESIZE;
				List boxes = (List)objM.getObject(Class.FromType(typeof(java.util.LinkedList)), garb);
				List newObstaclesBoxes = (List)objM.getObject(Class.FromType(typeof(java.util.LinkedList)), garb);
				int i;
				// At most 100 rounds; each round walks the edge of the current search box and then
				// grows it by the obstacles met on the way.
				for (i = 0; i < 100; i++)
				{
					// A box reaching past the left or top edge is cut back at 0, e.g. x -9 with
					// width 88 becomes x 0 with width 79, and the mode passed to the stepper
					// switches to MOVE_NORESIZE for all later rounds.
					if (corrShape.x < 0)
					{
						corrShape.width = corrShape.width + corrShape.x;
						corrShape.x = 0;
						d = MOVE_NORESIZE;
					}
					if (corrShape.y < 0)
					{
						corrShape.height = corrShape.height + corrShape.y;
						corrShape.y = 0;
						d = MOVE_NORESIZE;
					}
					RectangleStepper stepper = (RectangleStepper)objM.getObject(Class.FromType(typeof(com.tormera.modules.impl.nlayout.util.RectangleStepper)), garb);
					stepper.configure(objM, garb);
					// The stepper walks the outline of corrShape; the step of 10 and the two mode
					// constants are passed to it as they stand.
					stepper.reset(corrShape, 10, direction, d, true);
					boxes.clear();
					int j;
					// Each round tries at most 101 positions, which bounds the work even when the
					// stepper keeps producing points.
					for (j = 0; stepper.hasNext() && j <= 100; j++)
					{
						java.awt.Point loc = (java.awt.Point)stepper.next();
						// This call moves absBounds itself to the candidate point unless that
						// leaves the parent bounds.
						bool intersects = intersectsOthers(stepper.getCurSide(), absBounds, loc, parentAbsBounds);
						if (intersects)
						{
							newObstaclesBoxes.clear();
							getIntersectedBoxes(absBounds, vertices2ShiftAround, newObstaclesBoxes);
							// No sibling overlaps the moved bounds, so this position is the
							// answer.
							if (newObstaclesBoxes.size() == 0)
							{
								return absBounds;
							}
							java.awt.Rectangle obstacle = BoxInfo.joinBoxesTo(newObstaclesBoxes, (java.awt.Rectangle)objM.getObject(Class.FromType(typeof(java.awt.Rectangle)), garb));
							expand(obstacle, OFFSET2VERTEX);
							// The overlap at this spot is padded the same way and passed to the
							// stepper to step around, and kept so the next round can widen its
							// search box.
							stepper.avoidObstacle(absBounds.getSize(), obstacle);
							boxes.add(obstacle);
						}
					}
					java.awt.Rectangle allObstacles = BoxInfo.joinBoxesTo(boxes, (java.awt.Rectangle)objM.getObject(Class.FromType(typeof(java.awt.Rectangle)), garb));
					if (allObstacles != null)
					{
						expand(allObstacles, OFFSET2VERTEX);
					}
					// The search box becomes the union of itself and the padded obstacles of this
					// round; when none were met the joined box is null and is passed on as such.
					BoxInfo.joinBoxes(corrShape, allObstacles, corrShape);
				}
				// After 100 rounds without a free spot, absBounds is returned at whatever position
				// it was last moved to.
				return absBounds;
			}
			finally
			{
				// Returns the pooled objects and then the list itself, so no rectangle from this
				// call may be kept by callers beyond what is returned.
				objM.addAllObjects(((java.util.List)garb).iterator());
				objM.addObject(garb);
			}
		}// end of getCorrectShape
		
		/// <summary>
		/// Returns null for a vertex without a parent and also when no sibling remains, so callers
		/// must test for null as well as empty.
		/// </summary>
		private static java.util.List getVertices2ShiftAround(com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.Vertex correctedVertex, java.util.List verticesToIgnore, com.tormera.modules.nlayout.util.ObjectManager objM, java.util.List garb)
		{
			if (correctedVertex.getParent() == null)
			{
				return null;
			}
			// get a list of vertex's brothers
			GraphElementId parentVertexId = null;
			// For a side-affixed vertex the siblings are taken from its grandparent; without a
			// grandparent there is nothing to avoid.
			if (VertexUtil.getVertexUtil().isSideAffixed(correctedVertex.getDescriptor()))
			{
				// if this is a SideAffixed we use as parent the VertexFeature's parent
				com.tormera.modules.nlayout.graph.Vertex Vparent = correctedVertex.getParent().getParent();
				if (Vparent == null)
				{
					return null;
				}
				parentVertexId = Vparent.getId();
			}
			else
			{
				parentVertexId = correctedVertex.getParent().getId();
			}
			List children = parentGraph.getChildren(parentVertexId);
			List vertices2ShiftAround = null;
			for (int i = 0; i < children.size(); i++)
			{
				com.tormera.modules.nlayout.graph.Vertex v = (com.tormera.modules.nlayout.graph.Vertex)children.get(i);
				// The vertex itself is skipped by id, while ignored vertices are matched by list
				// membership of the vertex object.
				if (v.getId().Equals(correctedVertex.getId()) || (verticesToIgnore != null && verticesToIgnore.contains(v)))
				{
					continue;
				}
				if (vertices2ShiftAround == null)
				{
					vertices2ShiftAround = (java.util.List)objM.getObject(Class.FromType(typeof(java.util.LinkedList)), garb);
				}
				vertices2ShiftAround.add(v.getBoundsTo((java.awt.Rectangle)objM.getObject(Class.FromType(typeof(java.awt.Rectangle)), garb)));
			}
			return vertices2ShiftAround;
		}//end getVertices2ShiftAround
		
		/// <summary>
		/// Moves movingRect in place to the stepped position and returns whether the caller must
		/// check it for overlaps.
		/// </summary>
		private static bool intersectsOthers(sbyte movingSide, java.awt.Rectangle movingRect, java.awt.Point newPos, java.awt.Rectangle parentRect)
		{
			int oldX = movingRect.x;
			int oldY = movingRect.y;
			// move corrected shape to the new start point but do not resize it
			if (movingSide == 14 || movingSide == 16)
			{
				// move it by left-top corner
				movingRect.x = (int) newPos.x;
				movingRect.y = (int) newPos.y;
			}
			else
			{
				// For sides 18 and 12 the point becomes the bottom-right corner, clamped at 0:
				// point (100,80) with size 40x30 gives origin (60,50); other side codes leave the
				// rectangle where it is.
				if (movingSide == 18 || movingSide == 12)
				{
					// move it by right-bottom corner
					movingRect.x = Math.max(0, (int) newPos.x - movingRect.width);
					movingRect.y = Math.max(0, (int) newPos.y - movingRect.height);
				}
			}
			// A position outside the parent is undone and reported as false, so the caller skips
			// it.
			if (parentRect != null && !rectInside(parentRect, movingRect))
			{
				// the new position is not in given bounds
				movingRect.x = oldX;
				movingRect.y = oldY;
				return false;
			}
			// true - must check
			// false - it is OK to stop stepping
			return true;
		}//end intersectsOthers
		
		/// <summary>
		/// True only when the child's left and right edges both lie within the parent's x range and
		/// both top and bottom within its y range, ends included; parent 0,0,100,100 and child
		/// 90,10,20,20 gives false since 110 is past 100.
		/// </summary>
		private static bool rectInside(java.awt.Rectangle parent, java.awt.Rectangle child)
		{
			return !((child.x < parent.x) || (child.x > ((parent.x + parent.width))) || (((child.x + child.width)) < parent.x) || (((child.x + child.width)) > ((parent.x + parent.width))) || (child.y < parent.y) || (child.y > ((parent.y + parent.height))) || (((child.y + child.height)) < parent.y) || (((child.y + child.height)) > ((parent.y + parent.height))))?true:false;
		}
		
		/// <summary>
		/// Grows the box by offset on every side in place, so width and height grow by twice the
		/// offset.
		/// </summary>
		private static void expand(java.awt.Rectangle box, int offset)
		{
			box.x = box.x - offset;
			box.y = box.y - offset;
			box.width = box.width + offset * 2;
			box.height = box.height + offset * 2;
		}
		
		/// <summary>
		/// Appends matching boxes to the output list without clearing it; callers clear it first
		/// when reusing it.
		/// </summary>
		private static void getIntersectedBoxes(java.awt.Rectangle areaBox, java.util.List allBoxes, java.util.List intersectedBoxes)
		{
			for (int i = 0; i < allBoxes.size(); i++)
			{
				java.awt.Rectangle box = (java.awt.Rectangle)allBoxes.get(i);
				if (BoxInfo.boxesIntersect(box, areaBox))
				{
					intersectedBoxes.add(box);
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//end of MemberwiseClone

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override global::System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

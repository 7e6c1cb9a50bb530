/*
 * Runs the whole layout for one group of vertices and edges. doLayout assigns levels, splits long
 * edges through dummy vertices, orders the levels with AbsPosAssigner and calls layoutLevels;
 * doLayoutForIncrement enters at layoutLevels with levels already built. layoutLevels sets
 * injection sides, builds edge groups in orthogonal mode and computes extents. placeAndRoute then
 * places vertices until their extents make room for the icons, routes links, removes the dummies,
 * optimizes bends and places icons. All helpers share one Optioner and one LinesManager, and after
 * each dummy step the fields take the dummy manager's lists.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
using InnerLayouter = com.tormera.modules.impl.nlayout.alg.legacy.increment.ComponentLayouter;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	/// <summary>Layouts one component.</summary>
	public sealed class ComponentLayouter : AbstractComponentLayouter
	{
		private Optioner myOptioner;
		private LevelsAssigner myLevelsAssigner;
		private DummyVerticesManager myDummyManager;
		private AbsPosAssigner myAbsPosAssigner;
		private XCoordsAssigner myXCoordsAssigner;
		private YCoordsAssigner myYCoordsAssigner;
		private InjectionsAssigner myInjectionsAssigner;
		private LinksRouter myLinksRouter;
		private IconsPlacer myIconsPlacer;
		private BendsOptimizer myBendsOptimizer;
		private LinesManager myLinesManager;
		private InnerLayouter myInnerLayouter;
		private Vertex[] myVertices;
		private Edge[] myEdges;
		private Vertex[][] myLevels;
		/// <summary>
		/// Left bound for x placement; the paged re-layout shifts it in place and then shifts it
		/// back.
		/// </summary>
		private RightBound myStartX;
		private int myStartY;
		/// <summary>
		/// Offsets added by the paged re-layout in placeAndRoute; they are back to zero on return,
		/// and layoutLevels checks this.
		/// </summary>
		private int myShiftX;
		private int myShiftY;
		
		// <summary>Creates this.</summary>
		public ComponentLayouter(Optioner optioner)
		{
			myInnerLayouter = null;
			myVertices = null;
			myEdges = null;
			myLevels = null;
			myStartX = null;
			myOptioner = optioner;
			myDummyManager = new DummyVerticesManager();
			// Only this constructor can create the inner layouter; the one taking an outer manager
			// leaves it null, so doLayout then skips the incremental pass.
			if (myOptioner.incrementAfterAuto)
			{
				myInnerLayouter = new InnerLayouter(myOptioner);
			}
			init();
		}
		
		// <summary>Same as above but uses an outer dummy vertices manager.</summary>
		public ComponentLayouter(Optioner optioner, DummyVerticesManager dummyVerticesManager)
		{
			myInnerLayouter = null;
			myVertices = null;
			myEdges = null;
			myLevels = null;
			myStartX = null;
			myOptioner = optioner;
			myDummyManager = dummyVerticesManager;
			init();
		}
		
		// <summary>Performs initializations.</summary>
		private void  init()
		{
			myLevelsAssigner = new LevelsAssigner(myOptioner);
			myAbsPosAssigner = new AbsPosAssigner(myOptioner);
			myXCoordsAssigner = new XCoordsAssigner(myOptioner);
			myYCoordsAssigner = new YCoordsAssigner(myOptioner);
			myInjectionsAssigner = new InjectionsAssigner(myOptioner);
			myLinksRouter = new LinksRouter(myOptioner, myYCoordsAssigner);
			myLinesManager = new LinesManager(myOptioner);
			myLinesManager.setConflictIgnorerBefore(new StandardIgnorer());
			myLinesManager.setFlags(0);
			if (myOptioner.bOrthogonalMode)
			{
				myBendsOptimizer = new OrthogonalBendsOptimizer(myLinesManager);
			}
			else
			{
				myBendsOptimizer = new StraightBendsOptimizer(myLinesManager);
			}
			bool verticalOrientation;
			// Orientations 1 and 2 are passed to IconsPlacer as non-vertical; any other value
			// counts as vertical.
			if (myOptioner.orientation == 2 || myOptioner.orientation == 1)
			{
				verticalOrientation = false;
			}
			else
			{
				verticalOrientation = true;
			}
			myIconsPlacer = new IconsPlacer(myOptioner, myLinesManager, verticalOrientation);
		}
		
		
		// <summary>Performs full layout for the list of vertices and edges.</summary>
		public void  doLayout(Vertex[] vertices, Edge[] edges, RightBound startX, int startY)
		{
			myVertices = vertices;
			myEdges = edges;
			myStartX = startX;
			myStartY = startY;
			// Levels must be set before dummy creation, which reads them. Afterwards the extended
			// lists replace the fields, so AbsPosAssigner and the layout steps see the dummies.
			myLevelsAssigner.assignLevels(myVertices, myEdges);
			myDummyManager.start(myVertices, myEdges);
			myDummyManager.createDummyVertices();
			myVertices = myDummyManager.getVertices();
			myEdges = myDummyManager.getEdges();
			myAbsPosAssigner.assignAbsPos(myVertices, myEdges, myLevelsAssigner.getLevelCount());
			myLevels = myAbsPosAssigner.getLevels();
			layoutLevels();
			if (myInnerLayouter != null)
			{
				// Runs on the lists left after placeAndRoute removed the dummies.
				myInnerLayouter.doLayout(myVertices, myEdges, myStartX, myStartY);
			}
		}

		// <summary>Performs layout for the list of vertices and edges
		// already distributed among levels.</summary>
		public void doLayoutForIncrement(Vertex[] vertices, Edge[] edges, Vertex[][] levels, RightBound startX, int startY)
		{
			myVertices = vertices;
			myEdges = edges;
			myLevels = levels;
			myStartX = startX;
			myStartY = startY;
			layoutLevels();
		}
		
		private void  layoutLevels()
		{
			// Injection sides come first because calculateExtent reads srcInject and dstInject.
			myInjectionsAssigner.assignInjectionsSides(myVertices, myEdges, myLevels);
			if (myOptioner.bOrthogonalMode)
			{
				createEdgesGroups();
			}
			calculateExtents();
			// placeAndRoute must leave both shifts at zero, or a runtime exception follows.
			myShiftX = 0;
			myShiftY = 0;
			placeAndRoute();
			
			if (myShiftX != 0 || myShiftY != 0)
			{
				throw new java.lang.RuntimeException("CPLY001");
			}
		}
		
		private void  placeAndRoute()
		{
			// Placement repeats while extendForIcons grows some extent. Extents only grow, so the
			// loop ends once a pass needs no more room.
			do 
			{
				myYCoordsAssigner.assignYCoords(myVertices, myEdges, myLevels, myStartY);
				myXCoordsAssigner.assignXCoords(myVertices, myEdges, myLevels, myStartX);
				myInjectionsAssigner.assignInjections(myVertices, myEdges, myLevels);
			}
			while (extendForIcons());
			
			int i;
			for (i = 0; i < myVertices.Length; i++)
			{
				myVertices[i].process();
			}

			int j;
			for (j = 0; j < myEdges.Length; j++)
			{
				Edge edge;
				edge = myEdges[j];
				edge.unprocess();
				int k;
				for (k = 0; k < edge.getIconCount(); k++)
				{
					edge.getIconAt(k).unprocess();
				}
			}
			
			// Routing runs while the dummies still exist. Icon segments are set next, so
			// removeDummyVertices can rebase them onto the merged edges.
			myLinksRouter.routeLinks(myVertices, myEdges, myLevels, myStartY);
			assignIconSegments();
			myDummyManager.removeDummyVertices();
			myVertices = myDummyManager.getVertices();
			myEdges = myDummyManager.getEdges();
			myBendsOptimizer.removeUselessPoints(myVertices, myEdges);
			myLinesManager.clear();
			if (myOptioner.optimizeBends || ! myOptioner.stupidIcons)
			{
				Service.addToLinesManager(myLinesManager, myVertices, myEdges, false);
			}
			if (myOptioner.optimizeBends)
			{
				myBendsOptimizer.optimizeBends(myVertices, myEdges);
			}
			myIconsPlacer.placeIcons(myEdges);
			int minLeft;
			int minTop;
			// Smallest icon left and top over all edges; with no icons they stay at int.MaxValue
			// and no shift happens.
			minLeft = 2147483647;
			minTop = 2147483647;
			for (int j1 = 0; j1 < myEdges.Length; j1++)
			{
				Edge edge1;
				edge1 = myEdges[j1];
				for (int k1 = 0; k1 < edge1.getIconCount(); k1++)
				{
					Icon icon;
					icon = edge1.getIconAt(k1);
					minLeft = Math.Min(minLeft, icon.getLeft());
					minTop = Math.Min(minTop, icon.getTop());
				}
			}
			// Moves the drawing so the leftmost icon lands at startX.getLeft() and the topmost at
			// startY, minus any shift already applied; for example, startY 0 and minTop -12 give
			// dy 12. Without paging, everything is shifted directly. With paging, the start bounds
			// move, placement is redone recursively and the bounds are then restored.
			if (minLeft < 0 || minTop < 0)
			{
				int dx = myStartX.getLeft() - myShiftX - minLeft;
				int dy = myStartY - myShiftY - minTop;
				if (! myOptioner.pagingFlag)
				{
					Service.shift(myVertices, myEdges, dx, dy);
				}
				else
				{
					myStartX.shift(dx);
					myShiftX += dx;
					myStartY += dy;
					myShiftY += dy;
					placeAndRoute();
					myStartX.shift(- dx);
					myShiftX -= dx;
					myStartY -= dy;
					myShiftY -= dy;
				}
			}
		}
		
		private void  createEdgesGroups()
		{
			int i;
			for (i = 0; i < myEdges.Length; i++)
			{
				// Old groups are cleared so Service builds fresh ones on sides 3 and 4 of each
				// vertex.
				myEdges[i].myGroup = null;
			}

			int j;
			for (j = 0; j < myVertices.Length; j++)
			{
				Vertex vertex;
				vertex = myVertices[j];
				Service.createEdgesGroups(vertex, 3);
				Service.createEdgesGroups(vertex, 4);
			}
		}
		
		private void  calculateExtents()
		{
			for (int i = 0; i < myVertices.Length; i++)
			{
				Vertex vertex = myVertices[i];
				// Sides 3 and 4 give top and bottom, 1 and 2 left and right. rightMediumExt is
				// reset here, then grown by addMediumIconsSpace.
				vertex.topExt = calculateExtent(vertex, 3);
				vertex.bottomExt = calculateExtent(vertex, 4);
				vertex.leftExt = calculateExtent(vertex, 1);
				vertex.rightExt = calculateExtent(vertex, 2);
				vertex.rightMediumExt = 0;
			}
			
			addMediumIconsSpace();
		}
		
		/// <summary>
		/// Space a vertex needs on one side. A link counts if it leaves from this side (iDirected
		/// &gt;= 0 and srcInject) or arrives on it (iDirected &lt;= 0 and dstInject).
		/// </summary>
		private int calculateExtent(Vertex owner, int side)
		{
			bool verticalSide;
			
			if (side != 3 && side != 4)
			{
				verticalSide = false;
			}
			else
			{
				verticalSide = true;
			}
			Link[] links = owner.myLinks;
			int j = 0;
			for (int k = 0; k < links.Length; k++)
			{
				Edge edge;
				Link link = links[k];
				edge = link.myEdge;
				if ((link.iDirected >= 0 && edge.srcInject == side) || (link.iDirected <= 0 && edge.dstInject == side))
				{
					Vertex other = link.myVertex;
					// A link to another vertex needs at least noIconsExt, raised to icon size plus
					// nIconsSpace for icons at this end (horPos 1 outgoing, 2 incoming). For
					// example, noIconsExt 10 with a width-8 icon and nIconsSpace 4 gives 12.
					if (owner != other)
					{
						j = Math.Max(j, myOptioner.noIconsExt);
						for (int l = 0; l < edge.getIconCount(); l++)
						{
							Icon icon1 = edge.getIconAt(l);
							int horPos = icon1.getHorPos();
							if ((link.iDirected > 0 && horPos == 1) || (link.iDirected < 0 && horPos == 2))
							{
								int size;
								
								if (icon1.isDirected())
								{
									size = ! myOptioner.bOrthogonalMode?icon1.getWidth() + icon1.getHeight():icon1.getWidth();
								}
								else
								{
									size = ! verticalSide?icon1.getWidth():icon1.getHeight();
								}
								j = Math.Max(j, size + myOptioner.nIconsSpace);
							}
						}
					}
					else
					{
						// Each self-link adds nOutermostSpacePercents of the vertex's smaller
						// dimension plus nRectanglesSpace.
						j += Math.Min(owner.getHeight(), owner.getWidth()) * myOptioner.nOutermostSpacePercents / 100 + myOptioner.nRectanglesSpace;
					}
				}
			}
			
			// On non-vertical sides, every counted link adds another 2*nLinesSpace.
			if (! verticalSide)
			{
				for (int k1 = 0; k1 < links.Length; k1++)
				{
					Edge edge1;
					Link link1 = links[k1];
					edge1 = link1.myEdge;
					if ((link1.iDirected >= 0 && edge1.srcInject == side) || (link1.iDirected <= 0 && edge1.dstInject == side))
					{
						j += myOptioner.nLinesSpace * 2;
					}
				}
			}
			
			return j;
		}
		
		/// <summary>
		/// For a same-level edge with medium icons, makes the gap between its ends fit that space
		/// plus mediumIconAdd. Any shortfall is split, rounded up, into rightMediumExt of the row
		/// from the left end up to the right end, the right end excluded.
		/// </summary>
		private void  addMediumIconsSpace()
		{
			for (int i = 0; i < myEdges.Length; i++)
			{
				Edge edge;
				Vertex vertex;
				Vertex vertex1;
				edge = myEdges[i];
				vertex = edge.vertex1;
				vertex1 = edge.vertex2;
				if (vertex.level == vertex1.level && vertex != vertex1)
				{
					int j = IconSpacing.calculateMediumIconsSpace(edge);
					if (j != 0)
					{
						j += myOptioner.mediumIconAdd;
						int k = vertex.absPos;
						int l = vertex1.absPos;
						if (k > l)
						{
							int i1 = k;
							k = l;
							l = i1;
							Vertex vertex2 = vertex;
							vertex = vertex1;
							vertex1 = vertex2;
						}
						
						int j1 = l - k;
						Vertex[] row = myLevels[vertex.level];
						// Starts negative to drop the left end's own width and the facing extents,
						// then adds widths and spacing up to the right end, stopping once there is
						// enough.
						int k1 = - vertex.getWidth() - vertex.rightExt - vertex1.leftExt;
						for (int l1 = k; l1 < l; l1++)
						{
							Vertex vertex3 = row[l1];
							k1 += vertex3.getWidth() + myXCoordsAssigner.getNodesHSpace(vertex3, row[l1 + 1]);
							if (k1 >= j)
							{
								break;
							}
						}
						
						if (k1 < j)
						{
							// For example, need 30, available 12 over 4 gaps: (18+3)/4 = 5 per
							// vertex, 20 in total.
							int i2 = (j - k1 + j1 - 1) / j1;
							for (int j2 = k; j2 < l; j2++)
							{
								row[j2].rightMediumExt = row[j2].rightMediumExt + i2;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Checks only edges between different levels. Icons with horPos 3 or some vertPos values
		/// widen both end vertices: left for 10 and 11, right for 12 and 13, direction 0 for 14.
		/// The size is the icon width, plus its height if it is directed. Returns true if any
		/// extent grew.
		/// </summary>
		private bool  extendForIcons()
		{
			bool flag = false;
			for (int i = 0; i < myEdges.Length; i++)
			{
				Edge edge = myEdges[i];
				if (edge.vertex1.level != edge.vertex2.level)
				{
					for (int j = 0; j < edge.getIconCount(); j++)
					{
						Icon icon = edge.getIconAt(j);
						int k = icon.getHorPos();
						int l = icon.getVertPos();
						bool flag1 = icon.isDirected();
						int i1 = ! flag1?icon.getWidth():icon.getWidth() + icon.getHeight();
						if (k == 3 || l == 10 || l == 11)
						{
							if (extendVertex(edge, true, i1, - 1))
							{
								flag = true;
							}
						}
						if (k == 3 || l == 12 || l == 13)
						{
							if (extendVertex(edge, true, i1, 1))
							{
								flag = true;
							}
						}
						if (k == 3 || l == 10 || l == 11)
						{
							if (extendVertex(edge, false, i1, - 1))
							{
								flag = true;
							}
						}
						if (k == 3 || l == 12 || l == 13)
						{
							if (extendVertex(edge, false, i1, 1))
							{
								flag = true;
							}
						}
						if (k == 3 || l == 14 || l == 14)
						{
							if (extendVertex(edge, true, i1, 0))
							{
								flag = true;
							}
						}
						if (k == 3 || l == 14 || l == 14)
						{
							if (extendVertex(edge, false, i1, 0))
							{
								flag = true;
							}
						}
					}
				}
			}
			return flag;
		}
		
		/// <summary>
		/// The needed extent is the size minus the distance from the link offset to that side; for
		/// example, size 20 at offset 5 needs a left extent of 15. Direction 0 takes the left
		/// branch, and an extent is only ever raised.
		/// </summary>
		private bool  extendVertex(Edge edge, bool source, int size, int direction)
		{
			int k;
			Vertex vertex;
			k = ! source?edge.dstOffset:edge.srcOffset;
			vertex = ! source?edge.vertex2:edge.vertex1;
			if (direction <= 0)
			{
				size -= k;
				if (size > vertex.leftExt)
				{
					vertex.leftExt = size;
					return true;
				}
			}
			else if (direction >= 0)
			{
				size -= vertex.getWidth() - k;
				if (size > vertex.rightExt)
				{
					vertex.rightExt = size;
					return true;
				}
			}
			return false;
		}
		
		private void  assignIconSegments()
		{
			for (int i = 0; i < myEdges.Length; i++)
			{
				Edge edge = myEdges[i];
				for (int j = 0; j < edge.getIconCount(); j++)
				{
					Icon icon = edge.getIconAt(j);
					icon.setSegment(findIconSegment(icon));
				}
			}
		}
		
		/// <summary>
		/// Only horPos 3 icons get a segment; others, self-loops, and non-orthogonal edges across
		/// levels get -1. Fewer than two points throws, and two points give segment 0.
		/// </summary>
		private int findIconSegment(Icon icon)
		{
			Edge edge = icon.getParent();
			int pointCount = edge.getPointCount();
			if (icon.getHorPos() == 3)
			{
				Vertex vertex = edge.vertex1;
				Vertex vertex1 = edge.vertex2;
				if (vertex == vertex1)
				{
					return - 1;
				}
				if (! myOptioner.bOrthogonalMode && vertex.level != vertex1.level)
				{
					return - 1;
				}
				if (pointCount < 2)
				{
					throw new java.lang.RuntimeException("CPLY002");
				}
				if (pointCount == 2)
				{
					return 0;
				}
				// Across levels, returns the first segment whose ends differ in x; if every point
				// has the same x, it throws.
				if (vertex.level != vertex1.level)
				{
					int j = 0;
					for (; j < pointCount - 1; j++)
					{
						if (edge.getPointAt(j).x != edge.getPointAt(j + 1).x)
						{
							break;
						}
					}
					
					if (j == pointCount - 1)
					{
						throw new java.lang.RuntimeException("CPLY003");
					}
					return j;
				}
				// On one level, picks the horizontal segment (equal y) at its expected index for 3
				// to 6 points. No match falls through to -1, and more than six points throws.
				if (pointCount == 3)
				{
					Point p0 = edge.getPointAt(0);
					Point p1 = edge.getPointAt(1);
					Point p2 = edge.getPointAt(2);
					if (p0.y == p1.y)
					{
						return 0;
					}
					if (p1.y == p2.y)
					{
						return 1;
					}
				}
				else if (pointCount == 4)
				{
					if (edge.getPointAt(1).y == edge.getPointAt(2).y)
					{
						return 1;
					}
				}
				else if (pointCount == 5)
				{
					Point p1 = edge.getPointAt(1);
					Point p2 = edge.getPointAt(2);
					Point p3 = edge.getPointAt(3);
					if (p1.y == p2.y)
					{
						return 1;
					}
					if (p2.y == p3.y)
					{
						return 2;
					}
				}
				else if (pointCount == 6)
				{
					if (edge.getPointAt(2).y == edge.getPointAt(3).y)
					{
						return 2;
					}
				}
				else
				{
					throw new java.lang.RuntimeException("CPLY004");
				}
			}
			return - 1;
		}
	}
}

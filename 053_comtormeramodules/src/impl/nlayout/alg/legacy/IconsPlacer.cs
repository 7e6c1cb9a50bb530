/*
 * Places the icons attached to edges, one pass over all edges for each pair of horizontal position
 * (1, 2, 3) and vertical position code. Horizontal position 1 anchors an icon at the edge's first
 * point next to vertex1, and 2 at its last point next to vertex2. Position 3 either puts icons on
 * the path segments nearest the midpoint or, on groupable edges, at a shared end. Middle
 * placements are scored by resolveCollisions, which slides the element along its segment until
 * linesManager accepts it. Each placed icon is marked processed and, unless optioner.stupidIcons
 * is set, added to linesManager so that later icons avoid it. Per-edge state is kept in fields
 * (currentEdge, currentHorPos, currentVertPos, pointCount, workPoint, iconGroup), so one instance
 * must not place two edges at once.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{

using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;
using ElementGroup = com.tormera.modules.impl.nlayout.alg.legacy.geometry.ElementGroup;
using LinesManager = com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager;
using Element = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element;
using GRectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.GRectangle;

	public sealed class IconsPlacer
	{

		// Constructors

		public IconsPlacer(Optioner optioner, LinesManager linesManager, bool transponate)
		{
			// The optioner supplies spacing, paging and mode settings, and linesManager is both
			// the collision checker and the store that placed icons are added to.
			this.optioner = optioner;
			this.linesManager = linesManager;
			transponated = transponate;
		}

		// Fields

		private Optioner optioner;
		private LinesManager linesManager;
		/// <summary>
		/// When true, end placement transponates the icon, its neighbour icons, both line points
		/// and the vertex before measuring, and transponates them back afterwards.
		/// </summary>
		private bool transponated;

		// Methods

		public void placeIcons(Edge[] edges)
		{
			// Within each horizontal position, code 15 runs first, so placeEndIcon can find an
			// already processed centre icon for the corner codes that follow. Each call covers
			// every edge before the next code starts, so icons placed earlier on any edge are
			// already in linesManager.
			placeIconsAt(edges, 1, 15);
			placeIconsAt(edges, 1, 10);
			placeIconsAt(edges, 1, 12);
			placeIconsAt(edges, 1, 11);
			placeIconsAt(edges, 1, 13);
			placeIconsAt(edges, 1, 14);
			placeIconsAt(edges, 2, 15);
			placeIconsAt(edges, 2, 10);
			placeIconsAt(edges, 2, 12);
			placeIconsAt(edges, 2, 11);
			placeIconsAt(edges, 2, 13);
			placeIconsAt(edges, 2, 14);
			placeIconsAt(edges, 3, 15);
			placeIconsAt(edges, 3, 10);
			placeIconsAt(edges, 3, 12);
			placeIconsAt(edges, 3, 11);
			placeIconsAt(edges, 3, 13);
			placeIconsAt(edges, 3, 14);
		}

		/// <summary>
		/// Runs the same pass order as the array overload. Each element must be an Edge, or the
		/// cast in placeIconsAt throws.
		/// </summary>
		public void placeIcons(java.util.Vector edgesArray)
		{
			placeIconsAt(edgesArray, 1, 15);
			placeIconsAt(edgesArray, 1, 10);
			placeIconsAt(edgesArray, 1, 12);
			placeIconsAt(edgesArray, 1, 11);
			placeIconsAt(edgesArray, 1, 13);
			placeIconsAt(edgesArray, 1, 14);
			placeIconsAt(edgesArray, 2, 15);
			placeIconsAt(edgesArray, 2, 10);
			placeIconsAt(edgesArray, 2, 12);
			placeIconsAt(edgesArray, 2, 11);
			placeIconsAt(edgesArray, 2, 13);
			placeIconsAt(edgesArray, 2, 14);
			placeIconsAt(edgesArray, 3, 15);
			placeIconsAt(edgesArray, 3, 10);
			placeIconsAt(edgesArray, 3, 12);
			placeIconsAt(edgesArray, 3, 11);
			placeIconsAt(edgesArray, 3, 13);
			placeIconsAt(edgesArray, 3, 14);
		}

		// Fields

		private Edge currentEdge;
		/// <summary>
		/// The current position pair is set again for every edge of a pass and is read by every
		/// placement helper below.
		/// </summary>
		private int currentHorPos;
		private int currentVertPos;

		// Methods

		private void placeIconsAt(Edge[] edges, int horPos, int vertPos)
		{
			// An empty array does nothing. Each edge is handled with the shared current* fields,
			// which placeEdgeIcons and its helpers read.
			for (int index = 0; index < edges.Length; index++)
			{
				currentEdge = edges[index];
				currentHorPos = horPos;
				currentVertPos = vertPos;
				placeEdgeIcons();
			}
		}

		private void placeIconsAt(java.util.Vector edges, int horPos, int vertPos)
		{
			// The Vector is indexed with elementAt, so its size is read again on each step of the
			// loop.
			for (int index = 0; index < edges.size(); index++)
			{
				currentEdge = (Edge) edges.elementAt(index);
				currentHorPos = horPos;
				currentVertPos = vertPos;
				placeEdgeIcons();
			}
		}

		private void placeEdgeIcons()
		{
			// Edges without icons are skipped before any state such as pointCount is touched.
			int iconCount = currentEdge.getIconCount();
			if (iconCount == 0)
			{
				return;
			}
			// Grouping is tried only for middle placement (horizontal 3), for codes other than 15,
			// and only when the edge has more than one icon.
			if ((currentHorPos == 3) && (currentVertPos != 15) && (currentEdge.getIconCount() > 1))
			{
				// iconGroup is a reused field, so it is emptied before it collects the unprocessed
				// grouped icons of this pass.
				iconGroup.resetElements();
				for (int index = 0; index < currentEdge.getIconCount(); index++)
				{
					Icon icon = currentEdge.getIconAt(index);
					if (!icon.isProcessed() && (icon.getHorPos() == currentHorPos) && (icon.getVertPos() == currentVertPos) && icon.isGrouped())
					{
						iconGroup.addElement(icon);
					}
				}
				// A single matching grouped icon is not placed as a group. It falls through to the
				// per-icon loop below, like any other icon.
				if (iconGroup.getElementCount() > 1)
				{
					// The whole group is positioned as one element, then each member is marked
					// processed and registered. Returning here skips the per-icon loop for this
					// edge and pass.
					placeElement(iconGroup);
					for (int index = 0; index < iconGroup.getElementCount(); index++)
					{
						Icon groupedIcon = (Icon) iconGroup.getElement(index);
						groupedIcon.process();
						if (!optioner.stupidIcons)
						{
							linesManager.add((GRectangle) groupedIcon);
						}
					}
					return ;
				}
			}
			// Processed icons are skipped, so an icon is placed once even though every pass walks
			// every icon. Registering it right after placement makes it an obstacle for the icons
			// that come next.
			for (int index = 0; index < currentEdge.getIconCount(); index++)
			{
				Icon icon = currentEdge.getIconAt(index);
				if (!icon.isProcessed() && (icon.getHorPos() == currentHorPos) && (icon.getVertPos() == currentVertPos))
				{
					placeElement(icon);
					icon.process();
					if (!optioner.stupidIcons)
					{
						linesManager.add((GRectangle) icon);
					}
				}
			}
		}

		private void placeElement(Element element)
		{
			// pointCount is cached for all helpers. End placement indexes the points as 0 and 1 or
			// as pointCount-1 and pointCount-2.
			pointCount = currentEdge.getPointCount();
			// Positions 1 and 2 go to end placement. Position 3 goes to segment search on
			// non-groupable edges and to the shared-end placement on groupable ones.
			if (currentHorPos != 3)
			{
				placeEndIcon(element);
			}
			else if (!currentEdge.isGroupable())
			{
				placeMiddleElement(element);
			}
			else
			{
				placeGroupedEndIcon(element);
			}
		}

		private void placeEndIcon(Element element)
		{
			Icon icon = (Icon) element;
			int segment = icon.getSegment();
			Point startPoint;
			Point nextPoint;
			Vertex vertex;
			if (currentHorPos == 1)
			{
				// A segment already set on the icon must match the first segment (0); -1 means
				// unset. Anything else throws.
				if ((segment != -1) && (segment != 0))
				{
					throw new java.lang.RuntimeException("ICPL001");
				}
				startPoint = currentEdge.getPointAt(0);
				nextPoint = currentEdge.getPointAt(1);
				vertex = currentEdge.vertex1;
				icon.setSegment(0);
			}
			else
			{
				// With 4 points the icon must be on segment 2 or unset; it starts at point 3 and
				// looks toward point 2.
				if ((segment != -1) && (segment != (pointCount - 2)))
				{
					throw new java.lang.RuntimeException("ICPL002");
				}
				startPoint = currentEdge.getPointAt(pointCount - 1);
				nextPoint = currentEdge.getPointAt(pointCount - 2);
				vertex = currentEdge.vertex2;
				icon.setSegment(pointCount - 2);
			}
			Icon previousIcon = null;
			// The icon list is searched from its end, so the processed icon with the highest index
			// at this position becomes the neighbour to stack against.
			for (int index = currentEdge.getIconCount() - 1; index >= 0; index--)
			{
				Icon other = currentEdge.getIconAt(index);
				if (other.isProcessed() && (other.getHorPos() == currentHorPos) && (other.getVertPos() == currentVertPos))
				{
					previousIcon = other;
					break;
				}
			}
			Icon centerIcon = null;
			// For corner codes, the processed centre icon (code 15) at the same end is found so
			// that the new icon can be kept clear of it.
			if (currentVertPos != 15)
			{
				for (int index = currentEdge.getIconCount() - 1; index >= 0; index--)
				{
					Icon other = currentEdge.getIconAt(index);
					if (other.isProcessed() && (other.getHorPos() == currentHorPos) && (other.getVertPos() == 15))
					{
						centerIcon = other;
						break;
					}
				}
			}
			// Transposition is done only when there is a neighbour icon to measure against.
			// transponateBack checks the same condition so that each object is restored.
			if (transponated)
			{
				if ((previousIcon != null) || (centerIcon != null))
				{
					icon.transponate();
					if (previousIcon != null)
					{
						previousIcon.transponate();
					}
					if (centerIcon != null)
					{
						centerIcon.transponate();
					}
					startPoint.transponate();
					nextPoint.transponate();
					vertex.transponate();
				}
			}
			icon.setSinCosForLine(startPoint, nextPoint);
			int startX = startPoint.x;
			int startY = startPoint.y;
			int nextX = nextPoint.x;
			int nextY = nextPoint.y;
			int direction = -1;
			// The direction comes from which side of the vertex the start point lies on. For
			// example, start (100,50) with vertex left 100 and next x 180 gives DIR_RIGHT.
			if ((startX == vertex.getLeft()) || (startX == vertex.getRight()))
			{
				direction = (nextX >= startX) ? DIR_RIGHT : DIR_LEFT;
			}
			else if ((startY == vertex.getTop()) || (startY == vertex.getBottom()))
			{
				direction = (nextY >= startY) ? DIR_DOWN : DIR_UP;
			}
			else
			{
				// A start point on no side of the vertex gets the icon centred on the first
				// segment, and the side logic below is skipped.
				icon.setX((startPoint.x + nextPoint.x) / 2);
				icon.setY((startPoint.y + nextPoint.y) / 2);
				transponateBack(icon, previousIcon, centerIcon, startPoint, nextPoint, vertex);
				return ;
			}
			int side;
			// Corner codes map to SIDE_TOP or SIDE_BOTTOM when the line leaves sideways and to
			// SIDE_LEFT or SIDE_RIGHT when it leaves vertically. For example, POS_TOP_RIGHT with
			// DIR_UP gives SIDE_RIGHT.
			switch (currentVertPos)
			{
				case POS_CENTER :
					side = SIDE_END;
					break;
				case POS_TOP_LEFT :
					if ((direction == DIR_LEFT) || (direction == DIR_RIGHT))
					{
						side = SIDE_TOP;
					}
					else
					{
						side = SIDE_LEFT;
					}
					break;
				case POS_TOP_RIGHT :
					if ((direction == DIR_LEFT) || (direction == DIR_RIGHT))
					{
						side = SIDE_TOP;
					}
					else
					{
						side = SIDE_RIGHT;
					}
					break;
				case POS_BOTTOM_LEFT :
					if ((direction == DIR_LEFT) || (direction == DIR_RIGHT))
					{
						side = SIDE_BOTTOM;
					}
					else
					{
						side = SIDE_LEFT;
					}
					break;
				case POS_BOTTOM_RIGHT :
					if ((direction == DIR_LEFT) || (direction == DIR_RIGHT))
					{
						side = SIDE_BOTTOM;
					}
					else
					{
						side = SIDE_RIGHT;
					}
					break;
				default :
					throw new java.lang.RuntimeException("ICPL003");
			}
			switch (side)
			{
				case SIDE_END :
					// Undirected icons are attached by the side that faces the start point, so the
					// icon extends along the direction the line leaves in.
					if (icon.isDirected())
					{
						icon.setLeftCenterAt(startX, startY);
					}
					else
					{
						switch (direction)
						{
							case DIR_LEFT :
								icon.setRightCenterAt(startX, startY);
								break;
							case DIR_RIGHT :
								icon.setLeftCenterAt(startX, startY);
								break;
							case DIR_UP :
								icon.setCenterBottomAt(startX, startY);
								break;
							case DIR_DOWN :
								icon.setCenterTopAt(startX, startY);
								break;
						}
					}
					break;
				case SIDE_LEFT :
					if (icon.isDirected())
					{
						placeDirectedIcon(icon, startX, startY, SIDE_LEFT, previousIcon);
					}
					else
					{
						switch (direction)
						{
							// For DIR_UP the bottom is lifted to just above the previous icon's
							// top, counting both corrections. For example, start y 200, previous
							// top 180 and corrections 2 and 3 give upY = min(200, 185) = 185.
							case DIR_UP :
								int upY = startY;
								if (previousIcon != null)
								{
									upY = System.Math.Min(upY, previousIcon.getTop() + previousIcon.getIconsDistCorrection() + icon.getIconsDistCorrection());
								}
								int upX = startX;
								if (centerIcon != null)
								{
									upX = System.Math.Min(upX, centerIcon.getLeft() + centerIcon.getIconsDistCorrection() + icon.getIconsDistCorrection());
								}
								icon.setRightBottomAt(upX, upY);
								// On a diagonal first segment the icon is moved up against the
								// line but never further right than before. If it then lies left
								// of the limit (vertex left minus nRectanglesSpace, or past the
								// previous icon by nIconsSpace), it is shifted right to that limit
								// and its top is fitted to the line again.
								if ((startX != nextX) && (startY != nextY))
								{
									int upSavedX = icon.getX();
									icon.setRightAt(startX, startY, nextX, nextY);
									if (icon.getX() > upSavedX)
									{
										icon.setX(upSavedX);
									}
									int upLimit = vertex.getLeft() - optioner.nRectanglesSpace;
									if (previousIcon != null)
									{
										upLimit = previousIcon.getLeft() + previousIcon.getIconsDistCorrection() + icon.getIconsDistCorrection() - optioner.nIconsSpace;
									}
									int upGap = upLimit - icon.getRight();
									if (upGap > 0)
									{
										icon.shift(upGap, 0);
										icon.setTopAt(startX, startY, nextX, nextY);
									}
								}
								break;
							case DIR_DOWN :
								// Same as DIR_UP, but the icon hangs below the start point and
								// below the previous icon's bottom.
								int downY = startY;
								if (previousIcon != null)
								{
									downY = System.Math.Max(downY, previousIcon.getBottom() - previousIcon.getIconsDistCorrection() - icon.getIconsDistCorrection());
								}
								int downX = startX;
								if (centerIcon != null)
								{
									downX = System.Math.Min(downX, centerIcon.getLeft() + centerIcon.getIconsDistCorrection() + icon.getIconsDistCorrection());
								}
								icon.setRightTopAt(downX, downY);
								if ((startX != nextX) && (startY != nextY))
								{
									int downSavedX = icon.getX();
									icon.setRightAt(startX, startY, nextX, nextY);
									if (icon.getX() > downSavedX)
									{
										icon.setX(downSavedX);
									}
									int downLimit = vertex.getLeft() - optioner.nRectanglesSpace;
									if (previousIcon != null)
									{
										downLimit = previousIcon.getLeft() + previousIcon.getIconsDistCorrection() + icon.getIconsDistCorrection() - optioner.nIconsSpace;
									}
									int downGap = downLimit - icon.getRight();
									if (downGap > 0)
									{
										icon.shift(downGap, 0);
										icon.setBottomAt(startX, startY, nextX, nextY);
									}
								}
								break;
						}
					}
					break;
				case SIDE_RIGHT :
					if (icon.isDirected())
					{
						placeDirectedIcon(icon, startX, startY, SIDE_RIGHT, previousIcon);
					}
					else
					{
						switch (direction)
						{
							// Mirror of the left-side case: Max is used with the centre icon's
							// right edge, the icon is never moved left of its saved x, and a
							// negative gap shifts it left to the limit.
							case DIR_UP :
								int upY = startY;
								if (previousIcon != null)
								{
									upY = System.Math.Min(upY, previousIcon.getTop() + previousIcon.getIconsDistCorrection() + icon.getIconsDistCorrection());
								}
								int upX = startX;
								if (centerIcon != null)
								{
									upX = System.Math.Max(upX, centerIcon.getRight() - centerIcon.getIconsDistCorrection() - icon.getIconsDistCorrection());
								}
								icon.setLeftBottomAt(upX, upY);
								if ((startX != nextX) && (startY != nextY))
								{
									int upSavedX = icon.getX();
									icon.setLeftAt(startX, startY, nextX, nextY);
									if (icon.getX() < upSavedX)
									{
										icon.setX(upSavedX);
									}
									int upLimit = vertex.getRight() + optioner.nRectanglesSpace;
									if (previousIcon != null)
									{
										upLimit = previousIcon.getRight() - previousIcon.getIconsDistCorrection() - icon.getIconsDistCorrection() + optioner.nIconsSpace;
									}
									int upGap = upLimit - icon.getLeft();
									if (upGap < 0)
									{
										icon.shift(upGap, 0);
										icon.setTopAt(startX, startY, nextX, nextY);
									}
								}
								break;
							case DIR_DOWN :
								int downY = startY;
								if (previousIcon != null)
								{
									downY = System.Math.Max(downY, previousIcon.getBottom() - previousIcon.getIconsDistCorrection() - icon.getIconsDistCorrection());
								}
								int downX = startX;
								if (centerIcon != null)
								{
									downX = System.Math.Max(downX, centerIcon.getRight() - centerIcon.getIconsDistCorrection() - icon.getIconsDistCorrection());
								}
								icon.setLeftTopAt(downX, downY);
								if ((startX != nextX) && (startY != nextY))
								{
									int downSavedX = icon.getX();
									icon.setLeftAt(startX, startY, nextX, nextY);
									if (icon.getX() < downSavedX)
									{
										icon.setX(downSavedX);
									}
									int downLimit = vertex.getRight() + optioner.nRectanglesSpace;
									if (previousIcon != null)
									{
										downLimit = previousIcon.getRight() - previousIcon.getIconsDistCorrection() - icon.getIconsDistCorrection() + optioner.nIconsSpace;
									}
									int downGap = downLimit - icon.getLeft();
									if (downGap < 0)
									{
										icon.shift(downGap, 0);
										icon.setBottomAt(startX, startY, nextX, nextY);
									}
								}
								break;
						}
					}
					break;
				case SIDE_TOP :
					if (icon.isDirected())
					{
						placeDirectedIcon(icon, startX, startY, SIDE_TOP, previousIcon);
					}
					else
					{
						// On a rising, non-vertical line the top is raised by the slope across the
						// icon's width. For example, width 20 from (0,100) to (40,80) gives 100 +
						// 20*(-20)/40 = 90. The result is never raised above the vertex top minus
						// nRectanglesSpace.
						int topY = startY;
						if ((nextY < startY) && (startX != nextX))
						{
							topY += icon.getWidth() * (nextY - startY) / System.Math.Abs(startX - nextX);
							topY = System.Math.Max(topY, vertex.getTop() - optioner.nRectanglesSpace);
						}
						// Min keeps the icon stacked above the previous and centre icons at this
						// end, with their distance corrections counted.
						if (previousIcon != null)
						{
							topY = System.Math.Min(topY, previousIcon.getTop() + previousIcon.getIconsDistCorrection() + icon.getIconsDistCorrection());
						}
						if (centerIcon != null)
						{
							topY = System.Math.Min(topY, centerIcon.getTop() + centerIcon.getIconsDistCorrection() + icon.getIconsDistCorrection());
						}
						if (direction == DIR_LEFT)
						{
							icon.setRightBottomAt(startX, topY);
						}
						else
						{
							icon.setLeftBottomAt(startX, topY);
						}
						// When the top has reached the vertex limit on a sloped line, the icon
						// slides sideways onto the line, but only toward the start point from its
						// saved x.
						if ((startY != nextY) && (topY <= vertex.getTop() - optioner.nRectanglesSpace))
						{
							int topSavedX = icon.getX();
							if (direction == DIR_LEFT)
							{
								icon.setLeftAt(startX, startY, nextX, nextY);
								if (icon.getX() < topSavedX)
								{
									icon.setX(topSavedX);
								}
							}
							else
							{
								icon.setRightAt(startX, startY, nextX, nextY);
								if (icon.getX() > topSavedX)
								{
									icon.setX(topSavedX);
								}
							}
						}
					}
					break;
				case SIDE_BOTTOM :
					if (icon.isDirected())
					{
						placeDirectedIcon(icon, startX, startY, SIDE_BOTTOM, previousIcon);
					}
					else
					{
						// Mirror of SIDE_TOP for a falling line: the bottom is lowered by the
						// slope and capped at the vertex bottom plus nRectanglesSpace.
						int bottomY = startY;
						if ((nextY > startY) && (startX != nextX))
						{
							bottomY += icon.getWidth() * (nextY - startY) / System.Math.Abs(startX - nextX);
							bottomY = System.Math.Min(bottomY, vertex.getBottom() + optioner.nRectanglesSpace);
						}
						if (previousIcon != null)
						{
							bottomY = System.Math.Max(bottomY, previousIcon.getBottom() - previousIcon.getIconsDistCorrection() - icon.getIconsDistCorrection());
						}
						if (centerIcon != null)
						{
							bottomY = System.Math.Max(bottomY, centerIcon.getBottom() - centerIcon.getIconsDistCorrection() - icon.getIconsDistCorrection());
						}
						if (direction == DIR_LEFT)
						{
							icon.setRightTopAt(startX, bottomY);
						}
						else
						{
							icon.setLeftTopAt(startX, bottomY);
						}
						// As with SIDE_TOP, a sloped line whose bottom reached the vertex limit
						// makes the icon slide sideways toward the start point.
						if ((startY != nextY) && (bottomY >= vertex.getBottom() + optioner.nRectanglesSpace))
						{
							int bottomSavedX = icon.getX();
							if (direction == DIR_LEFT)
							{
								icon.setLeftAt(startX, startY, nextX, nextY);
								if (icon.getX() < bottomSavedX)
								{
									icon.setX(bottomSavedX);
								}
							}
							else
							{
								icon.setRightAt(startX, startY, nextX, nextY);
								if (icon.getX() >= bottomSavedX)
								{
									icon.setX(bottomSavedX);
								}
							}
						}
					}
					break;
				default :
					throw new java.lang.RuntimeException("ICPL004");
			}
			// Every exit of end placement ends here, or at the early return above, so all
			// transposed objects get back to their own coordinates.
			transponateBack(icon, previousIcon, centerIcon, startPoint, nextPoint, vertex);
		}

		/// <summary>
		/// Must apply transponate to exactly the same objects and under the same condition as
		/// placeEndIcon did before measuring.
		/// </summary>
		private void transponateBack(Icon icon, Icon previousIcon, Icon centerIcon, Point startPoint, Point nextPoint, Vertex vertex)
		{
			if (transponated)
			{
				if ((previousIcon != null) || (centerIcon != null))
				{
					icon.transponate();
					if (previousIcon != null)
					{
						previousIcon.transponate();
					}
					if (centerIcon != null)
					{
						centerIcon.transponate();
					}
					startPoint.transponate();
					nextPoint.transponate();
					vertex.transponate();
				}
			}
		}

		private void placeMiddleElement(Element element)
		{
			// A single icon is tried unstacked only. A group is tried stacked first, and a score
			// of 0 is kept at once.
			if (element is Icon)
			{
				placeOnBestSegment(element, false);
			}
			else
			{
				int stackedResult = placeOnBestSegment(element, true);
				if (stackedResult == 0)
				{
					return ;
				}
				int flatResult = placeOnBestSegment(element, false);
				// The flat layout is kept only if it scores strictly better. Otherwise the group
				// is placed stacked again, because the flat try has moved it.
				if (flatResult < stackedResult)
				{
					return ;
				}
				placeOnBestSegment(element, true);
			}
		}

		private int placeOnBestSegment(Element element, bool stacked)
		{
			// pathOffsets holds the rounded length of the path up to each point. Points
			// (0,0),(30,40),(30,100) give 0, 50, 110, and middleOffset is 55.
			pathOffsets = new int[pointCount];
			pathOffsets[0] = 0;
			for (int index = 0; index < (pointCount - 1); index++)
			{
				Point point = currentEdge.getPointAt(index);
				Point nextPoint = currentEdge.getPointAt(index + 1);
				int deltaX = nextPoint.x - point.x;
				int deltaY = nextPoint.y - point.y;
				int length = (int) java.lang.Math.round(System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY));
				pathOffsets[index + 1] = pathOffsets[index] + length;
			}
			pathLength = pathOffsets[pointCount - 1];
			middleOffset = pathLength / 2;
			// Segments are tried in order of distance from the path middle, and a segment that
			// contains the middle has distance 0. In the example, segment 1 (0) comes before
			// segment 0 (5), and ties keep the lower index.
			bool[] tried = new bool[pointCount - 1];
			for (int index = 0; index < (pointCount - 1); index++)
			{
				tried[index] = false;
			}
			int remaining = pointCount - 1;
			int bestResult = int.MaxValue;
			int bestSegment = -1;
			int bestVariant = 0;
			while (remaining > 0)
			{
				int closestSegment = -1;
				int closestDistance = int.MaxValue;
				for (int index = 0; index < (pointCount - 1); index++)
				{
					if (!tried[index])
					{
						int distance = 0;
						if (middleOffset < pathOffsets[index])
						{
							distance = pathOffsets[index] - middleOffset;
						}
						else if (middleOffset > pathOffsets[index + 1])
						{
							distance = middleOffset - pathOffsets[index + 1];
						}
						if (distance < closestDistance)
						{
							closestDistance = distance;
							closestSegment = index;
						}
					}
				}
				if (closestSegment == -1)
				{
					throw new java.lang.RuntimeException("ICPL005");
				}
				int variant = 0;
				// Code 14 tries two side variants per segment and every other code tries one. The
				// first score of 0 returns at once and leaves the element where that try put it.
				for (; variant < ((currentVertPos != 14) ? 1 : 2); variant++)
				{
					int result = placeOnSegment(element, closestSegment, stacked, variant);
					if (result == 0)
					{
						return 0;
					}
					if (result < bestResult)
					{
						bestResult = result;
						bestSegment = closestSegment;
						bestVariant = variant;
					}
				}
				tried[closestSegment] = true;
				remaining--;
			}
			// Each try moves the element, so the best segment and variant are placed again, and
			// that replay's score is returned.
			return placeOnSegment(element, bestSegment, stacked, bestVariant);
		}

		/// <summary>
		/// Returns the collision score from resolveCollisions: 0 is a clean fit, and higher numbers
		/// are worse fallbacks.
		/// </summary>
		private int placeOnSegment(Element element, int segment, bool stacked, int variant)
		{
			if (element is Icon)
			{
				setIconOnSegment((Icon) element, segment, variant);
			}
			else
			{
				Point nextPoint = currentEdge.getPointAt(segment + 1);
				Point point = currentEdge.getPointAt(segment);
				int deltaX = point.x - nextPoint.x;
				int deltaY = point.y - nextPoint.y;
				// Vertical segments force stacking and horizontal ones force the flat chain. The
				// horizontal check comes second, so it wins if both deltas are zero.
				if (deltaX == 0)
				{
					stacked = true;
				}
				if (deltaY == 0)
				{
					stacked = false;
				}
				ElementGroup group = (ElementGroup) element;
				if (stacked)
				{
					// Each member starts at the segment midpoint, moves down by the heights
					// stacked so far, and moves sideways by the slope. For example, deltaX 10,
					// deltaY 20 and offset 16 give shiftX 8.
					int offset = 0;
					for (int index = 0; index < group.getElementCount(); index++)
					{
						Icon member = (Icon) group.getElement(index);
						setIconOnSegment(member, segment, variant);
						int shiftY = offset;
						int shiftX = shiftY * deltaX / deltaY;
						member.shift(shiftX, shiftY);
						offset += member.getHeight() - member.getIconsDistCorrection();
					}
				}
				else
				{
					// The flat chain is built upward from the last member for codes 10 and 12 and
					// for code 14 variant 0, and downward from the first member otherwise.
					bool reversed = ((currentVertPos == 10) || (currentVertPos == 12) || ((currentVertPos == 14) && (variant == 0)));
					int index = !reversed ? 0 : group.getElementCount() - 1;
					Icon first = (Icon) group.getElement(index);
					setIconOnSegment(first, segment, variant);
					Icon previous = first;
					while ((!reversed ? index < (group.getElementCount() - 1) : index > 0))
					{
						if (reversed)
						{
							index--;
						}
						else
						{
							index++;
						}
						Icon member = (Icon) group.getElement(index);
						// Each member copies the previous member's x, angle and inner vector and
						// is offset vertically by a height minus its distance correction.
						int stepY = !reversed ? previous.getHeight() - member.getIconsDistCorrection() : -member.getHeight() + member.getIconsDistCorrection();
						member.setX(previous.getX());
						member.setY(previous.getY() + stepY);
						member.setSin(previous.getSin());
						member.setCos(previous.getCos());
						member.setInnerVector((Point) ((Element) ((Point) previous.getInnerVector()).MemberwiseClone()));
						// Only the first member keeps a base point, which resolveCollisions reads.
						// Members with a null base are skipped there.
						member.setBasePoint(null);
						member.setSegment(segment);
						previous = member;
					}
				}
			}
			return resolveCollisions(element, segment);
		}

		private void setIconOnSegment(Icon icon, int segment, int variant)
		{
			// invert is constant true, so leftSide ^ invert is simply the negation of leftSide.
			const bool invert = true;
			Point nextPoint = currentEdge.getPointAt(segment + 1);
			Point point = currentEdge.getPointAt(segment);
			icon.setSinCosForLine(nextPoint, point);
			// workPoint is the segment midpoint. The base point is set to a separate copy, because
			// workPoint is reused scratch space.
			workPoint.set((nextPoint.x + point.x) / 2, (nextPoint.y + point.y) / 2, null);
			icon.setBasePoint((Point) ((Element) workPoint).MemberwiseClone());
			icon.setSegment(segment);
			int deltaX = point.x - nextPoint.x;
			int deltaY = point.y - nextPoint.y;
			// Code 10 is top-left, 11 bottom-left, 12 top-right and 13 bottom-right. Code 14 takes
			// topSide in variant 0 and leftSide in variant 1.
			bool leftSide = ((currentVertPos == 10) || (currentVertPos == 11) || ((currentVertPos == 14) && (variant == 1)));
			bool topSide = ((currentVertPos == 10) || (currentVertPos == 12) || ((currentVertPos == 14) && (variant == 0)));
			if (currentVertPos == 15)
			{
				icon.setCenterAt(workPoint.x, workPoint.y);
				icon.setInnerVector(0, 0);
			}
			else if (!icon.isDirected())
			{
				// On a horizontal segment the icon goes above or below the midpoint. For example,
				// code 10 gives bottom-centre at the midpoint with inner vector (0,-1).
				if (deltaY == 0)
				{
					if (topSide)
					{
						icon.setCenterBottomAt(workPoint.x, workPoint.y);
						icon.setInnerVector(0, -1);
					}
					else
					{
						icon.setCenterTopAt(workPoint.x, workPoint.y);
						icon.setInnerVector(0, 1);
					}
				}
				else if (deltaX == 0)
				{
					if (leftSide)
					{
						icon.setRightCenterAt(workPoint.x, workPoint.y);
						icon.setInnerVector(-1, 0);
					}
					else
					{
						icon.setLeftCenterAt(workPoint.x, workPoint.y);
						icon.setInnerVector(1, 0);
					}
				}
				else if ((deltaX * deltaY) > 0)
				{
					bool leftBottom = (System.Math.Abs(deltaX) <= System.Math.Abs(deltaY)) ? (leftSide ^ invert) : topSide;
					if (leftBottom)
					{
						icon.setLeftBottomAt(workPoint.x, workPoint.y);
						icon.setInnerVector(1, -1);
					}
					else
					{
						icon.setRightTopAt(workPoint.x, workPoint.y);
						icon.setInnerVector(-1, 1);
					}
				}
				else
				{
					bool rightBottom = (System.Math.Abs(deltaX) <= System.Math.Abs(deltaY)) ? leftSide : topSide;
					if (rightBottom)
					{
						icon.setRightBottomAt(workPoint.x, workPoint.y);
						icon.setInnerVector(-1, -1);
					}
					else
					{
						icon.setLeftTopAt(workPoint.x, workPoint.y);
						icon.setInnerVector(1, 1);
					}
				}
			}
			else if (currentVertPos == POS_BOTTOM_RIGHT)
			{
				if (icon.getCos() >= icon.getSin())
				{
					icon.setCenterTopAt(workPoint.x, workPoint.y);
				}
				else
				{
					icon.setCenterBottomAt(workPoint.x, workPoint.y);
				}
			}
			else
			{
				if (icon.getCos() >= icon.getSin())
				{
					icon.setCenterBottomAt(workPoint.x, workPoint.y);
				}
				else
				{
					icon.setCenterTopAt(workPoint.x, workPoint.y);
				}
			}
		}

		private int resolveCollisions(Element element, int segment)
		{
			// With stupidIcons set, no collision checks are made and every try scores 0, so the
			// first segment tried is kept.
			if (optioner.stupidIcons)
			{
				return 0;
			}
			Point nextPoint = currentEdge.getPointAt(segment + 1);
			Point point = currentEdge.getPointAt(segment);
			int deltaX = point.x - nextPoint.x;
			int deltaY = point.y - nextPoint.y;
			int toNextX = 0;
			int toNextY = 0;
			int toPointX = 0;
			int toPointY = 0;
			int middleX = 0;
			int middleY = 0;
			// For one icon, these are the vectors from its base point to both ends of the segment,
			// that is, how far it may slide each way.
			if (element is Icon)
			{
				Point basePoint = (Point) ((Icon) element).getBasePoint();
				toNextX = nextPoint.x - basePoint.x;
				toNextY = nextPoint.y - basePoint.y;
				toPointX = point.x - basePoint.x;
				toPointY = point.y - basePoint.y;
				middleX = (toNextX + toPointX) / 2;
				middleY = (toNextY + toPointY) / 2;
			}
			else if (element is ElementGroup)
			{
				ElementGroup group = (ElementGroup) element;
				// For a group, the limits start at opposite extremes according to the segment
				// direction. The members with a base point then narrow them to the tightest reach
				// toward each end.
				if (deltaX > 0)
				{
					toNextX = int.MinValue;
					toPointX = int.MaxValue;
				}
				else if (deltaX < 0)
				{
					toNextX = int.MaxValue;
					toPointX = int.MinValue;
				}
				if (deltaY > 0)
				{
					toNextY = int.MinValue;
					toPointY = int.MaxValue;
				}
				else if (deltaY < 0)
				{
					toNextY = int.MaxValue;
					toPointY = int.MinValue;
				}
				for (int index = 0; index < group.getElementCount(); index++)
				{
					Icon member = (Icon) group.getElement(index);
					Point memberBase = (Point) member.getBasePoint();
					if (memberBase != null)
					{
						int memberToNextX = nextPoint.x - memberBase.x;
						int memberToNextY = nextPoint.y - memberBase.y;
						int memberToPointX = point.x - memberBase.x;
						int memberToPointY = point.y - memberBase.y;
						if (deltaX > 0)
						{
							toNextX = System.Math.Max(toNextX, memberToNextX);
							toPointX = System.Math.Min(toPointX, memberToPointX);
						}
						else if (deltaX < 0)
						{
							toNextX = System.Math.Min(toNextX, memberToNextX);
							toPointX = System.Math.Max(toPointX, memberToPointX);
						}
						if (deltaY > 0)
						{
							toNextY = System.Math.Max(toNextY, memberToNextY);
							toPointY = System.Math.Min(toPointY, memberToPointY);
						}
						else if (deltaY < 0)
						{
							toNextY = System.Math.Min(toNextY, memberToNextY);
							toPointY = System.Math.Max(toPointY, memberToPointY);
						}
					}
				}
				middleX = (toNextX + toPointX) / 2;
				middleY = (toNextY + toPointY) / 2;
			}
			// A span that points against the segment direction has no room to slide in, so the try
			// scores 4 and the element is not moved.
			if ((((toPointX - toNextX) * deltaX) < 0) || (((toPointY - toNextY) * deltaY) < 0))
			{
				return 4;
			}
			// The element is first moved to the middle of its allowed span. The reach values are
			// then made relative to that new position.
			element.shift(middleX, middleY);
			toNextX -= middleX;
			toNextY -= middleY;
			toPointX -= middleX;
			toPointY -= middleY;
			bool relaxed = false;
			bool pagingIgnored = false;
			// When the element overlaps lines or crosses a page, both directions are searched with
			// rising tolerance: normal, then ignoring page borders (only when paging is on), then
			// relaxed flags. If all fail, the score is 3 and the element stays centred.
			if (!linesManager.isCorrect(element) || crossesPageBorder(element))
			{
				double nextRatio = findFreeShift(element, toNextX, toNextY, relaxed, pagingIgnored);
				double pointRatio = findFreeShift(element, toPointX, toPointY, relaxed, pagingIgnored);
				if ((nextRatio > 1.0) && (pointRatio > 1.0))
				{
					if (optioner.pagingFlag)
					{
						pagingIgnored = true;
						nextRatio = findFreeShift(element, toNextX, toNextY, relaxed, pagingIgnored);
						pointRatio = findFreeShift(element, toPointX, toPointY, relaxed, pagingIgnored);
					}
					if ((nextRatio > 1.0) && (pointRatio > 1.0))
					{
						relaxed = true;
						nextRatio = findFreeShift(element, toNextX, toNextY, relaxed, pagingIgnored);
						pointRatio = findFreeShift(element, toPointX, toPointY, relaxed, pagingIgnored);
						if ((nextRatio > 1.0) && (pointRatio > 1.0))
						{
							return 3;
						}
					}
				}
				// Choice 1 moves toward the next point and 2 toward the segment's own point,
				// taking the one direction that succeeded or else the shorter one. For example,
				// 0.25 of (40,0) is 10 (squared 100) and 0.5 of (-40,0) is -20 (squared 400), so
				// choice 1 wins, and ties also go to 1.
				int choice = 0;
				if (nextRatio > 1.0)
				{
					choice = 2;
				}
				else if (pointRatio > 1.0)
				{
					choice = 1;
				}
				else
				{
					int nextShiftX = (int) java.lang.Math.round(toNextX * nextRatio);
					int nextShiftY = (int) java.lang.Math.round(toNextY * nextRatio);
					int pointShiftX = (int) java.lang.Math.round(toPointX * pointRatio);
					int pointShiftY = (int) java.lang.Math.round(toPointY * pointRatio);
					int nextDistance = nextShiftX * nextShiftX + nextShiftY * nextShiftY;
					int pointDistance = pointShiftX * pointShiftX + pointShiftY * pointShiftY;
					choice = nextDistance <= pointDistance ? 1 : 2;
				}
				if (choice == 1)
				{
					deltaX = (int) java.lang.Math.round(toNextX * nextRatio);
					deltaY = (int) java.lang.Math.round(toNextY * nextRatio);
				}
				else
				{
					deltaX = (int) java.lang.Math.round(toPointX * pointRatio);
					deltaY = (int) java.lang.Math.round(toPointY * pointRatio);
				}
				element.shift(deltaX, deltaY);
			}
			// Scores: 2 if relaxed flags were needed (even if paging was also ignored), 1 if only
			// page borders were ignored, and 0 otherwise.
			if (relaxed)
			{
				return 2;
			}
			if (pagingIgnored)
			{
				return 1;
			}
			return 0;
		}

		private double findFreeShift(Element element, int targetX, int targetY, bool relaxed, bool pagingIgnored)
		{
			// A zero target cannot be stepped along, so it reports failure with a ratio above 1.
			if ((targetX == 0) && (targetY == 0))
			{
				return 2.0;
			}
			// The linesManager flags are saved and restored before returning, so the relaxed
			// setting never outlasts this search.
			int savedFlags = linesManager.getFlags();
			if (relaxed)
			{
				linesManager.setFlags(savedFlags | 128 | 8);
			}
			double length = System.Math.Sqrt(targetX * targetX + targetY * targetY);
			// The step is nIconsShiftStep pixels along the target vector. For example, a target of
			// (30,40) (length 50) with step 5 advances the ratio by 0.1.
			double step = optioner.nIconsShiftStep / length;
			int shiftX = 0;
			int shiftY = 0;
			int lastX = 0;
			int lastY = 0;
			double ratio;
			for (ratio = step;ratio <= 1.0;ratio += step)
			{
				shiftX = (int) java.lang.Math.round(targetX * ratio);
				shiftY = (int) java.lang.Math.round(targetY * ratio);
				// Only the difference from the last rounded offset is applied, so the element ends
				// at the rounded offset for this ratio.
				element.shift(shiftX - lastX, shiftY - lastY);
				lastX = shiftX;
				lastY = shiftY;
				if (linesManager.isCorrect(element))
				{
					// With paging on, a spot that linesManager accepts is used only if it also
					// stays inside one page, unless page borders are being ignored.
					if (optioner.pagingFlag && !pagingIgnored)
					{
						if (!crossesPageBorder(element))
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
			}
			// The element is moved back to where it started. A returned ratio above 1 means no
			// free spot was found, and the caller applies the chosen shift itself.
			element.shift(-shiftX, -shiftY);
			linesManager.setFlags(savedFlags);
			return ratio;
		}

		private bool crossesPageBorder(Element element)
		{
			if (optioner.pagingFlag)
			{
				int left = element.getLeft();
				int right = element.getRight();
				// Page indices come from integer division. With pageWidth 500, left 490 and right
				// 510 give pages 0 and 1, so the element crosses.
				if ((left / optioner.pageWidth) != (right / optioner.pageWidth))
				{
					return true;
				}
				int top = element.getTop();
				int bottom = element.getBottom();
				if ((top / optioner.pageHeight) != (bottom / optioner.pageHeight))
				{
					return true;
				}
			}
			return false;
		}

		private void placeGroupedEndIcon(Element element)
		{
			Icon icon = (Icon) element;
			// The icon always goes on the last segment, and workPoint starts at that segment's
			// inner point.
			int segment = pointCount - 2;
			icon.setSegment(segment);
			Point lastPoint = currentEdge.getPointAt(segment + 1);
			Point point = currentEdge.getPointAt(segment);
			icon.setSinCosForLine(lastPoint, point);
			int deltaX = point.x - lastPoint.x;
			int deltaY = point.y - lastPoint.y;
			workPoint.set(point.x, point.y, null);
			EdgesGroup group = currentEdge.myGroup;
			int matches = 0;
			// Other edges in the group that end at the same point, with a last segment running the
			// same axis-aligned way, pull workPoint to the inner point nearest the shared end.
			// Each such edge counts as a match.
			if (group != null)
			{
				for (int index = 0; index < group.myEdges.Length; index++)
				{
					Edge other = (Edge) group.myEdges[index];
					Point otherLast = other.getPointAt(other.getPointCount() - 1);
					Point otherPrevious = other.getPointAt(other.getPointCount() - 2);
					if ((otherLast.x == lastPoint.x) && (otherLast.y == lastPoint.y))
					{
						int otherDeltaX = otherPrevious.x - otherLast.x;
						int otherDeltaY = otherPrevious.y - otherLast.y;
						if (deltaX == 0)
						{
							if (deltaY > 0)
							{
								if ((otherDeltaX == 0) && (otherDeltaY > 0))
								{
									// Min and Max keep the shortest shared final run. For example,
									// a last segment from y 50 down to y 200 and another edge's
									// inner y of 120 move workPoint to y 120.
									workPoint.y = System.Math.Min(workPoint.y, otherPrevious.y);
									matches++;
								}
							}
							else if ((otherDeltaX == 0) && (otherDeltaY < 0))
							{
								workPoint.y = System.Math.Max(workPoint.y, otherPrevious.y);
								matches++;
							}
						}
						else if (deltaY == 0)
						{
							if (deltaX > 0)
							{
								if ((otherDeltaY == 0) && (otherDeltaX > 0))
								{
									workPoint.x = System.Math.Min(workPoint.x, otherPrevious.x);
									matches++;
								}
							}
							else if ((otherDeltaY == 0) && (otherDeltaX < 0))
							{
								workPoint.x = System.Math.Max(workPoint.x, otherPrevious.x);
								matches++;
							}
						}
						else
						{
							// A diagonal last segment cannot be merged with other edges ending at
							// the same point, and it throws.
							throw new java.lang.RuntimeException("ICPL006");
						}
					}
				}
			}
			// A one-segment edge with at most one match has no shared run to use, so the icon is
			// placed as a middle element instead.
			if ((pointCount == 2) && (matches <= 1))
			{
				placeMiddleElement(icon);
				return ;
			}
			// The icon is anchored at the shared point: code 15 to its right, code 10 above or to
			// the left, and code 13 below or to the right.
			switch (currentVertPos)
			{
				case POS_CENTER :
					icon.setRightCenterAt(workPoint.x, workPoint.y);
					break;
				case POS_TOP_LEFT :
					if (icon.isDirected())
					{
						if (icon.getCos() >= icon.getSin())
						{
							icon.setCenterBottomAt(workPoint.x, workPoint.y);
						}
						else
						{
							icon.setCenterTopAt(workPoint.x, workPoint.y);
						}
					}
					else if (deltaY == 0)
					{
						icon.setCenterBottomAt(workPoint.x, workPoint.y);
					}
					else if (deltaX == 0)
					{
						icon.setRightCenterAt(workPoint.x, workPoint.y);
					}
					else
					{
						throw new java.lang.RuntimeException("ICPL007");
					}
					break;
				case POS_BOTTOM_RIGHT :
					if (icon.isDirected())
					{
						if (icon.getCos() >= icon.getSin())
						{
							icon.setCenterTopAt(workPoint.x, workPoint.y);
						}
						else
						{
							icon.setCenterBottomAt(workPoint.x, workPoint.y);
						}
					}
					else if (deltaY == 0)
					{
						icon.setCenterTopAt(workPoint.x, workPoint.y);
					}
					else if (deltaX == 0)
					{
						icon.setLeftCenterAt(workPoint.x, workPoint.y);
					}
					else
					{
						throw new java.lang.RuntimeException("ICPL008");
					}
					break;
				default :
					throw new java.lang.RuntimeException("ICPL009");
			}
		}

		private void placeDirectedIcon(Icon icon, int x, int y, int side, Icon previousIcon)
		{
			// The offsets project the icon's height (and the previous icon's height) onto the line
			// through sin or cos and add a GAP step along the line. For example, on the left side,
			// height 10, sin 0.5 and cos about 0.87 give dx about -15-4 = -19 and dy about +3.
			const int GAP = 5;
			int dx = 0;
			int dy = 0;
			switch (side)
			{
				case SIDE_LEFT :
					if (icon.getSin() != 0)
					{
						dx -= java.lang.Math.round((icon.getHeight() + GAP) / System.Math.Abs(icon.getSin()) / 2f);
					}
					if ((previousIcon != null) && (previousIcon.getSin() != 0))
					{
						dx -= java.lang.Math.round(previousIcon.getHeight() / System.Math.Abs(previousIcon.getSin()) / 2f);
					}
					dx -= java.lang.Math.round(GAP * icon.getCos());
					dy += java.lang.Math.round(GAP * icon.getSin());
					icon.setLeftCenterAt(x + dx, y + dy);
					break;
				case SIDE_RIGHT :
					if (icon.getSin() != 0)
					{
						dx += java.lang.Math.round((icon.getHeight() + GAP) / System.Math.Abs(icon.getSin()) / 2f);
					}
					if ((previousIcon != null) && (previousIcon.getSin() != 0))
					{
						dx += java.lang.Math.round(previousIcon.getHeight() / System.Math.Abs(previousIcon.getSin()) / 2f);
					}
					dx += java.lang.Math.round(GAP * icon.getCos());
					dy += java.lang.Math.round(GAP * icon.getSin());
					icon.setLeftCenterAt(x + dx, y + dy);
					break;
				case SIDE_TOP :
				case SIDE_BOTTOM :
					// For SIDE_TOP, the first setLeftCenterAt is followed by the SIDE_BOTTOM code,
					// which adds to the same dx and dy and sets the position again, so that last
					// call decides where the icon ends.
					if (side == SIDE_TOP)
					{
						if (icon.getCos() != 0)
						{
							dy -= java.lang.Math.round(icon.getHeight() / System.Math.Abs(icon.getCos()));
						}
						if ((previousIcon != null) && (previousIcon.getCos() != 0))
						{
							dy -= java.lang.Math.round((previousIcon.getHeight() + GAP) / System.Math.Abs(previousIcon.getCos()));
						}
						dx += java.lang.Math.round(GAP * icon.getCos());
						dy -= java.lang.Math.round(GAP * icon.getSin());
						icon.setLeftCenterAt(x + dx, y + dy);
					}
					if (icon.getCos() != 0)
					{
						dy += java.lang.Math.round(icon.getHeight() / System.Math.Abs(icon.getCos()) / 2f);
					}
					if ((previousIcon != null) && (previousIcon.getCos() != 0))
					{
						dy += java.lang.Math.round((previousIcon.getHeight() + GAP) / System.Math.Abs(previousIcon.getCos()) / 2f);
					}
					dx += java.lang.Math.round(GAP * icon.getCos());
					dy += java.lang.Math.round(GAP * icon.getSin());
					icon.setLeftCenterAt(x + dx, y + dy);
					break;
			}
		}

		// Fields

		private const int DIR_LEFT = 1;
		/// <summary>
		/// The direction codes are stored in placeEndIcon's direction, where -1 means that no side
		/// of the vertex matched.
		/// </summary>
		private const int DIR_RIGHT = 2;
		private const int DIR_UP = 3;
		private const int DIR_DOWN = 4;

		private const int SIDE_END = 0;
		/// <summary>
		/// The side codes are chosen in placeEndIcon from the vertical code and the direction.
		/// </summary>
		private const int SIDE_LEFT = 1;
		private const int SIDE_RIGHT = 2;
		private const int SIDE_TOP = 3;
		private const int SIDE_BOTTOM = 4;

		/// <summary>
		/// These values are compared with currentVertPos and match the codes used in the placeIcons
		/// pass order.
		/// </summary>
		private const int POS_TOP_LEFT = 10;
		private const int POS_BOTTOM_LEFT = 11;
		private const int POS_TOP_RIGHT = 12;
		private const int POS_BOTTOM_RIGHT = 13;
		private const int POS_CENTER = 15;

		/// <summary>
		/// Shared scratch point for midpoints and shared ends. Values that must last are copied out
		/// of it before it is reused.
		/// </summary>
		private Point workPoint = new Point(0, 0, null);
		private int pointCount;
		/// <summary>
		/// Rebuilt on every placeOnBestSegment call from the current edge's points.
		/// </summary>
		private int[] pathOffsets = null;
		private int pathLength;
		private int middleOffset;
		/// <summary>
		/// Reused for each grouped placement and emptied before it collects icons.
		/// </summary>
		private ElementGroup iconGroup = new ElementGroup();

		// Standard Overrides

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			// The runtime's clone hook runs before the shallow field copy is returned.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

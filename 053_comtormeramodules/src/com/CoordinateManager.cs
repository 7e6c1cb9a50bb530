/*
 * Maps tree-layout positions onto x and y through one shared CoordinateManager, whose configured
 * TreeAlgorithm decides orientation. With a vertical hierarchy the main axis is x and the
 * auxiliary axis is y; otherwise the two are swapped. configure must run before any method that
 * reads the algorithm, because the constructor leaves it null. The placement helpers set one
 * coordinate of a vertex and return the next free position, including the algorithm's minimum
 * spacing, and they centre parents over their middle children. The edge helpers split straight
 * edges by side, pick attach points on box sides next to points already used by bent edges, build
 * single orthogonal bends, and mirror a component along the auxiliary axis.
 */
using System;
namespace com
{
	namespace tormera
	{
		namespace modules
		{
			namespace impl
			{
				namespace nlayout
				{
					namespace alg
					{
						namespace tree
						{
							using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;
							using BoxInfo = com.tormera.modules.nlayout.geometry.BoxInfo;
							using LineSegment = com.tormera.modules.nlayout.geometry.LineSegment;
							using ListUtil = com.tormera.modules.nlayout.geometry.ListUtil;
							using Edge = com.tormera.modules.nlayout.graph.Edge;
							using GraphSubset = com.tormera.modules.nlayout.graph.GraphSubset;
							using Vertex = com.tormera.modules.nlayout.graph.Vertex;
							using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
							using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;

							public class CoordinateManager
							{
								/// <summary>
								/// Creates the instance on the first call and returns that same
								/// object afterwards, so all callers share one configured
								/// algorithm.
								/// </summary>
								public static CoordinateManager getManager()
								{
									if (instance == null)
										instance = new CoordinateManager();
									return instance;
								}

								private static CoordinateManager instance;

								private TreeAlgorithm algorithm;

								private CoordinateManager()
								{
									algorithm = null;
								}

								/// <summary>
								/// Later calls read orientation, vertex alignment and minimum
								/// distances from this algorithm, so reconfiguring changes the
								/// results for every user of the shared instance.
								/// </summary>
								public virtual void configure(TreeAlgorithm treeAlgorithm)
								{
									algorithm = treeAlgorithm;
								}

								/// <summary>
								/// The main coordinate is written to x when the hierarchy is
								/// vertical and to y otherwise; setAuxCoordinateToVertex writes the
								/// opposite axis.
								/// </summary>
								public virtual void setMainCoordinateToVertex(com.tormera.modules.nlayout.graph.Vertex vertex, int mainCoordinate)
								{
									if (algorithm.isHierarchyIsVertical())
									{
										vertex.getDescriptor().setX(mainCoordinate);
									}
									else
									{
										vertex.getDescriptor().setY(mainCoordinate);
									}
								}

								public virtual void setAuxCoordinateToVertex(com.tormera.modules.nlayout.graph.Vertex vertex, int auxCoordinate)
								{
									if (algorithm.isHierarchyIsVertical())
									{
										vertex.getDescriptor().setY(auxCoordinate);
									}
									else
									{
										vertex.getDescriptor().setX(auxCoordinate);
									}
								}

								public virtual int getMainCoordinateOfVertex(com.tormera.modules.nlayout.graph.Vertex vertex)
								{
									return algorithm.isHierarchyIsVertical() ? vertex.getDescriptor().getX() : vertex.getDescriptor().getY();
								}

								public virtual int getAuxCoordinateOfVertex(com.tormera.modules.nlayout.graph.Vertex vertex)
								{
									return algorithm.isHierarchyIsVertical() ? vertex.getDescriptor().getY() : vertex.getDescriptor().getX();
								}

								/// <summary>
								/// Sizes follow the same axis mapping, so the main size is the
								/// width in a vertical hierarchy and the height otherwise.
								/// </summary>
								public virtual int getMainSizeOfVertex(com.tormera.modules.nlayout.graph.Vertex vertex)
								{
									return algorithm.isHierarchyIsVertical() ? vertex.getDescriptor().getWidth() : vertex.getDescriptor().getHeight();
								}

								public virtual int getAuxSizeOfVertex(com.tormera.modules.nlayout.graph.Vertex vertex)
								{
									return algorithm.isHierarchyIsVertical() ? vertex.getDescriptor().getHeight() : vertex.getDescriptor().getWidth();
								}

								/// <summary>
								/// Points use the same mapping as vertices; setAuxCoordinateToPoint
								/// below changes the given Point object in place.
								/// </summary>
								public virtual int getMainCoordinateOfPoint(java.awt.Point point)
								{
									return algorithm.isHierarchyIsVertical() ? point.x : point.y;
								}


								public virtual int getAuxCoordinateOfPoint(java.awt.Point point)
								{
									return algorithm.isHierarchyIsVertical() ? point.y : point.x;
								}

								public virtual void setAuxCoordinateToPoint(java.awt.Point point, int coordinate)
								{
									if (algorithm.isHierarchyIsVertical())
									{
										point.y = coordinate;
									}
									else
									{
										point.x = coordinate;
									}
								}

								/// <summary>
								/// Returns 0 for an empty list or for vertex alignment 0. Otherwise
								/// it takes the largest auxiliary size among the children, halves
								/// it for alignment 1 and uses it whole for any other value; for
								/// example, sizes 30 and 50 give 25 with alignment 1 and 50 with
								/// alignment 2.
								/// </summary>
								public virtual int getAuxSizeAmendment(java.util.List children)
								{
									if (children.size() == 0)
										return 0;

									if (algorithm.getVertexAlign() == 0)
										return 0;

									int maxVertexAuxSize = 0;
									for (int i = 0;i < children.size();i++)
									{
										Vertex child = (Vertex) children.get(i);
										int childAuxSize = getAuxSizeOfVertex(child);
										if (childAuxSize > maxVertexAuxSize)
											maxVertexAuxSize = childAuxSize;

									}

									return (algorithm.getVertexAlign() == 1)?(maxVertexAuxSize>>1): maxVertexAuxSize;
								}

								/// <summary>
								/// Returns the next free main position after this vertex: 100 +
								/// size 40 + gap 10 gives 150. The gap is the horizontal minimum
								/// distance when vertical and the vertical one otherwise, so calls
								/// can be chained along a row of siblings.
								/// </summary>
								public virtual int setMainCoordinate(com.tormera.modules.nlayout.graph.Vertex vertex, int mainCoordinate)
								{
									setMainCoordinateToVertex(vertex, mainCoordinate);
									return (mainCoordinate + getMainSizeOfVertex(vertex) + (algorithm.isHierarchyIsVertical() ? algorithm.getMinHorDist() : algorithm.getMinVertDist()));
								}

								public virtual int setAuxiliaryCoordinate(com.tormera.modules.nlayout.graph.Vertex vertex, int topAuxCoodrinate)
								{
									int auxSize = getAuxSizeOfVertex(vertex);
									int auxPosition = 0; // diaplcement for align=top
									if (algorithm.getVertexAlign() == 1)
									{
										auxPosition = auxSize / 2;
									}
									else if (algorithm.getVertexAlign() == 2)
									{
										auxPosition = auxSize;
									}

									setAuxCoordinateToVertex(vertex, topAuxCoodrinate - auxPosition);

									return (getAuxCoordinateOfVertex(vertex) + auxSize + (algorithm.isHierarchyIsVertical() ? algorithm.getMinVertDist() : algorithm.getMinHorDist()));
								}

								/// <summary>
								/// Centres the parent over the middle child for an odd count, or
								/// over the two middle children for an even count. The list must
								/// hold at least one child, because index 0 is always read.
								/// </summary>
								public virtual int calculateParentMainCoordinate(com.tormera.modules.nlayout.graph.Vertex parent, java.util.List children, int mainCoordinate)
								{
									int minCoord = Int32.MaxValue;
									int maxCoord = Int32.MinValue;
									int children_sz = children.size();

									// Example with four children: indices 2 and 1. If child 1 sits
									// at 100 and child 2 at 150, each 40 wide, the span is 100 to
									// 190.
									int[] childrenIndex = new int[children_sz % 2 != 0?1:2];

									childrenIndex[0] = children_sz >> 1;
									if (children_sz % 2 == 0)
										childrenIndex[1] = childrenIndex[0] - 1;

									for (int i = 0; i < childrenIndex.Length; i++)
									{
										Vertex child = (Vertex) children.get(childrenIndex[i]);
										int childMainCoordinate = getMainCoordinateOfVertex(child);
										int childMainSize = getMainSizeOfVertex(child);

										minCoord = Math.Min(minCoord, childMainCoordinate);
										maxCoord = Math.Max(maxCoord, childMainCoordinate + childMainSize);
									}

									int parentSize = getMainSizeOfVertex(parent);
									// With the span above and a parent size of 30, the
									// compensation is 60 and the parent lands at 130. A parent
									// wider than the span gets a negative value and extends before
									// minCoord; integer division truncates toward zero.
									int middleCompensation = (maxCoord - minCoord - parentSize);

									setMainCoordinate(parent, minCoord + middleCompensation / 2);

									// The return value from setMainCoordinate is not used; the
									// result is the larger of the caller's running position and
									// the parent's far edge.
									return Math.Max(mainCoordinate, getMainCoordinateOfVertex(parent) + parentSize);
								}

								/// <summary>
								/// Splits edges without bends into left and right lists, each kept
								/// sorted by the other end's main coordinate. Loops and edges that
								/// already have a body are skipped. The split compares that
								/// coordinate against the root's main coordinate.
								/// </summary>
								public virtual void sortEdgeAccordingToMainCoordinate(java.util.List incEdges, Vertex root, java.util.List left, java.util.List right)
								{
									if (incEdges.size() == 0)
										return;

									GraphElementId rootID = root.getId();
									int rootMainCoord = getMainCoordinateOfVertex(root);

									for (int i = 0; i < incEdges.size(); ++i)
									{
										Edge edge = (Edge) incEdges.get(i);
										if (edge.isLoop() || !edge.getBody().isEmpty())
											continue;
										int anotherMainCoord = getMainCoordinateOfVertex((Vertex) edge.getAnotherEndPoint(rootID));
										// An edge whose other end has exactly the root's main
										// coordinate goes to the right list.
										if (anotherMainCoord < rootMainCoord)
										{
											addSortMain(edge, anotherMainCoord, left, rootID);
										}
										else
										{
											addSortMain(edge, anotherMainCoord, right, rootID);
										}
									}

								}

								/// <summary>
								/// Insertion sort: the edge goes before the first entry whose other
								/// end is at or beyond edgeCoord. The list stays ascending, and
								/// among equal coordinates the newest edge comes first.
								/// </summary>
								private void addSortMain(com.tormera.modules.nlayout.graph.Edge edge, int edgeCoord, java.util.List subsetContainer, GraphElementId rootId)
								{
									int j = 0;

									for (; j < subsetContainer.size(); j++)
									{
										Edge nextEdge = (Edge) subsetContainer.get(j);
										if (edgeCoord <= getMainCoordinateOfVertex((Vertex) nextEdge.getAnotherEndPoint(rootId)))
											break;
									}

									if (j == subsetContainer.size())
										subsetContainer.add(edge);
									else
										subsetContainer.add(j, edge);
								}

								/// <summary>
								/// The side code passed to BoxInfo depends on orientation and on
								/// edgeIsLeft. The bounds and segment are borrowed from the pool
								/// and handed back before returning.
								/// </summary>
								public virtual java.awt.Point getRootAttach(bool edgeIsLeft, Vertex root, java.util.List allIncEdges)
								{
									sbyte sideConstCoord;

									if (algorithm.isHierarchyIsVertical())
									{
										sideConstCoord = edgeIsLeft ? (sbyte) 18 : (sbyte) 14;
									}
									else
									{
										sideConstCoord = edgeIsLeft ? (sbyte) 12 : (sbyte) 16;
									}

									ObjectManager objMan = LayoutAccess.getUtilManager().getObjectManager();

									java.awt.Rectangle bounds = root.getBoundsTo((java.awt.Rectangle) objMan.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
									LineSegment validRange = BoxInfo.getSideLineTo(bounds, sideConstCoord, (LineSegment)objMan.getObject(java.lang.Class.FromType(typeof(LineSegment))));
									int sideCoord = BoxInfo.getSideConstantCoordinateValue(bounds, sideConstCoord);

									for (int i = 0; i < allIncEdges.size(); ++i)
									{
										Edge nextEdge = (Edge) allIncEdges.get(i);

										// Only bent, non-loop edges are considered; their root-end
										// point is checked against the chosen side.
										if (nextEdge.isLoop() || nextEdge.getBody().isEmpty())
											continue;

										java.awt.Point anotherEndPoint = getPointBy(nextEdge, root.getId());

										if (anotherEndPoint == null)
											continue;

										if (getMainCoordinateOfPoint(anotherEndPoint) != sideCoord)
											continue;

										int anotherAuxCoordinate = getAuxCoordinateOfPoint(anotherEndPoint);
										if (!validRange.segmentContainsPoint(anotherAuxCoordinate))
											continue;

										// Each existing attach point on this side and inside the
										// range lowers the range's max to that point, so the new
										// attach lands before all of them.
										validRange.setMax(Math.Min(anotherAuxCoordinate, validRange.getMax()));
									}

									// The attach is placed 4 units before the range max, or half
									// the length when the length is 8 or less, so it stays inside
									// a short side.
									int distanceToLine = (int) (validRange.getLength() > 8f ? 4f : (validRange.getLength() / 2f));
									// The pool resets a segment handed back to it, so its max is read first.
									float rangeMax = validRange.getMax();

									objMan.addObject(bounds);
									objMan.addObject(validRange);

									// sideCoord is the main coordinate and the computed value is
									// the auxiliary one, so the x/y order flips with orientation.
									return (!algorithm.isHierarchyIsVertical())?new java.awt.Point(((int)(rangeMax - distanceToLine)), sideCoord):new java.awt.Point(sideCoord, ((int)(rangeMax - distanceToLine)));
								}

								/// <summary>
								/// Returns the out point of the first core segment when the edge
								/// starts at id, otherwise the in point of the last core segment;
								/// it returns null when that segment is missing.
								/// </summary>
								private java.awt.Point getPointBy(Edge edge, GraphElementId id)
								{
									if (edge.startsWith(id))
									{
										com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine foundSegment = edge.getBody().getFirstCoreSegment();
										return (foundSegment != null)?foundSegment.getOutPoint():null;
									}
									{
										com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine foundSegment = edge.getBody().getLastCoreSegment();
										return (foundSegment != null)?foundSegment.getInPoint():null;
									}
								}

								public virtual java.awt.Point getAnotherEndAttach(bool edgeIsLeft, Vertex anotherEnd)
								{
									// Unlike getRootAttach, the side depends only on orientation.
									// Here sideCoord is matched against the auxiliary coordinate,
									// and the range runs along the main axis.
									sbyte sideConstCoord = algorithm.isHierarchyIsVertical() ? (sbyte) 12 : (sbyte) 18;
									GraphElementId anotherEndGeId = anotherEnd.getId();
									java.util.List anotherEndIncEdges = anotherEnd.getParentGraph().getIncidentEdges(anotherEndGeId);

									ObjectManager objMan = LayoutAccess.getUtilManager().getObjectManager();

									java.awt.Rectangle bounds = anotherEnd.getBoundsTo((java.awt.Rectangle)objMan.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
									int sideCoord = BoxInfo.getSideConstantCoordinateValue(bounds, sideConstCoord);
									LineSegment sideBounds = BoxInfo.getSideLineTo(bounds, sideConstCoord, (LineSegment) objMan.getObject(java.lang.Class.FromType(typeof(LineSegment))));

									for (int i = 0; i < anotherEndIncEdges.size(); ++i)
									{
										Edge nextEdge = (Edge) anotherEndIncEdges.get(i);

										if (nextEdge.isLoop() || nextEdge.getBody().isEmpty())
											continue;

										java.awt.Point anotherEndPoint = getPointBy(nextEdge, anotherEndGeId);

										if (anotherEndPoint == null)
											continue;

										if (getAuxCoordinateOfPoint(anotherEndPoint) != sideCoord)
											continue;

										int nextMainCoord = getMainCoordinateOfPoint(anotherEndPoint);
										if (!sideBounds.segmentContainsPoint(nextMainCoord))
											continue;

										// Left edges pull the range max down to existing attach
										// points, and right edges push the range min up to them.
										if (edgeIsLeft)
										{
											sideBounds.setMax(Math.Min(sideBounds.getMax(), nextMainCoord));
										}
										else
										{
											sideBounds.setMin(Math.Max(sideBounds.getMin(), nextMainCoord));
										}
									}

									int distanceToLine = (int) (sideBounds.getLength() > 8f ? 4f : (sideBounds.getLength() / 2f));
									// The offset is signed: with a max of 60 and an offset of 4, a
									// left edge gets main coordinate 64 and a right edge 56. The
									// max is read before the segment goes back to the pool, as in
									// getRootAttach.
									distanceToLine *= edgeIsLeft?1:- 1;
									float rangeMax = sideBounds.getMax();

									objMan.addObject(bounds);
									objMan.addObject(sideBounds);

									return (!algorithm.isHierarchyIsVertical())?new java.awt.Point(sideCoord, ((int)(rangeMax + distanceToLine))):new java.awt.Point(((int)(rangeMax + distanceToLine)), sideCoord);
								}

								/// <summary>
								/// Builds one corner between the two attaches. For a vertical
								/// hierarchy where the other end lies further down in y, the corner
								/// keeps the root's y and takes the other end's x; otherwise it
								/// keeps the root's x and takes the other end's y. The horizontal
								/// case mirrors this on x.
								/// </summary>
								public virtual java.awt.Point getBend(java.awt.Point rootAttach, java.awt.Point anotherEndAttach)
								{
									if (algorithm.isHierarchyIsVertical())
									{
										if (anotherEndAttach.y > rootAttach.y)
										{
											return new java.awt.Point(anotherEndAttach.x, rootAttach.y);
										}

										return new java.awt.Point(rootAttach.x, anotherEndAttach.y);
									}

									if (anotherEndAttach.x > rootAttach.x)
									{
										return new java.awt.Point(rootAttach.x, anotherEndAttach.y);
									}
									return new java.awt.Point(anotherEndAttach.x, rootAttach.y);
								}

								/// <summary>
								/// The edge needs a core segment at the child end, because the
								/// result reads its point directly.
								/// </summary>
								public virtual java.awt.Point getBendForTreeEdge(Edge edge, java.awt.Point obstacleLocation, Vertex child)
								{
									java.awt.Point anotherEndPoint = getPointBy(edge, child.getId());

									// Changes the caller's obstacleLocation in place, pulling its
									// auxiliary coordinate back to the child's auxiliary
									// coordinate when the child starts earlier.
									setAuxCoordinateToPoint(obstacleLocation, Math.Min(getAuxCoordinateOfPoint(obstacleLocation), getAuxCoordinateOfVertex(child)));

									return algorithm.isHierarchyIsVertical()?new java.awt.Point(anotherEndPoint.x, obstacleLocation.y):new java.awt.Point(obstacleLocation.x, anotherEndPoint.y);
								}

								/// <summary>
								/// Moves every listed bend to the smallest auxiliary coordinate
								/// found among them. bendUpToDate takes that value too, but its own
								/// coordinate is not part of the minimum.
								/// </summary>
								public virtual void updateBend(java.awt.Point bendUpToDate, java.util.List bendsToUpdate)
								{
									int minAuxCoordinate = int.MaxValue;

									for (int i = 0; i < bendsToUpdate.size(); i++)
									{
										minAuxCoordinate = Math.Min(minAuxCoordinate, getAuxCoordinateOfPoint((java.awt.Point) bendsToUpdate.get(i)));
									}

									// bendUpToDate is set inside the loop, so an empty list leaves
									// it unchanged.
									for (int i = 0; i < bendsToUpdate.size(); i++)
									{
										setAuxCoordinateToPoint((java.awt.Point) bendsToUpdate.get(i), minAuxCoordinate);
										setAuxCoordinateToPoint(bendUpToDate, minAuxCoordinate);
									}
								}

								/// <summary>
								/// Parts 1 and 2 of the subset are iterated as vertices and edges,
								/// matching how Hierarchy fills a GraphSubset.
								/// </summary>
								public virtual void reverseComponent(GraphSubset connectedComponent)
								{
									ObjectManager objMan = LayoutAccess.getUtilManager().getObjectManager();
									java.awt.Rectangle componentBounds = LayoutAccess.getUtilManager().getGraphUtil().calculateCumulativeBounds(connectedComponent.get(3), (java.awt.Rectangle) objMan.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
									// maxBound is the component's start doubled plus its extent,
									// so subtracting a coordinate mirrors it around the
									// component's centre. For example, x 10 and width 100 give
									// 120.
									int maxBound = !algorithm.isHierarchyIsVertical()?componentBounds.width + (componentBounds.x << 1):componentBounds.height + (componentBounds.y << 1);
									objMan.addObject(componentBounds);

									java.util.Iterator it = connectedComponent.get(1);
									while (it.hasNext())
									{
										Vertex v = (Vertex) it.next();
										// A box is mirrored by its far edge: with maxBound 120, a
										// vertex at 10 with size 20 moves to 90, so its far edge
										// lands on 110, the component's far bound.
										setAuxCoordinateToVertex(v, maxBound - getAuxCoordinateOfVertex(v) - getAuxSizeOfVertex(v));
									}

									java.util.Iterator edges = connectedComponent.get(2);
									while (edges.hasNext())
									{
										Edge edge = (Edge) edges.next();
										java.util.Iterator coreIt = edge.getBody().coreSegments(true);
										while (coreIt.hasNext())
										{
											com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) coreIt.next();
											if (segment == null)
												continue;
											java.awt.Point pointToUpdate = segment.getOutPoint();
											if (pointToUpdate != null)
											{
												// Points have no size, so they mirror directly: 10
												// becomes 110 with maxBound 120.
												setAuxCoordinateToPoint(pointToUpdate, maxBound - getAuxCoordinateOfPoint(pointToUpdate));
											}

											pointToUpdate = segment.getInPoint();
											if (pointToUpdate != null)
											{
												setAuxCoordinateToPoint(pointToUpdate, maxBound - getAuxCoordinateOfPoint(pointToUpdate));
											}
										}
									}

								}
							}
						}
					}
				}
			}
		}
	}
}

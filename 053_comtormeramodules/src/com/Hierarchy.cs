/*
 * Builds a spanning forest over a graph, one tree per connected component, and answers queries
 * about it. The constructor takes component vertex-id lists from the topology manager, picks a
 * root for each non-empty component and walks it depth-first. During the walk, childrenMap records
 * which vertex each newly reached vertex hangs under. roots plus these children lists form the
 * trees that moveComponent and calculcateComponentBound walk. Collections are borrowed from the
 * ObjectManager pool, and clear hands the map, its lists, the roots and the component list back.
 * getConnectedConponents separately builds, once, a GraphSubset per component holding its vertices
 * and incident edges.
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
							using ArrayList = java.util.ArrayList;
							using HashMap = java.util.HashMap;
							using ListUtil = com.tormera.modules.nlayout.geometry.ListUtil;
							using Edge = com.tormera.modules.nlayout.graph.Edge;
							using Graph = com.tormera.modules.nlayout.graph.Graph;
							using GraphElementFactory = com.tormera.modules.nlayout.graph.GraphElementFactory;
							using GraphSubset = com.tormera.modules.nlayout.graph.GraphSubset;
							using Vertex = com.tormera.modules.nlayout.graph.Vertex;
							using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
							using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;

							public class Hierarchy
							{
								/// <summary>
								/// Only vertices that received a child have an entry; getChildren
								/// turns a missing entry into an empty list.
								/// </summary>
								private HashMap childrenMap; // <GraphElementId, ArrayList<Vertex>>(children of vertex)
								private java.util.List roots;
								/// <summary>
								/// Filled in the constructor and reused by getConnectedConponents,
								/// so it must not be released in between.
								/// </summary>
								private java.util.List componentsVertexIds;
								private java.util.List connectedComponents;

								public Hierarchy(Graph graph)
								{
									childrenMap = (HashMap)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(HashMap)));
									roots = (ArrayList)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(ArrayList)));
									componentsVertexIds = null;
									connectedComponents = (ArrayList)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(ArrayList)));
									ObjectManager objMan = LayoutAccess.getUtilManager().getObjectManager();
									HashMap connectedComponentsPassedMap = (HashMap)objMan.getObject(java.lang.Class.FromType(typeof(HashMap)));
									HashMap passedMap = (HashMap) objMan.getObject(java.lang.Class.FromType(typeof(HashMap)));
									com.tormera.modules.nlayout.graph.TopologyManager topManager = LayoutAccess.getUtilManager().getTopolotyManager();

									componentsVertexIds = topManager.getConnectedComponentsVertexContents(graph);

									for (int i = 0; i < componentsVertexIds.size(); i++)
									{
										// The two visit maps are shared across components and
										// cleared per component, then returned to the pool after
										// the loop.
										connectedComponentsPassedMap.clear();
										passedMap.clear();
										java.util.List conponentVerticesId = (java.util.List)componentsVertexIds.get(i);
										if (conponentVerticesId == null || conponentVerticesId.size() == 0)
											continue;
										// Components with a null or empty id list get no root, so
										// roots can be shorter than componentsVertexIds.
										Vertex root = findRoot(graph, conponentVerticesId);
										roots.add(root);
										configureHierarchy(graph, root, connectedComponentsPassedMap, passedMap);

									}
									objMan.addObject(connectedComponentsPassedMap);
									objMan.addObject(passedMap);
								}

								/// <summary>
								/// Picks the vertex with the smallest count from
								/// getIncomingEdgesCount. The comparison is strict, so on a tie the
								/// earliest id in the list wins.
								/// </summary>
								private Vertex findRoot(Graph graph, java.util.List vertices)
								{
									Vertex ret = null;
									int minIncomingEdgesCount = Int32.MaxValue;
									for (int i = 0; i < vertices.size(); i++)
									{
										GraphElementId vertexId = (GraphElementId) vertices.get(i);
										Vertex v = graph.getVertex(vertexId);
										int vIncomingCount = getIncomingEdgesCount(graph, vertexId);
										if (vIncomingCount < minIncomingEdgesCount)
										{
											ret = v;
											minIncomingEdgesCount = vIncomingCount;
										}
									}
									return ret;
								}

								/// <summary>
								/// Counts this vertex's outgoing edges whose boolean constraint 1
								/// is set; other outgoing edges and incoming edges are not counted.
								/// </summary>
								private int getIncomingEdgesCount(Graph graph, GraphElementId vId)
								{
									java.util.List edges = graph.getOutgoingEdges(vId);
									int ret = 0;
									for (int i = 0; i < edges.size(); i++)
									{
										Edge edge = (Edge) edges.get(i);
										if (edge.getDescriptor().getConstraints().getBoolConstraint(1))
											++ret;
									}
									return ret;
								}

								/// <summary>
								/// passedVertices marks vertices already walked, and
								/// waitingVertices marks vertices already given a parent. A vertex
								/// therefore joins at most one children list: the list of the first
								/// vertex that reaches it, whether through an incoming or an
								/// outgoing edge. The root is walked first and so is never added as
								/// a child.
								/// </summary>
								private void configureHierarchy(Graph graph, Vertex vertex, HashMap passedVertices, HashMap waitingVertices)
								{
									GraphElementId vertexId = vertex.getId();
									if (passedVertices.containsKey((Object) vertexId))
										return ;
									passedVertices.put((Object) vertexId, (Object) null);
									java.util.List incomingEdges = graph.getIncomingEdges(vertexId);
									ArrayList rootsChildren = null;

									if (incomingEdges.size() > 0)
									{
										// The list is created when any incoming edge exists, even
										// if all of those edges are loops or lead to visited
										// vertices, so an empty entry can appear.
										rootsChildren = getHierarchyContainer(vertexId);
									}

									// Other ends of incoming edges are claimed and walked before
									// outgoing edges are scanned, so they end up deeper in this
									// branch.
									for (int i = 0; i < incomingEdges.size(); i++)
									{
										Edge incomingEdge = (Edge) incomingEdges.get(i);
										if (incomingEdge.isLoop())
											continue;
										Vertex candidateChild = (Vertex) incomingEdge.getAnotherEndPoint(vertex.getId());
										GraphElementId candChId = candidateChild.getId();
										if (passedVertices.containsKey((Object) candChId))
											continue;
										if (!waitingVertices.containsKey((Object) candChId))
										{
											waitingVertices.put((Object) candChId, (Object) null);
											rootsChildren.add(candidateChild);
										}
									}
									if (rootsChildren != null)
									{
										for (int i = 0; i < rootsChildren.size(); i++)
										{
											configureHierarchy(graph, (Vertex) rootsChildren.get(i), passedVertices, waitingVertices);
										}
									}

									java.util.List passedChildrenEdges = graph.getOutgoingEdges(vertexId);
									ArrayList moreChildren = (ArrayList)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(ArrayList)));
									for (int i = 0; i < passedChildrenEdges.size(); i++)
									{
										Edge nextEdge = (Edge) passedChildrenEdges.get(i);
										if (nextEdge.isLoop())
											continue;
										Vertex candidateChild = (Vertex) nextEdge.getAnotherEndPoint(vertex.getId());
										GraphElementId candChId = candidateChild.getId();
										if (passedVertices.containsKey((Object) candChId))
											continue;
										// Created here only when no incoming edge already created
										// the list.
										if (rootsChildren == null)
											rootsChildren = getHierarchyContainer(vertexId);

										if (!waitingVertices.containsKey((Object)candChId))
										{
											waitingVertices.put((Object) candChId, (Object) null);
											rootsChildren.add((Object) candidateChild);
										}
										// Every unvisited neighbour is queued, including ones
										// already claimed by another parent; walking a visited
										// vertex returns at once.
										moreChildren.add((Object) candidateChild); // configure it later to save invokations depth
									}

									for (int i = 0; i < moreChildren.size(); i++)
									{
										configureHierarchy(graph, (Vertex) moreChildren.get(i), passedVertices, waitingVertices);
									}
									LayoutAccess.getUtilManager().getObjectManager().addObject(moreChildren);
								}

								/// <summary>
								/// Creates and registers a pooled list on first use for a vertex,
								/// so repeated calls return the same list.
								/// </summary>
								private ArrayList getHierarchyContainer(GraphElementId rootsId)
								{
									ArrayList ret = (ArrayList) childrenMap.get((Object) rootsId);
									if (ret == null)
									{
										ret = (ArrayList)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(ArrayList)));

										childrenMap.put((Object) rootsId, ret);
									}
									return ret;
								}

								/// <summary>
								/// The GraphSubsets inside connectedComponents and the
								/// componentsVertexIds lists are not handed back here.
								/// </summary>
								public virtual void clear()
								{
									LayoutAccess.getUtilManager().getObjectManager().addAllObjects(childrenMap.values().iterator());
									LayoutAccess.getUtilManager().getObjectManager().addObject(childrenMap);
									LayoutAccess.getUtilManager().getObjectManager().addObject(roots);
									LayoutAccess.getUtilManager().getObjectManager().addObject(connectedComponents);
								}

								/// <summary>
								/// Returns the internal list itself, in component order.
								/// </summary>
								public virtual java.util.List getRoots()
								{
									return roots;
								}


								public virtual java.util.List getChildren(GraphElementId rootId)
								{
									java.util.List children = (java.util.List) childrenMap.get((Object) rootId);
									return (children != null)?children:java.util.Collections.EMPTY_LIST;
								}

								/// <summary>
								/// storage.width holds a marker value until the first vertex's
								/// bounds are copied in; later bounds are merged with
								/// Rectangle.add. storage is overwritten and returned.
								/// </summary>
								public virtual java.awt.Rectangle calculcateComponentBound(Vertex root, java.awt.Rectangle storage)
								{
									ObjectManager objMan = LayoutAccess.getUtilManager().getObjectManager();
									int noBoundsFlag = ( - 112);
									storage.width = ( - 112);

									java.util.List allVertices = (java.util.List)objMan.getObject(java.lang.Class.FromType(typeof(ArrayList)));
									allVertices.add((Object) root);
									// The loop re-reads the list size on each pass, so children
									// appended during the loop are visited too; this collects the
									// whole subtree breadth-first.
									for (int i = 0; i < allVertices.size(); i++)
									{
										Vertex v = (Vertex) allVertices.get(i);
										ListUtil.addAll(allVertices, getChildren(v.getId()));
									}

									java.awt.Rectangle appendable = (java.awt.Rectangle)objMan.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
									for (int i = 0; i < allVertices.size(); i++)
									{
										Vertex v = (Vertex) allVertices.get(i);
										v.getBoundsTo(appendable);
										if (storage.width == noBoundsFlag)
											storage.setBounds(appendable.x, appendable.y, appendable.width, appendable.height);
										else
											storage.add(appendable);
									}

									objMan.addObject(allVertices);
									objMan.addObject(appendable);
									// The root is always included, so null comes back only if the
									// resulting width equals the marker.
									return storage.width != noBoundsFlag?storage:null;
								}

								/// <summary>
								/// Shifts the vertex and, recursively through childrenMap, all of
								/// its descendants. Since each vertex has at most one parent, each
								/// is moved once.
								/// </summary>
								public virtual void moveComponent(Vertex root, int moveX, int moveY)
								{
									root.getDescriptor().setX(root.getDescriptor().getX() + moveX);
									root.getDescriptor().setY(root.getDescriptor().getY() + moveY);
									java.util.List children = getChildren(root.getId());
									for (int i = 0; i < children.size(); i++)
									{
										moveComponent((Vertex) children.get(i), moveX, moveY);
									}
								}

								/// <summary>
								/// Built on the first call and cached afterwards; an empty result
								/// is rebuilt on every call.
								/// </summary>
								public virtual java.util.List getConnectedConponents(Graph graph)
								{
									com.tormera.modules.nlayout.graph.GraphElementFactory factory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory(); // may be graph specific

									if (connectedComponents.size() == 0)
									{
										for (int i = 0; i < componentsVertexIds.size(); i++)
										{
											java.util.List conponentVerticesId = (java.util.List) componentsVertexIds.get(i);
											if (conponentVerticesId == null || conponentVerticesId.size() == 0)
												continue;
											HashMap passedMap = (HashMap)LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(HashMap)));
											GraphSubset newConComp = factory.createGraphSubset();
											addConponent(graph, graph.getVertex((GraphElementId) conponentVerticesId.get(0)), passedMap, newConComp);
											connectedComponents.add((Object) newConComp);
											LayoutAccess.getUtilManager().getObjectManager().addObject(passedMap);
										}
									}
									return connectedComponents;
								}

								/// <summary>
								/// Depth-first over all incident edges. The visit map here is keyed
								/// by the Vertex object rather than its id. Vertices go to part 1
								/// and incident edges to part 2, and loops are added as edges but
								/// not followed.
								/// </summary>
								private void addConponent(Graph graph, Vertex vertex, HashMap passedVertices, GraphSubset component)
								{
									if (passedVertices.containsKey((Object) vertex))
										return ;
									passedVertices.put((Object) vertex, (Object) null);
									component.addTo(vertex, 1);
									GraphElementId vertexId = vertex.getId();

									java.util.List vertexEdges = graph.getIncidentEdges(vertexId);
									component.addAllTo(vertexEdges.iterator(), 2);

									for (int i = 0; i < vertexEdges.size(); i++)
									{
										Edge edge = (Edge) vertexEdges.get(i);

										if (edge.isLoop())
											continue;

										Vertex child = (Vertex) edge.getAnotherEndPoint(vertexId);

										addConponent(graph, child, passedVertices, component);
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

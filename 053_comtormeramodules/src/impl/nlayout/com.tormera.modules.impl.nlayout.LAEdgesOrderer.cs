/*
 * Re-lays out a set of edges of a graph and collects them in a subset that getResult returns.
 * doAction gathers the edges in one of three ways: every edge of the graph, the edges incident to
 * each listed id, or the elements the graph util picks for the ids. processEdges first takes edge
 * templates, then resets bodies with BodyResetProcessor and updates the ordered edges with
 * EdgeUpdateProcessor. Finally it completes the edges from the templates. Both processors are
 * static, created lazily and shared, so each init, process and getResult sequence runs on the same
 * instance.
 */
using System;
using java.lang;
using System.Collections;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.graph.edge;
using com.tormera.modules.impl.nlayout.util;

namespace com.tormera.modules.impl.nlayout
{
	
	public class LAEdgesOrderer : LayoutActionCenter.Action
	{
		private static GraphElementProcessor ResetProcessor
		{
			get
			{
				if (resetProcessor == null)
					resetProcessor = new LAEdgesOrderer.BodyResetProcessor();
				return resetProcessor;
			}
			
		}
		private static GraphElementProcessor UpdateProcessor
		{
			get
			{
				if (updateProcessor == null)
					updateProcessor = new LAEdgesOrderer.EdgeUpdateProcessor();
				return updateProcessor;
			}
			
		}
		
		private static GraphElementProcessor resetProcessor;
		
		private static GraphElementProcessor updateProcessor;
		
		private java.util.List elementIds;
		
		private bool byIncidence;
		
		private Graph graph;
		
		private GraphSubset subset;
		
		public override void  init(System.Object[] initObjects)
		{
			elementIds = (java.util.List) initObjects[System.Int32.Parse((0).ToString())];
			byIncidence = ((java.lang.Boolean) initObjects[System.Int32.Parse((1).ToString())]).booleanValue();
			graph = (Graph) initObjects[System.Int32.Parse((2).ToString())];
			// The subset is an optional fourth element, and a missing or null subset is replaced
			// by a new one.
			subset = initObjects.Length >= System.Int32.Parse((4).ToString())?(GraphSubset) initObjects[System.Int32.Parse((3).ToString())]:null;
			if (subset == null)
			{
				subset = new GraphSubsetImpl();
			}
		}
		
		public override void  doAction()
		{
			LAEdgesOrderer block = this;
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.List edges;
			edges = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			if (elementIds == null)
			{
				CollectionUtil.appendToList(edges, graph.edges());
			}
			else
			{
				if (byIncidence)
				{
					for (int i = 0; i < elementIds.size(); i++)
					{
						GraphElementId id;
						id = (GraphElementId) elementIds.get(i);
						if (id == null)
						{
							continue;
						}
						java.util.List inc;
						inc = graph.getIncidentEdges(id);
						// Removing before adding keeps an edge that touches several ids in the
						// list once.
						ListUtil.removeAll(edges, inc);
						ListUtil.addAll(edges, inc);
					}
				}
				else
				{
					CollectionUtil.appendToList(edges, LayoutAccess.getUtilManager().getGraphUtil().elements(graph, elementIds.iterator(), (sbyte) 2));
				}
			}
			block.processEdges(edges);
			// The pooled list goes back to the object manager only after both processors have used
			// it.
			objectManager.addObject(edges);
		}
		
		public override System.Object getResult()
		{
			// Reading the result also drops graph and ids, while the subset stays referenced.
			graph = null;
			elementIds = null;
			byIncidence = false;
			return subset;
		}
		
		private void  processEdges(java.util.List startSChain)
		{
			// Templates are taken before the bodies are reset, and completeEdges uses them at the
			// end.
			java.util.HashMap edgeTemplates = EdgesUtil.getEdgeTemplatesAndSeparateSceleton(startSChain.iterator());
			GraphElementProcessor edgePrc = LAEdgesOrderer.ResetProcessor;
			edgePrc.init(new System.Object[]{startSChain});
			GraphElementProcessor.User.process(edgePrc);
			GraphElementProcessor newPrc = LAEdgesOrderer.UpdateProcessor;
			newPrc.init(new System.Object[]{startSChain, graph, subset});
			GraphElementProcessor.User.process(newPrc);
			// Calling getResult returns the update processor's pooled id list and nulls it.
			newPrc.getResult();
			EdgesUtil.completeEdges(graph, edgeTemplates);
		}
		
		public class BodyResetProcessor : GraphElementProcessor
		{
			private java.util.List startSChain;
#region GraphElementProcessor Members
			
			public virtual void  init(System.Object[] initObjects)
			{
				startSChain = (java.util.List) initObjects[System.Int32.Parse((0).ToString())];
			}
			
			public virtual bool checkCondition(GraphElement graphElement)
			{
				if (graphElement == null)
				{
					return false;
				}
				return true;
			}
			
			public virtual System.Object getResult()
			{
				return null;
			}
			
			public virtual void  doAction(GraphElement graphElement)
			{
				SimpleEdgeBody eb = ((Edge) graphElement).getBody();
				// Bodies with exactly one core segment are kept, and all others are reset.
				if (eb.getCoreSegmentsAmount() != System.Int32.Parse((1).ToString()))
				{
					((Edge) graphElement).getBody().reset(null);
				}
			}
			
			
			public virtual java.util.Iterator elements()
			{
				return startSChain.iterator();
			}
			public BodyResetProcessor()
			{
				startSChain = null;
			}
			
#endregion
		}
		
		public class EdgeUpdateProcessor : GraphElementProcessor
		{
			private java.util.List startSChain;
			private GraphSubset subset;
			private Graph graph;
			private java.util.List chainIds;
#region GraphElementProcessor Members
			
			public virtual void  init(System.Object[] initObjects)
			{
				startSChain = (java.util.List) initObjects[System.Int32.Parse((0).ToString())];
				graph = (Graph) initObjects[System.Int32.Parse((1).ToString())];
				subset = (GraphSubset) initObjects[System.Int32.Parse((2).ToString())];
				// The list is ordered in place before the ids are copied, so chainIds and
				// elements() both follow the new order. An empty list leaves chainIds null.
				LayoutAccess.getUtilManager().getGraphUtil().orderEdges(startSChain, false);
				if (!CollectionUtil.listIsEmpty(startSChain))
				{
					chainIds = (java.util.List) LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
					CollectionUtil.appendToList(chainIds, LayoutAccess.getUtilManager().getGraphUtil().elementsIds(startSChain.iterator()));
				}
			}
			
			public virtual bool checkCondition(GraphElement graphElement)
			{
				if (graphElement == null)
				{
					return false;
				}
				return true;
			}
			
			public virtual void  doAction(GraphElement graphElement)
			{
				Edge e = (Edge) graphElement;
				e.validate();
				((ConstraintSet) e.getDescriptor().getConstraints()).setConstraint(128, false);
				subset.addTo(e, (sbyte)System.Int32.Parse((2).ToString()));
				CascadeUpdater.update(e, chainIds, subset);
			}
			
			public virtual java.util.Iterator elements()
			{
				// With no list set, the processor sees no elements.
				return startSChain != null?startSChain.iterator():CollectionUtil.EMPTY_ITERATOR;
			}
			
			public virtual System.Object getResult()
			{
				if (chainIds != null)
				{
					LayoutAccess.getUtilManager().getObjectManager().addObject(chainIds);
					chainIds = null;
				}
				return null;
			}
			public EdgeUpdateProcessor()
			{
			}
			
#endregion
		}
	}
}

/*
 * Routes an edge given only as info objects by rebuilding it in a scratch graph that the router
 * creates on first use and keeps for later calls. prepareTargetEdge chooses the set-up from the
 * end infos. If either end is an edge, it prepares an edge attached to a host edge. If exactly one
 * end is given, it prepares a loop; otherwise it prepares a vertex-to-vertex edge. Without a
 * BodyPredictionRequest the prepared edge just has its ends updated and its info returned. With a
 * request, the scratch graph and edge are handed to the edge body predictor. clear runs in finally
 * and calls deleteStar for the host, vertex and loop edges.
 */
using System;
using java.lang;
using java.awt;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.graph.edge;

namespace com.tormera.modules.impl.nlayout
{
	public class LAEdgeRouter : LayoutActionCenter.Action
	{
		
		private Graph graph;
		
		private Vertex startVertex;
		
		private Vertex otherVertex;
		
		private Vertex endVertex;
		
		private Edge hostEdge;
		
		private Edge vertexEdge;
		
		private Edge loopEdge;
		
		private Edge edgeToEdge;
		
		private bool edgeToEdgeStartIsEdge;
		
		private Edge.Info myEdgeInfo;
		
		private GraphElement.Info myStartInfo;
		
		private GraphElement.Info myEndInfo;
		
		private BodyPredictionRequest request;
		
		private System.Object myResult;
		
		private System.Object[] predictorArgs;
		
		private java.lang.StringBuffer logBuffer;
		
		public override void  init(System.Object[] initObjects)
		{
			myResult = null;
			// Expected layout: edge info, start info, end info and an optional request at indices
			// 0 to 3.
			myEdgeInfo = (Edge.Info) initObjects[System.Int32.Parse((0).ToString())];
			myStartInfo = (GraphElement.Info) initObjects[System.Int32.Parse((1).ToString())];
			myEndInfo = (GraphElement.Info) initObjects[System.Int32.Parse((2).ToString())];
			request = (BodyPredictionRequest) initObjects[System.Int32.Parse((3).ToString())];
		}
		
		public override void  doAction()
		{
			LAEdgeRouter block = this;
			logBuffer = LoggingCenter.createBuffer(LoggingCenter.getUtilLogger(), System.Int32.Parse((0).ToString()));
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), " edge router ", logBuffer);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), logBuffer);
			LoggingCenter.appendToBuffer("[in] --> myEdgeInfo = ", myEdgeInfo, logBuffer);
			LoggingCenter.appendToBuffer("[in] --> myStartInfo = ", myStartInfo, logBuffer);
			LoggingCenter.appendToBuffer("[in] --> myEndInfo = ", myEndInfo, logBuffer);
			try
			{
				Edge ce = block.prepareTargetEdge();
				if (ce == null)
				{
					
					return ;
				}
				// Without a request, the result is the edge info after its ends are updated
				// against the scratch vertices.
				if (request == null)
				{
					ce.updateEnds();
					LoggingCenter.appendToBuffer("--> updated edge = ", ce, logBuffer);
					myResult = ce.getInfo();
				}
				else
				{
					// The request is pointed at the scratch edge's id so the predictor finds that
					// edge in the graph passed at index 1.
					request.setEdgeId(ce.getId());
					predictorArgs[System.Int32.Parse((0).ToString())] = request;
					predictorArgs[System.Int32.Parse((1).ToString())] = graph;
					LayoutActionCenter.Action predictor = LayoutActionCenter.getEdgeBodyPredictor();
					predictor.init(predictorArgs);
					predictor.doAction();
					myResult = predictor.getResult();
				}
				LoggingCenter.appendToBuffer("[out] <-- myResult = ", myResult, logBuffer);
			}
			finally
			{
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), logBuffer);
				LoggingCenter.getUtilLogger().log(System.Int32.Parse((0).ToString()), LoggingCenter.clearBuffer(logBuffer));
				block.clear();
			}
			
			return ;
		}
		
		private Edge prepareTargetEdge()
		{
			LAEdgeRouter block = this;
			LoggingCenter.appendToBuffer("\npreparation", LoggingCenter.getPoints(), logBuffer);
			// An edge info and at least one end info are needed, and otherwise there is no result.
			if (myEdgeInfo == null || (myStartInfo == null && myEndInfo == null))
			{
				LoggingCenter.appendToBuffer("-> in-data is not valid. Exit", logBuffer);
				return null;
			}
			// The scratch graph and its three vertices and two edges are built once per router and
			// reused on later calls.
			if (graph == null)
			{
				block.initGraph();
			}
			LoggingCenter.appendToBuffer(".. inited graph = ", graph, logBuffer);
			bool startIsEdge = myStartInfo is Edge.Info;
			bool endIsEdge = myEndInfo is Edge.Info;
			LoggingCenter.appendToBuffer(".. startIsEdge = " + (startIsEdge ? "true" : "false"), logBuffer);
			LoggingCenter.appendToBuffer(".. endIsEdge = " + (endIsEdge ? "true" : "false"), logBuffer);
			Edge targetEdge = null;
			if (startIsEdge || endIsEdge)
			{
				// When the start is an edge, it acts as the host edge; otherwise the end does.
				targetEdge = (!block.prepareEdgeToEdge(startIsEdge))?null:edgeToEdge;
			}
			else
			{
				// Exactly one null end means a loop, as in start given and end null, where 1 ^ 0 =
				// 1. Two vertex ends take the vertex-to-vertex path, and both null was already
				// rejected above.
				if ((((myStartInfo == null)?1:0) ^ ((myEndInfo == null)?1:0)) != 0)
				{
					LAEdgeRouter encl = this;
					targetEdge = (!encl.prepareLoop((Vertex.Info)((myStartInfo != null)?myStartInfo:myEndInfo)))?null:loopEdge;
				}
				else
				{
					block.prepareVertexToVertex();
					targetEdge = vertexEdge;
				}
			}
			LoggingCenter.appendToBuffer(".. --> refilled Graph = ", graph, logBuffer);
			LoggingCenter.appendToBuffer(".. - > targetEdge = ", targetEdge, logBuffer);
			LoggingCenter.appendToBuffer(LoggingCenter.getPoints(), logBuffer);
			return targetEdge;
		}
		
		public override System.Object getResult()
		{
			
			return myResult;
		}
		
		private void  initGraph()
		{
			GraphElementFactory eltFact = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			IdGenerator idGen = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();
			graph = eltFact.createGraph(idGen.getWhiteId());
			graph.setIdGenerator(idGen);
			startVertex = eltFact.createVertex(idGen.getWhiteId());
			otherVertex = eltFact.createVertex(idGen.getWhiteId());
			endVertex = eltFact.createVertex(idGen.getWhiteId());
			graph.addVertex(startVertex);
			graph.addVertex(otherVertex);
			graph.addVertex(endVertex);
			vertexEdge = eltFact.createEdge(idGen.getWhiteId(), startVertex, endVertex);
			loopEdge = eltFact.createEdge(idGen.getWhiteId(), startVertex, startVertex);
		}
		
		private bool prepareEdgeToEdge(bool startIsEdge)
		{
			Edge.Info edgeInfo = (Edge.Info) (!startIsEdge?myEndInfo:myStartInfo);
			GraphElementFactory eltFact = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			IdGenerator idGen = graph.getIdGenerator();
			// The host edge runs between startVertex and endVertex and is created once, then
			// overwritten from the info on each call.
			if (hostEdge == null)
			{
				hostEdge = eltFact.createEdge(idGen.getWhiteId(), startVertex, endVertex);
			}
			edgeInfo.writeToEdge(hostEdge);
			Point asp = EdgesUtil.getAttachPointTo(hostEdge, startVertex);
			Point aep = EdgesUtil.getAttachPointTo(hostEdge, endVertex);
			// Without both attach points, the host is not added and the router returns no result.
			if (asp == null || aep == null)
			{
				return false;
			}
			// Each vertex is moved by the offset from its position to the attach point and shrunk
			// to 0x0. For example, a vertex at (90,40) with an attach point at (100,40) moves by
			// (10,0), so the host spans exactly those points.
			startVertex.applyParallelTranslation(asp.x - startVertex.getDescriptor().getX(), asp.y - startVertex.getDescriptor().getY());
			startVertex.resize(System.Int32.Parse((0).ToString()), System.Int32.Parse((0).ToString()));
			endVertex.applyParallelTranslation(aep.x - endVertex.getDescriptor().getX(), aep.y - endVertex.getDescriptor().getY());
			endVertex.resize(System.Int32.Parse((0).ToString()), System.Int32.Parse((0).ToString()));
			graph.addEdge(hostEdge);
			// The non-edge end is read into otherVertex, which is the far end of the edge that
			// attaches to the host.
			otherVertex.getDescriptor().readFrom((Vertex.Info) (startIsEdge?myEndInfo:myStartInfo));
			if (edgeToEdge == null || edgeToEdgeStartIsEdge != startIsEdge)
			{
				// Created on first use and again whenever the host moves to the other side, so its
				// ends follow the startIsEdge of the current call.
				edgeToEdge = eltFact.createEdge(idGen.getWhiteId(), startIsEdge?(GraphElement)hostEdge:(GraphElement)otherVertex, startIsEdge?(GraphElement)otherVertex:(GraphElement)hostEdge);
				edgeToEdgeStartIsEdge = startIsEdge;
			}
			myEdgeInfo.writeToEdge(edgeToEdge);
			graph.addEdge(edgeToEdge);
			return true;
		}
		
		private bool prepareLoop(Vertex.Info vertexInfo)
		{
			GraphElementId elementId = vertexInfo.getId();
			// The loop is used only when the edge both starts and ends at the given vertex's id.
			if (!myEdgeInfo.getStartElementId().Equals(elementId) || !myEdgeInfo.getEndElementId().Equals(elementId))
			{
				return false;
			}
			startVertex.getDescriptor().readFrom(vertexInfo);
			myEdgeInfo.writeToEdge(loopEdge);
			graph.addEdge(loopEdge);
			return true;
		}
		
		private void  prepareVertexToVertex()
		{
			startVertex.getDescriptor().readFrom((Vertex.Info) myStartInfo);
			endVertex.getDescriptor().readFrom((Vertex.Info) myEndInfo);
			myEdgeInfo.writeToEdge(vertexEdge);
			graph.addEdge(vertexEdge);
		}
		
		private void  clear()
		{
			logBuffer = (java.lang.StringBuffer) null;
			myEdgeInfo = (Edge.Info) null;
			myStartInfo = (GraphElement.Info) null;
			myEndInfo = (GraphElement.Info) null;
			request = (BodyPredictionRequest) null;
			if (graph != null)
			{
				if (hostEdge != null)
				{
					// The host body is reset before deleteStar is called for it, and the vertex
					// and loop edges are deleted the same way, so the vertices stay for the next
					// call.
					hostEdge.getBody().reset(null);
					graph.deleteStar(hostEdge.getId(), null);
				}
				graph.deleteStar(vertexEdge.getId(), null);
				graph.deleteStar(loopEdge.getId(), null);
			}
			predictorArgs[System.Int32.Parse((0).ToString())] = null;
			predictorArgs[System.Int32.Parse((1).ToString())] = null;
		}
		
		public LAEdgeRouter()
		{
			// The two slots match the predictor's init layout, with the request at 0 and the graph
			// at 1.
			predictorArgs = new System.Object[System.Int32.Parse((2).ToString())];
		}
	}
}

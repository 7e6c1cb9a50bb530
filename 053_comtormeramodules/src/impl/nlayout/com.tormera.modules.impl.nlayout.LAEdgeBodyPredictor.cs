/*
 * Predicts the body an edge would get from a requested change by working on a temporary copy.
 * doAction first runs checkRequest, which looks up the edge and reads point and number from the
 * request according to its change type. It then adds a copy of the edge to the same graph and
 * applies bend, movePoint, shift or shiftSegment to that copy. The copy's info becomes the result
 * only if it changed, and the copy is then deleted. init must run before each doAction, and clear
 * in the finally block empties every working field except result, which getResult returns.
 */
using System;
using java.lang;
using java.util;
using java.awt;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.graph.edge;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.@event;

namespace com.tormera.modules.impl.nlayout
{
	
	public class LAEdgeBodyPredictor : LayoutActionCenter.Action
	{
		
		private BodyPredictionRequest request;
		
		private System.Object result;
		
		private Graph graph;
		
		private java.lang.StringBuffer logBuffer;
		
		private Point point;
		
		private int number;
		
		private Edge edge;
		
		public override void  init(System.Object[] initObjects)
		{
			result = null;
			// initObjects must hold the request at index 0 and the graph at index 1; result is
			// reset first so a rejected request leaves getResult returning null.
			request = (BodyPredictionRequest) initObjects[System.Int32.Parse((0).ToString())];
			graph = (Graph) initObjects[System.Int32.Parse((1).ToString())];
		}
		
		public override void  doAction()
		{
			LAEdgeBodyPredictor block = this;
			logBuffer = LoggingCenter.createBuffer(LoggingCenter.getBodyPredictionUtilLogger(), System.Int32.Parse((0).ToString()));
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "LAEdgeBodyPredictor", logBuffer);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), logBuffer);
			LoggingCenter.appendToBuffer("--> [in] request: ", request, logBuffer);
			try
			{
				// A rejected request returns here with result null, and the finally block still
				// writes the log and clears the fields.
				if (!block.checkRequest())
				{
					
					return ;
				}
				LoggingCenter.appendToBuffer("[data] edge = ", edge, logBuffer);
				LoggingCenter.appendToBuffer("[data] point = ", point, logBuffer);
				LoggingCenter.appendToBuffer("[data] no = " + number, logBuffer);
				// The copy gets a new id from the graph's own generator so it can be added next to
				// the original.
				Edge copy = (Edge) ((EdgeImpl) edge).getStrictCopty();
				copy.getDescriptor().setId(graph.getIdGenerator().getWhiteId());
				graph.addEdge(copy);
				LoggingCenter.appendToBuffer("\n[proc] copy edge = ", copy, logBuffer);
				// outSegment is the first core segment and inSegment the last, so for a one-segment
				// body they are the same object; the saved points are put back after the copy
				// is deleted.
				EdgeSegmentLine outSegment = edge.getBody().getFirstCoreSegment();
				Point oldOutPoint = outSegment.getOutPoint();
				outSegment.setOutPoint(null);
				EdgeSegmentLine inSegment = edge.getBody().getLastCoreSegment();
				Point oldInPoint = inSegment.getInPoint();
				inSegment.setInPoint(null);
				bool changed = false;
				// Only 0, 1, 2 and 4 can reach this switch, because checkRequest returns false for
				// every other change type.
				switch (System.Int32.Parse((request.getChangeType()).ToString()))
				{
					
					case 1:  changed = block.bend(copy); 
						break;
					
					case 0:  changed = block.movePoint(copy); 
						break;
					
					// A shift always counts as a change because checkRequest has already rejected
					// a zero shift.
					case 2:  block.shift(copy); changed = true; 
						break;
					
					case 4:  changed = block.shiftSegment(copy); 
						break;
					
				}
				((GraphImpl) graph).fireContentChanged();
				if (changed)
				{
					result = copy.getInfo();
				}
				LoggingCenter.appendToBuffer("[proc] copy edge changed = ", copy, logBuffer);
				// The copy is removed before the original's points are restored, so the graph
				// holds only the original edge again.
				graph.deleteStar(copy.getId(), null);
				LoggingCenter.appendToBuffer("<-- [out] response: ", result, logBuffer);
				outSegment.setOutPoint(oldOutPoint);
				inSegment.setInPoint(oldInPoint);
			}
			finally
			{
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), logBuffer);
				LoggingCenter.getBodyPredictionUtilLogger().log(System.Int32.Parse((0).ToString()), LoggingCenter.clearBuffer(logBuffer));
				block.clear();
			}
			
			return ;
		}
		
		/// <summary>
		/// Returns false when the request or graph is null, the edge is missing, the edge has no
		/// core segment, or the parameters don't fit the change type. On success it leaves point,
		/// number and edge set for doAction.
		/// </summary>
		private bool checkRequest()
		{
			if (request == null || graph == null)
			{
				
				return false;
			}
			edge = graph.getEdge(request.getEdgeId());
			if (edge == null || edge.getBody().getCoreSegmentsAmount() < System.Int32.Parse((1).ToString()))
			{
				
				return false;
			}
			switch (System.Int32.Parse((request.getChangeType()).ToString()))
			{
				
				// Bend and move need a point and a segment or bend point index of 0 or more.
				case 1:  point = request.getBendActionPoint(); number = request.getSegmentToBeBentNo(); return (point != null && number > - 1)?true:false;
					
				case 0:  point = request.getNewBendPointPosition(); number = request.getBendPointToBeShiftedNo(); return (point != null && number > - 1)?true:false;
					
				// A whole-body shift ignores number and is rejected when the shift is (0,0); for
				// example, (3,0) passes.
				case 2:  point = request.getShift(); number = - 1; return (point != null && (point.x != System.Int32.Parse((0).ToString()) || point.y != System.Int32.Parse((0).ToString())))?true:false;
					
				// Moving a segment needs both a non-zero shift and an index of 0 or more.
				case 4:  point = request.getShift(); number = request.getSegmentToBeShiftedNo(); return (point != null && ((point.x != System.Int32.Parse((0).ToString()) || point.y != System.Int32.Parse((0).ToString())) && number > - 1))?true:false;
					
			}
			return false;
		}
		
		private bool bend(Edge edgeCopy)
		{
			// labels are repositioned only when the representation util reports a change.
			bool hasBeenChanged = EdgesUtil.getEdgeRepresentationUtil(edgeCopy).bend(edgeCopy, point, number);
			if (hasBeenChanged)
			{
				edgeCopy.positionLabels();
			}
			return hasBeenChanged;
		}
		
		private bool movePoint(Edge edgeCopy)
		{
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			// A pooled list is filled by clarifyEdgeTo, and the returned list is given back to
			// restoreEdge after the move. Only after that is it returned to the object manager.
			java.util.List oldBendPoints = EdgesUtil.clarifyEdgeTo(edgeCopy, (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList))));
			bool hasBeenChanged = EdgesUtil.getEdgeRepresentationUtil(edgeCopy).movePoint(edgeCopy, point, number);
			EdgesUtil.restoreEdge(edgeCopy, oldBendPoints);
			if (hasBeenChanged)
			{
				edgeCopy.positionLabels();
			}
			objectManager.addObject(oldBendPoints);
			return hasBeenChanged;
		}
		
		private void  shift(Edge edgeCopy)
		{
			SimpleEdgeBody eb = edgeCopy.getBody();
			// The whole body is translated by the shift vector, and then both ends are updated.
			eb.applyParallelTranslation(point.x, point.y);
			eb.updateEnds();
		}
		
		/// <summary>
		/// Moves one core segment by the shift vector and drags the touching ends of its neighbours
		/// with it, so the chain stays joined. For example, with 3 segments and number 1, segment
		/// 0's in point and segment 2's out point move too. Returns false when number is past the
		/// last segment.
		/// </summary>
		private bool shiftSegment(Edge edgeCopy)
		{
			SimpleEdgeBody eb = edgeCopy.getBody();
			ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
			java.util.List coreSegments = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			CollectionUtil.appendToList(coreSegments, eb.coreSegments(true));
			java.util.List oldBendPoints = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			EdgesUtil.clarifyEdgeTo(edgeCopy, oldBendPoints);
			try
			{
				int count = coreSegments.size();
				// For example, count 3 and number 3 gives false here, and the pooled lists are
				// still handed back in the finally block.
				if (number >= count)
				{
					return false;
				}
				EdgeSegmentLine ss = (EdgeSegmentLine) coreSegments.get(number);
				ss.applyParallelTranslation(point);
				// ps is null for the first segment and ns for the last, and these cases go to the
				// free-end branches below.
				EdgeSegmentLine ps = number <= System.Int32.Parse((0).ToString())?null:(EdgeSegmentLine) coreSegments.get(number - System.Int32.Parse((1).ToString()));
				EdgeSegmentLine ns = number >= count - System.Int32.Parse((1).ToString())?null:(EdgeSegmentLine) coreSegments.get(number + System.Int32.Parse((1).ToString()));
				EdgeSegmentLine fixs = null;
				EdgeSegmentLine lcs = null;
				if (ps != null)
				{
					Point pip = ps.getInPoint();
					pip.x += point.x;
					pip.y += point.y;
				}
				else
				{
					// If a moved first segment has a start that is not attached, a zero-length
					// segment at its already moved out point is put in front of the body.
					if (!eb.startSegmentIsAttached(null))
					{
						Point p = ss.getOutPoint();
						fixs = new EdgeSegmentLineImpl(new Point(p), new Point(p));
						eb.addSegment(System.Int32.Parse((0).ToString()), fixs);
					}
				}
				if (ns != null)
				{
					Point nop = ns.getOutPoint();
					nop.x += point.x;
					nop.y += point.y;
				}
				else
				{
					// Likewise, a moved last segment with an unattached end gets a zero-length
					// segment appended at its moved in point.
					if (!eb.endSegmentIsAttached(null))
					{
						Point p = ss.getInPoint();
						lcs = new EdgeSegmentLineImpl(new Point(p), new Point(p));
						eb.addSegment(lcs);
					}
				}
				// The update step depends on which new segments were added: both ends, only the
				// start, only the end, or reduceBody when none was added.
				if (fixs != null && lcs != null)
				{
					eb.updateEnds();
				}
				else if (fixs != null)
				{
					eb.updateStart();
				}
				else if (lcs != null)
				{
					eb.updateEnd();
				}
				else
				{
					eb.reduceBody();
				}
				EdgesUtil.restoreEdge(edgeCopy, oldBendPoints);
				eb.positionAdornments();
				edgeCopy.positionLabels();
				return true;
			}
			finally
			{
				// Both pooled lists go back to the object manager on every path, including the
				// early false return.
				objectManager.addObject(oldBendPoints);
				objectManager.addObject(coreSegments);
			}
		}
		
		public override System.Object getResult()
		{
			
			return result;
		}
		
		/// <summary>
		/// number is set to -1 so a stale index can't pass the checks before checkRequest fills it
		/// again.
		/// </summary>
		private void  clear()
		{
			request = null;
			graph = null;
			logBuffer = null;
			point = null;
			number = - 1;
			edge = null;
		}
	}
}

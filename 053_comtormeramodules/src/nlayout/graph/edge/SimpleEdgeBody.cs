/*
 * Declares an edge's body as an ordered run of EdgeSegments with a core part whose first and last
 * members are EdgeSegmentLine objects. Segments can be walked forward or backward, added, removed
 * by index or by object, replaced wholesale through reset, or merged in from another body through
 * replenish. The body also keeps start and end attach points, moves and reports bounds as a whole,
 * and offers update, validate and reduce steps that return bool.
 */
using System;
using System.Drawing;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface SimpleEdgeBody
	{
		
		/// <summary>
		/// Pass FORWARD (true) or BACKWARD (false) as the direction argument of segments and
		/// coreSegments.
		/// </summary>
		public const bool FORWARD = true;
		
		public const bool BACKWARD = false;
		
        java.util.Iterator segments(bool direction);

        java.util.Iterator coreSegments(bool direction);

		bool isEmpty();
		
		bool isValid();
		
		int getCoreSegmentsAmount();
		
		int getSegmentsAmount();
		
        void reset(java.util.List newBodyStructure);

		/// <summary>
		/// Insertion comes in two forms, at an index or without one; replenish below offers the
		/// same two forms for a whole body.
		/// </summary>
		void  addSegment(int index, com.tormera.modules.nlayout.graph.edge.EdgeSegment segment);
		
		void  addSegment(com.tormera.modules.nlayout.graph.edge.EdgeSegment segment);

		void  replenish(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody addition);
		
		void  replenish(int index, com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody addition);
		
		com.tormera.modules.nlayout.graph.edge.EdgeSegment getSegmentWithNo(int segmentNo);
		
		void  removeSegments(LineSegment removeNos, System.SByte segmentType);
		
		void  removeSegment(int index);
		
		void  removeSegment(com.tormera.modules.nlayout.graph.edge.EdgeSegment segment);
		
		void  separateSceleton();
		
        /// <summary>
        /// getTemplateTo and completeBody both work on a java.util.List, so a template taken from
        /// one body has the type that completeBody on another body accepts.
        /// </summary>
        java.util.List getTemplateTo(java.util.List templateStorage);
		
        void completeBody(java.util.List template);
		
		void  positionAdornments();
		
		bool intersectsWithRectangle(java.awt.Rectangle rect);
		
		java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage);

		void  applyParallelTranslation(int shiftX, int shiftY);
		
		java.awt.Point getStartAttach();
		
		java.awt.Point getEndAttach();
		
		void  setStartAttach(java.awt.Point attachPoint);
		
		void  setEndAttach(java.awt.Point attachPoint);
		
		com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine getFirstCoreSegment();
		
		com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine getLastCoreSegment();
		
		bool startSegmentIsAttached(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody someBody);
		
		bool endSegmentIsAttached(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody someBody);
		
        java.util.List getStructureCopy();
		
		void  calculateDefaultBody();

        bool updateEnds();

		bool updateStart();

        bool updateEnd();

        bool validate();

        bool reduceBody();
	}
}

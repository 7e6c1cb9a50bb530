/*
 * Describes one requested change to an edge's body, identified by edge id: four setters each
 * record a different kind of change, and getChangeType reports which kind with one of the codes
 * below.
 */
using System.Drawing;

namespace com.tormera.modules.nlayout.@event
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BodyPredictionRequest
	{
		/// <summary>
		/// The change codes are 0, 1, 2 and 4, all distinct, so getChangeType's result can be
		/// switched on directly.
		/// </summary>
		public const sbyte ATOMIC_SHIFT = 0;

		public const sbyte ATOMIC_BEND = 1;

		public const sbyte COMPLETE_TRANSLATION = 2;

		public const sbyte PARTIAL_TRANSLATION = 4;

		/// <summary>
		/// A negative sentinel for the element-number getters, which return int indices.
		/// </summary>
		public const int INVALID_ELEMENT_NO = - 1;

		com.tormera.modules.nlayout.identification.GraphElementId getEdgeId();

		void   setEdgeId(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		sbyte  getChangeType();

		void   setAcomicShiftChange(java.awt.Point newBendPointPosition, int bendPointNo);

		void   setAcomicBendChange(java.awt.Point bendActionPoint, int segmentToBeBentNo);

		void   setParallelTranslationChange(java.awt.Point shift);

		void   setSegmentParallelTranslationChange(java.awt.Point shift, int segmentToBeShiftedNo);

		java.awt.Point getNewBendPointPosition();

		int  getBendPointToBeShiftedNo();

		java.awt.Point getBendActionPoint();

		int  getSegmentToBeBentNo();

		java.awt.Point getShift();

		int  getSegmentToBeShiftedNo();
	}
}

/*
 * Extends EdgeSegmentBox for a box placed by its centre and turned by a rotation, exposed as a
 * cosine and sine pair. It can be attached to a line segment given by start and end points, and it
 * offers rotatePoint for a single Point.
 */
using System;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/EdgeSegmentBox;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface EdgeSegmentRotatedBox:com.tormera.modules.nlayout.graph.edge.EdgeSegmentBox
	{
		
		/// <summary>
		/// Values for setAffixment and getAffixment, which take and return an sbyte.
		/// </summary>
		public const System.SByte START_AFFIXMENT = (System.SByte) 1;
		
		public const System.SByte END_AFFIXMENT = (System.SByte) 2;
		
		void  setCenter(java.awt.Point center);
		
		void  setCenter(int centerX, int centerY);
		
		void  setCenterX(int centerX);
		
		void  setCenterY(int centerY);
		
		int getCenterX();
		
		int getCenterY();
		
		double getCosRA();
		
		double getSinRA();
		
		void  setRotation(com.tormera.modules.nlayout.geometry.Rotation rotation);
		
		void  setDefaultRotation(double angle);
		
		double getDefaultRotation();
		
		void  setAffixment(System.SByte affixment);
		
		System.SByte getAffixment();
		
		void  attachToLineSegment(java.awt.Point start, java.awt.Point end);
		
		void  rotatePoint(java.awt.Point p);
	}
}

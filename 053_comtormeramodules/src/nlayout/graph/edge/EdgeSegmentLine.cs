/*
 * Extends EdgeSegment for straight segments running from an in point to an out point, each
 * settable by coordinates or by Point, and able to report whether the line is vertical or
 * horizontal.
 */
using System.Drawing;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/EdgeSegment;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface EdgeSegmentLine:com.tormera.modules.nlayout.graph.edge.EdgeSegment
	{
		java.awt.Point getInPoint();
		
		java.awt.Point getOutPoint();
		
		void  setOutPoint(int x, int y);

		void  setOutPoint(java.awt.Point @out);
		
		void  setInPoint(int x, int y);
		
		void  setInPoint(java.awt.Point @in);
		
		bool isVertical();
		
		bool isHorizontal();
	}
}

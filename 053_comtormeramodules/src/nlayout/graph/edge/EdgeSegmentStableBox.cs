/*
 * Extends EdgeSegmentBox for an unrotated box positioned by x and y, adding setters and
 * getIncidentSide, which returns an sbyte side for a given Rectangle.
 */
using System;
using System.Drawing;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/EdgeSegmentBox;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface EdgeSegmentStableBox:com.tormera.modules.nlayout.graph.edge.EdgeSegmentBox
	{
		void  setX(int x);
		
		void  setY(int y);
		
		void  setPosition(int x, int y);
		
		void  setPosition(java.awt.Point position);
		
		int getX();
		
		int getY();
		
		System.SByte getIncidentSide(java.awt.Rectangle box);
	}
}

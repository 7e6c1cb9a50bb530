/*
 * Declares per-side attach rules for a box. Each side, named by an sbyte number, can be marked
 * available or not and given attach intervals as LineSegments, and can be turned into plane or
 * line segments for a given Rectangle; getCopy returns another BoxAttachPermission.
 */
using System;
using System.Drawing;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface BoxAttachPermission
	{
		bool setSideAvailability(System.SByte sideNo, bool available);
		
		bool isSideWhollyAvailable(System.SByte sideNo);
		
		bool isBoxWhollyAvailable();
		
		bool isSideWhollyDepricated(System.SByte sideNo);
		
		bool addAttachIntervalToSide(System.SByte sideNo, com.tormera.modules.nlayout.geometry.LineSegment newSegment);
		
		java.util.List getAttachIntervals(System.SByte sideNo);
		
		java.util.List getSidePlaneSegments(java.awt.Rectangle rect, System.SByte sideNo);
		
		java.util.List getSideLineSegments(java.awt.Rectangle rect, System.SByte sideNo);

		java.util.List getSidesAvailableToAttach();
		
		com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getCopy();
	}
}

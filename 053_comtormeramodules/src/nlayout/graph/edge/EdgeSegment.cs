/*
 * Declares one piece of an edge's path, tagged by a type code, that can report its bounds and
 * validity, copy itself, give a template, shift by a vector and test overlap with a rectangle.
 */
using System;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface EdgeSegment
	{
		/// <summary>
		/// The four codes 5, 3, 17 and 42 are distinct, so the value from getType separates the
		/// kinds.
		/// </summary>
		public const System.SByte LINE = (System.SByte) 5;
		
		public const System.SByte STABLE_BOX = (System.SByte) 3;
		
		public const System.SByte ROTATED_BOX = (System.SByte) 17;
		
		public const System.SByte ARC = (System.SByte) 42;
		
		System.SByte getType();
		
		bool isValid();
		
		java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage);
		
		com.tormera.modules.nlayout.graph.edge.EdgeSegment getCopy();
		
		bool scan(com.tormera.modules.nlayout.graph.edge.EdgeSegment segment);
		
		com.tormera.modules.nlayout.graph.edge.EdgeSegment getTemplate();
		
		void  applyParallelTranslation(java.awt.Point moveVector);
		
		bool intersectsWithRectangle(java.awt.Rectangle rect);
	}
}

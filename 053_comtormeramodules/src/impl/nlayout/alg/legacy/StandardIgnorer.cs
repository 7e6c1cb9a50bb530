/*
 * Implements ConflictIgnorer by deciding, from the layout objects behind two geometric elements,
 * whether a conflict between them should be disregarded. Conflicts between parts of the same edge
 * are ignored. So are conflicts between an edge and its own end vertices, and an icon's contacts
 * with its own segment or its anchoring vertex. Every other pairing reports a real conflict.
 */
using ConflictIgnorer = com.tormera.modules.impl.nlayout.alg.legacy.geometry.ConflictIgnorer;
using Element = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element;
using Geometer = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer;
using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;
using Line = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{

public sealed class StandardIgnorer
	: ConflictIgnorer
{
	
	public bool ignoreConflict
	(
		Element e1,
		Element e2
	)
	{

	bool invert = true;
		object first = e1.getObject();
		object second = e2.getObject();
		// When both elements carry edges, the conflict is ignored only if they are the same edge.
		if (first is Edge && second is Edge) return invert==(first==second);
		object swap;
		// Swaps the pair so that any icon comes first; only the icon-first order then needs
		// handling.
		if (second is Icon)
		{
			swap = first;first = second;second = swap;
		}
		if (first is Icon)
		{
			Icon icon = (Icon)first;
			if (second is Edge)
			{
				if (icon.getParent() != second) return false;
				Edge parentEdge = (Edge)second;
				int segment = icon.getSegment();
				Point start = parentEdge.getPointAt(segment);
				Point end = parentEdge.getPointAt(segment+1);
				// Picks whichever of the two elements wraps the parent edge.
				Element element = e1.getObject() != second ? e2 : e1;
				if (element is Line)
				{
					Line line = (Line)element;
					bool firstAtStart;
					if (line.getX1()!=start.x || line.getY1()!=start.y) firstAtStart = false; else firstAtStart = true;
					bool secondAtEnd;
					if (line.getX2()!=end.x || line.getY2()!=end.y) secondAtEnd = false; else secondAtEnd = true;
					// A line that is exactly the icon's own segment, in either direction, is
					// ignored. Another line of the edge that touches a segment end is ignored only
					// if it does not cross the icon; here ^ binds tighter than &&.
					if (firstAtStart && secondAtEnd) return true;
					bool firstAtEnd;
					if (line.getX1()!=end.x || line.getY1()!=end.y) firstAtEnd = false; else firstAtEnd = true;
					bool secondAtStart;
					if (line.getX2()!=start.x || line.getY2()!=start.y) secondAtStart = false; else secondAtStart = true;
					if (firstAtEnd && secondAtStart) return true;
					return (firstAtStart || firstAtEnd || secondAtStart || secondAtEnd) && invert^Geometer.lineCrossGRectangle(line,icon);
				}
				else if (element is Point) return element.Equals(start) || element.Equals(end);
				else throw new java.lang.RuntimeException("STDI001");
			}
			else if (second is Vertex)
			{
				int horPos = icon.getHorPos();
				// An icon near the source ignores only its edge's vertex1, and one near the
				// destination only vertex2. Other positions fall through to the checks below,
				// which return false for an icon.
				if (horPos == Icon.NearSrcPos) return icon.getParent().vertex1 == second; else if (horPos == Icon.NearDstPos) return icon.getParent().vertex2 == second;
			}
			else return false;
		}
		Vertex vertex;
		Edge connected;
		if (first is Vertex && second is Edge)
		{
			vertex = (Vertex)first;
			connected = (Edge)second;
		}
		else if (first is Edge && second is Vertex)
		{
			vertex = (Vertex)second;
			connected = (Edge)first;
		}
		else return false;
		// For a vertex and an edge, the conflict is ignored when the vertex is one of the edge's
		// two ends.
		if (vertex == connected.vertex1 || vertex == connected.vertex2) return true;
		return false;
	}

	public object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	public override string ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this) ; 
	}
}

}

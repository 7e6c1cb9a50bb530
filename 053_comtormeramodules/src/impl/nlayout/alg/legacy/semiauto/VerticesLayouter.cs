/*
 * Places the selected top-level vertices one at a time near the user focus point. It searches
 * square rings of growing radius for a spot that the shared LinesManager accepts, then registers
 * the placed vertex there as an obstacle. A placed vertex's inner vertices are moved by the same
 * offset. At the end, every vertex with a containing node is registered and marked processed.
 * process() marks placed vertices, and that state changes both the order of later picks and which
 * neighbours get a spacing margin.
 */
using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;
using Line = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line;
using Rectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle;
using GRectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.GRectangle;
using Element = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element;
using ConflictIgnorer = com.tormera.modules.impl.nlayout.alg.legacy.geometry.ConflictIgnorer;
using LinesManager = com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager;
using Geometer = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer;

namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{

public sealed class VerticesLayouter
{

	private Optioner myOptioner;
	private LinesManager myLinesManager;
	private Vertex[] myVertices;
	
	public VerticesLayouter(//this method creates an instance

		Optioner optioner,
		LinesManager linesManager
	)
	{

	myVertices = null;

		myOptioner = optioner;
		myLinesManager = linesManager;
	}
	
	public void doLayout
	(
		Vertex[] vertices,
		Edge[] edges
	)
	{

	myVertices = vertices;

		int selectedCount = 0;
		int index;
		for (index = 0 ; index < myVertices.Length; index++)
		{
			Vertex vertex = myVertices[index];
			if (vertex.isSelected() && vertex.getContainingNode() == null ) selectedCount++;
		}
		if (selectedCount == 0) return ;
		Vertex[] selected = new Vertex[selectedCount];
		int filled = 0;
		for (int i = 0 ; i < myVertices.Length; i++)
		{
			Vertex candidate = myVertices[i];
			if (candidate.isSelected() && candidate.getContainingNode() == null) selected[filled++] = candidate;
		}
		
		// Selection step: before each placement, the candidate that precedes all the remaining
		// ones is swapped into the current slot. Because precedes counts unprocessed neighbours,
		// the order is recomputed after each vertex is placed.
		for (int current = 0 ; current < selected.Length; current++)
		{
			for (int other = current + 1 ; other < selected.Length; other++)
			{
				Vertex currentVertex = selected[current];
				Vertex otherVertex = selected[other];
				if (precedes(otherVertex,currentVertex))
				{
					selected[current] = otherVertex;
					selected[other] = currentVertex;
				}
			}
			Vertex placed = selected[current];
			int oldX = placed.getX();
			int oldY = placed.getY();
			placeVertex(placed);
			placed.process();
			int dx = placed.getX()-oldX;
			int dy = placed.getY()-oldY;
			// Vertices contained in the placed vertex move by its offset so they stay inside it.
			for (int inner = 0 ; inner < myVertices.Length; inner++)
			{
				Vertex child = myVertices[inner];
				if (child.getContainingNode() == placed) child.shift(dx,dy);
			}
		}
		
		// Every vertex with a containing node, selected or not, becomes an obstacle and is marked
		// processed.
		for (int i = 0 ; i < myVertices.Length; i++)
		{
			Vertex vertex = myVertices[i];
			if (vertex.getContainingNode() != null) 
			{
				myLinesManager.add((Rectangle)vertex);
				vertex.process();
			}
		}
	}
	
	/// <summary>
	/// Returns true when first should be placed before second. A vertex with no links never
	/// precedes. More links to unprocessed vertices wins, and then more links overall. Example:
	/// first has 3 links, 2 of them open, and second has 4 links, 1 open; first precedes.
	/// </summary>
	private bool precedes
	(
		Vertex first,
		Vertex second
	)
	{

	int firstLinks = first.myLinks.Length;
		int secondLinks = second.myLinks.Length;
		if (firstLinks == 0) return false;
		if (secondLinks == 0) return true;
		Link[] links = first.myLinks;
		int firstOpen = 0;
		int i;
		for (i = 0; i < links.Length; i++) if (!links[i].myVertex.isProcessed()) firstOpen++;
		Link[] otherLinks = second.myLinks;
		int secondOpen=0;
		for (int j = 0; j < otherLinks.Length; j++) if (!otherLinks[j].myVertex.isProcessed()) secondOpen++;
		if (firstOpen>secondOpen) return true;
		if (secondOpen>firstOpen) return false;
		if (firstLinks>secondLinks) return true;
		return false;
	}

	private void placeVertex
	(
		Vertex vertex
	)
	{

	int focusX = myOptioner.userFocusX;
		int focusY = myOptioner.userFocusY;
		int step = myOptioner.semiautoNodeLayoutStep;
		int gap = myOptioner.semiautoNodeLayoutMinLinkedDistance;
		Link[] links = vertex.myLinks;
		int i;
		// tempFlag makes sure a neighbour reached by several links gets only one margin rectangle.
		for (i = 0; i < links.Length; i++) links[i].myVertex.tempFlag = false;
		for (int j = 0;j < links.Length; j++)
		{
			Vertex linked = links[j].myVertex;
			if (linked.isProcessed() && !linked.tempFlag)
			{
				// Each processed neighbour is temporarily enlarged by gap on every side. A
				// position that hits this Rectangle costs Int32.MaxValue, so the new vertex keeps
				// at least gap away from it.
				Rectangle area = new Rectangle(linked.getLeft()-gap,linked.getTop()-gap,linked.getWidth()+2*gap,linked.getHeight()+2*gap,linked);
				myLinesManager.add(area);
				linked.tempFlag = true;
			}
		}
		int limit = System.Int32.MaxValue;
		int bestCost = System.Int32.MaxValue;
		int bestRadius=0;
		// Rings with no usable position are skipped. The first usable ring sets limit to ten more
		// steps. Example: step 10 and a first usable ring at 30 give limit 130, so rings 30
		// through 120 are tried, and the lowest cost wins, with ties going to the smaller radius.
		for (int radius = 0; radius < limit; radius+=step)
		{
			int cost = tryRing(vertex,focusX,focusY,radius);
			if (cost==System.Int32.MaxValue) continue;
			if (limit==System.Int32.MaxValue) limit=radius+step*10;
			if (cost<bestCost)
			{
				bestCost=cost;
				bestRadius=radius;
			}
		}
		// The search left the vertex at whatever position it tried last, so the best ring is run
		// again to put it back at the chosen spot.
		tryRing(vertex,focusX,focusY,bestRadius);
		myLinesManager.add((Rectangle)vertex);
		// Takes away the margin rectangles, rebuilt from the same values, and resets tempFlag.
		for (int k = 0; k < links.Length; k++)
		{
			Vertex linked = links[k].myVertex;
			if (linked.isProcessed() && linked.tempFlag)
			{
				Rectangle area = new Rectangle(linked.getLeft()-gap,linked.getTop()-gap,linked.getWidth()+2*gap,linked.getHeight()+2*gap,linked);
				myLinesManager.remove(area);
				linked.tempFlag = false;
			}
		}
	}

	/// <summary>
	/// Tries positions every step along the square of half-side radius around the centre: the top
	/// row, the bottom row, then the left and right columns, so corners are tried twice. At radius
	/// 0 all four loops test only the centre. The return value is the best cost, or Int32.MaxValue
	/// if no position is valid.
	/// </summary>
	private int tryRing
	(
		Vertex vertex,
		int centerX,
		int centerY,
		int radius
	)
	{

	int step = myOptioner.semiautoNodeLayoutStep;
		int y;
		int bestX=0;
		int bestY=0;
		int bestCost=System.Int32.MaxValue;
		y = centerY-radius;
		for (int x = centerX-radius; x <= centerX+radius; x+=step)
		{
			int cost = tryPosition(vertex,x,y);
			// A cost of 0 returns at once, with the vertex already left at that position.
			if (cost==0) return 0;
			if (bestCost>cost)
			{
				bestCost=cost;
				bestX=x;
				bestY=y;
			}
		}
		y = centerY+radius;
		for (int x = centerX-radius; x <= centerX+radius; x+=step)
		{
			int cost = tryPosition(vertex,x,y);
			if (cost==0) return 0;
			if (bestCost>cost)
			{
				bestCost=cost;
				bestX=x;
				bestY=y;
			}
		}
		int column = centerX-radius;
		for (y=centerY-radius; y <= centerY+radius; y+=step)
		{
			int cost = tryPosition(vertex,column,y);
			if (cost==0) return 0;
			if (bestCost>cost)
			{
				bestCost=cost;
				bestX=column;
				bestY=y;
			}
		}
		column = centerX+radius;
		for (y=centerY-radius; y <= centerY+radius; y+=step)
		{
			int cost = tryPosition(vertex,column,y);
			if (cost==0) return 0;
			if (bestCost>cost)
			{
				bestCost=cost;
				bestX=column;
				bestY=y;
			}
		}
		// Moves the vertex back to the cheapest position of the ring, because the loops leave it
		// at the last one tried.
		if (bestCost!=System.Int32.MaxValue) tryPosition(vertex,bestX,bestY);
		return bestCost;
	}

	private int tryPosition
	(
		Vertex vertex,
		int centerX,
		int centerY
	)
	{

	// Centres the vertex on the given point; for example width 40 at (100,60) gives left 80 and
	// top 40. Negative coordinates are rejected before the vertex is moved.
	int left = centerX-vertex.getWidth()/2;
		if (left<0) return System.Int32.MaxValue;
		int top = centerY-vertex.getWidth()/2;
		if (top<0) return System.Int32.MaxValue;
		vertex.setX(left);
		vertex.setY(top);
		// Cost of a position: 0 if it is free, 50 for a GRectangle conflict, 100 for a Line
		// conflict, and Int32.MaxValue for a Rectangle conflict. A reason of any other type also
		// scores 0.
		if (!myLinesManager.isCorrect((Rectangle)vertex))
		{
			Element reason = myLinesManager.getReason();
			if (reason is Rectangle) return System.Int32.MaxValue;
			if (reason is Line) return 100;
			if (reason is GRectangle) return 50;
		}
		return 0;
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

/*
 * Breaks cycles among vertical edges by ordering the vertices and then marking as non-vertical
 * each vertical edge whose vertex1 comes after its vertex2. restoreVerticalCycles marks those
 * edges vertical again. It should be called after removeVerticalCycles on the same instance.
 * Vertex tempFlag and tempInt are scratch state: tempFlag marks a vertex as placed, and tempInt
 * holds its position in the order.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{

public class VerticalCyclesManager
{

	private Vertex[] myVertices;
	private Edge[] myEdges;
	private java.util.Vector myDisabledEdges;
	
	public virtual void removeVerticalCycles
	(
		Vertex[] vertices,
		Edge[] edges
	)
	{

	myVertices = vertices;
	myEdges = edges;
	Vertex[] order;
	int count = myVertices.Length;
	order = new Vertex[count];
	int top = 0;
	int bottom = order.Length;
	for (int i = 0 ; i < myVertices.Length; i++)
	{
		myVertices[i].tempFlag = false;
	}
	// Phase one repeats until nothing changes. A vertex with no backward vertical link to an
	// unplaced other vertex goes to the front. Otherwise, one with no such forward link goes to
	// the back. Self-loops and placed neighbours are ignored.
	bool changed = true;
	while (changed)
	{
		changed = false;
		for (int i = 0 ; i < myVertices.Length; i++)
		{
			// Once every vertex has a place, no vertical cycle remains, and the method returns
			// without disabling any edge.
			if (top==bottom) return ;
			Vertex vertex = myVertices[i];
			if (!vertex.tempFlag)
			{
				bool hasBackward = false;
				bool hasForward = false;
				for (int k = 0 ; k < vertex.myLinks.Length; k++)
				{
					Link link = vertex.myLinks[k];
					if (!link.myEdge.isVertical()) continue ;
					if (link.myVertex.tempFlag) continue ;
					if (link.myVertex == vertex) continue ;
					if (link.iDirected>0) hasForward = true; else hasBackward = true;
					if (hasBackward && hasForward) break ;
				}
				if (!hasBackward)
				{
					order[top] = vertex;
					vertex.tempFlag = true;
					vertex.tempInt = top;
					top++;
					changed = true;
				}
				else if (!hasForward)
				{
					// bottom counts down, so vertices placed at the back fill the order from its
					// end.
					order[bottom+=-1] = vertex;
					vertex.tempFlag = true;
					vertex.tempInt = bottom;
					changed = true;
				}
			}
		}
	}
	if (top==bottom) return ;
	// Phase two inserts the remaining vertices, which all lie on cycles, one at a time into the
	// gap between top and bottom.
	int placed = 0;
	for (int n = 0 ; n < myVertices.Length; n++)
	{
		Vertex rest = myVertices[n];
		if (!rest.tempFlag)
		{
			if (placed==0)
			{
				order[top] = rest;
				rest.tempFlag = true;
				rest.tempInt = top;
				placed++;
			}
			else
			{
				int bestConflicts = System.Int32.MaxValue;
				int bestPos = -1;
				for (int pos = top; pos <= top+placed; pos++)
				{
					int conflicts = 0;
					for (int v = 0 ; v < rest.myLinks.Length; v++)
					{
						Link link = rest.myLinks[v];
						if (!link.myEdge.isVertical()) continue ;
						if (link.myVertex == rest) continue ;
						int other = link.myVertex.tempInt;
						if (link.myVertex.tempFlag && top<=other && other<bottom)
						{
							// A neighbour placed in the gap counts as a conflict when a forward
							// link points to a position before pos, or a backward link to one at
							// or after it. Example: with one vertex at top and a forward link to
							// it, pos=top gives 0 conflicts, so the new vertex goes in front of
							// it. Ties keep the earliest position.
							if ((link.iDirected>0) == (other<pos))
							{
								conflicts++;
								if (conflicts >= bestConflicts) break ;
							}
						}
					}
					if (conflicts<bestConflicts)
					{
						bestConflicts = conflicts;
						bestPos = pos;
					}
				}
				// Moves the entries from bestPos onward one slot later and updates their tempInt
				// to match.
				for (int y = top+placed-1; y >= bestPos; y+=-1)
				{
					order[y+1] = order[y];
					order[y+1].tempInt = y+1;
				}
				order[bestPos] = rest;
				rest.tempFlag = true;
				rest.tempInt = bestPos;
				placed++;
			}
		}
	}
	// After phase two the gap must be exactly filled.
	if (placed!=bottom-top) throw new java.lang.RuntimeException("VCMG001");
	myDisabledEdges = new java.util.Vector();
	for (int e = 0 ; e < myEdges.Length; e++)
	{
		Edge edge = myEdges[e];
		if (!edge.isVertical()) continue ;
		if (edge.vertex1 == edge.vertex2) continue ;
		// Vertical edges whose ends are out of order are made non-vertical and remembered for
		// restoreVerticalCycles.
		if (edge.vertex1.tempInt > edge.vertex2.tempInt)
		{
			edge.setVertical(false);
			myDisabledEdges.addElement(edge);
		}
	}
	}

	public virtual void restoreVerticalCycles
	(
	)
	{

	// Does nothing if no edges have been disabled. Clearing the list afterwards makes a second
	// call a no-op.
	if (myDisabledEdges == null) return ;
		for (int i = 0 ; i < myDisabledEdges.size(); i++)
		{
			((Edge)myDisabledEdges.elementAt(i)).setVertical(true);
		}
		myDisabledEdges = null;
	}
	
	public VerticalCyclesManager//<<default constructor>>
	(
)
	{

	myVertices = null;
		myEdges = null;
	}
	
	public virtual object MemberwiseClone()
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

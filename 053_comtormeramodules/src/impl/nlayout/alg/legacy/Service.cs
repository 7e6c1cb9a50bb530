/*
 * Static helpers that act on the layout's vertex and edge arrays. shift and transponate move every
 * vertex, edge point and icon together. createEdgesGroups collects the incoming edges of one
 * vertex into EdgesGroup objects by group id. addToLinesManager registers vertices, edge segments,
 * interior bend points and, optionally, icons as obstacles in a LinesManager. outputDump writes a
 * text listing through a Reporter, controlled by the flag constants; its vertex pass overwrites
 * tempInt, which the edge pass then reads as indices.
 */
using Reporter = com.tormera.modules.impl.nlayout.alg.legacy.Reporter;
using LinesManager = com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager;
using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;
using Line = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line;
using Rectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle;
using GRectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.GRectangle;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{

public class Service
{

	/// <summary>
	/// Bit flags for outputDump's flags argument, combined with bitwise OR; for example
	/// OutputCoords|SkipIcons is 9, which prints coordinates and omits the icon lines.
	/// </summary>
	public const int OutputCoords = 1;
	public const int OutputSelected = 2;
	public const int OutputReshaped = 4;
	public const int SkipIcons = 8;
	
	/// <summary>
	/// Adds the same offset to every vertex, every point of every edge and every icon. Bend points
	/// and icons belong to edges, not vertices, so they need the edge loop or they would be left
	/// behind.
	/// </summary>
	public static void shift
	(
		Vertex[] vertices,
		Edge[] edges,
		int shiftx,
		int shifty
	)
	{

	for (int i = 0 ; i < vertices.Length; i++)
		{
			vertices[i].shift(shiftx,shifty);
		}
		for (int j = 0 ; j < edges.Length; j++)
		{
			Edge edge = edges[j];
			for (int k = 0 ; k < edge.getPointCount(); k++)
			{
				edge.getPointAt(k).shift(shiftx,shifty);
			}
			for (int m = 0 ; m < edge.getIconCount(); m++)
			{
				edge.getIconAt(m).shift(shiftx,shifty);
			}
		}
	}

	/// <summary>
	/// Calls transponate on every vertex, edge point and icon, so the whole drawing goes through
	/// the same transform in one pass.
	/// </summary>
	public static void transponate
	(
		Vertex[] vertices,
		Edge[] edges
	)
	{

	for (int i = 0 ; i < vertices.Length; i++)
		{
			vertices[i].transponate();
		}
		for (int j = 0 ; j < edges.Length; j++)
		{
			Edge edge = edges[j];
			for (int k = 0 ; k < edge.getPointCount(); k++)
			{
				edge.getPointAt(k).transponate();
			}
			for (int m = 0 ; m < edge.getIconCount(); m++)
			{
				edge.getIconAt(m).transponate();
			}
		}
	}
	
	/// <summary>
	/// Each pass of the do loop scans v's links after start and builds at most one group. Edges
	/// that join a group get myGroup set, so later passes skip them. The loop ends when a pass
	/// finds no eligible edge. Example: eligible links with group ids A,B,A at indices 0,1,2. Pass
	/// one groups edges 0 and 2. Pass two finds edge 1 alone and forms no group. Pass three finds
	/// nothing and stops.
	/// </summary>
	public static void createEdgesGroups
	(
		Vertex v,
		int inject
	)
	{

	// start holds the index of the edge that opened the last pass's group, so the next pass begins
	// after it.
	int start = -1;
		java.util.Vector group = null;
		do
		{
			int groupId = 0;
			group = null;
			Link[] links = v.myLinks;
			for (int i = start + 1 ; i < links.Length; i++)
			{
				Link link = links[i];
				// Only links with negative iDirected are considered. An inject of -1 accepts an
				// edge whatever its dstInject.
				if (link.iDirected<0)
				{
					Edge edge = link.myEdge;
					if (edge.isGroupable() && edge.myGroup==null)
					{
						if (edge.dstInject==inject || inject==-1)
						{
							// The first eligible edge of a pass fixes groupId and start; later
							// edges join only if their id matches.
							if (groupId==0)
							{
								groupId = edge.getGroupId();
								start = i;
								group = new java.util.Vector();
							}
							if (edge.getGroupId()==groupId) group.addElement(edge);
						}
					}
				}
			}
			// A single edge forms no group and keeps myGroup null. Because start has already moved
			// past it, it does not open another pass.
			if (group!=null && group.size()>1)
			{
				EdgesGroup edgesGroup = new EdgesGroup();
				int count = group.size();
				Edge[] groupEdges = new Edge[count];
				for (int k = 0 ; k < group.size(); k++)
				{
					Edge member = (Edge)group.elementAt(k);
					groupEdges[k] = member;
					member.myGroup = edgesGroup;
				}
				edgesGroup.dstInject = inject;
				edgesGroup.myEdges = groupEdges;
				edgesGroup.id = groupId;
				// The group's vertex2 comes from its first member.
				edgesGroup.vertex2 = groupEdges[0].vertex2;
			}
		}
		while (group!=null);
	}
	
	/// <summary>
	/// Either array may be null and is then skipped. Vertices go in as Rectangles, and each edge
	/// segment goes in as a Line that carries its edge.
	/// </summary>
	public static void addToLinesManager
	(
		LinesManager linesManager,
		Vertex[] vertices,
		Edge[] edges,
		bool addIcons
	)
	{

	if (vertices!=null) 
		{
			for (int i = 0 ; i < vertices.Length; i++)
			{
				Vertex vertex = vertices[i];
				linesManager.add((Rectangle)vertex);
			}
		}
		if (edges!=null)
		{
			for (int j = 0 ; j < edges.Length; j++)
			{
				Edge edge = edges[j];
				int pointCount = edge.getPointCount();
				for (int k = 0 ; k < pointCount-1; k++)
				{
					Point from = edge.getPointAt(k);
					Point to = edge.getPointAt(k+1);
					// Only interior bend points are added as points, because k==0 is skipped and
					// the last point is never a from. An edge with fewer than two points adds no
					// lines or points.
					if (k!=0) linesManager.add(from);
					Line line = new Line(from.x,from.y,to.x,to.y,edge);
					linesManager.add(line);
				}
				if (addIcons)
				{
					for (int m = 0 ; m < edge.getIconCount(); m++)
					{
						Icon icon = edge.getIconAt(m);
						linesManager.add((GRectangle)icon);
					}
				}
			}
		}
	}

	/// <summary>
	/// Bubble sort into ascending keyArray order, with each swap repeated on followArray so the
	/// pairs stay aligned. Equal keys are never swapped. Example: keys [3,1] with follow [a,b]
	/// become [1,3] with [b,a].
	/// </summary>
	public static void sortBiIntArray
	(
		int[] keyArray,
		int[] followArray
	)
	{

	for (int last = keyArray.Length-1; last >= 1; last+=-1)
		{
			for (int i = 0; i < last; i++)
			{
				if (keyArray[i]>keyArray[i+1])
				{
					int swap = keyArray[i];
					keyArray[i] = keyArray[i+1];
					keyArray[i+1] = swap;
					swap = followArray[i];
					followArray[i] = followArray[i+1];
					followArray[i+1] = swap;
				}
			}
		}
	}
	
	/// <summary>
	/// Squared Euclidean distance, with no square root; for example (0,0) and (3,4) give 25.
	/// </summary>
	public static int dist2
	(
		int x1,
		int y1,
		int x2,
		int y2
	)
	{

	return (x1-x2)*(x1-x2)+(y1-y2)*(y1-y2);
	}
	
	//This method makes a Reporter.!!!!!
	public static void outputDump(
		java.util.Vector verticesArray,
		java.util.Vector edgesArray,
		string fileName,
		int flags
	)
	{

	// If the Reporter cannot open fileName, the method returns without writing anything.
	Reporter reporter = new Reporter();
		if (!reporter.open(fileName)) return ;
		if (verticesArray != null)
		{
			for (int i = 0; i<verticesArray.size(); i++)
			{
				Vertex vertex = (Vertex)verticesArray.elementAt(i);
				string text = "node "+i+" : w = "+vertex.getWidth()+" h = "+vertex.getHeight();
				if ((flags&OutputSelected)!=0) text+=" selected = "+(vertex.isSelected() ? "true" : "false");
				if ((flags&OutputReshaped)!=0) text+=" reshaped = "+(vertex.isReshaped() ? "true" : "false");
				if ((flags&OutputCoords)!=0) text+=" x = "+vertex.getLeft()+" y = "+vertex.getTop();
				if (vertex.getContainingNode()!=null) text+=" (inner)";
				reporter.outputString(text);
				// tempInt keeps each vertex's list index so that edge lines can name their ends;
				// edge lines read it from vertex1 and vertex2 as it stands.
				vertex.tempInt = i;
			}
		}
		if (edgesArray != null)
		{
			for (int j = 0; j<edgesArray.size(); j++)
		{
			Edge edge = (Edge)edgesArray.elementAt(j);
			int from = edge.vertex1.tempInt;
			int to = edge.vertex2.tempInt;
			string text = "link "+j+" : from "+from+" to "+to+" vertical = "+(edge.isVertical() ? "true" : "false");
			if ((flags&OutputSelected)!=0) text+=" selected = "+(edge.isSelected() ? "true" : "false");
			if ((flags&OutputCoords)!=0)
			{
				for (int k = 0; k<edge.getPointCount(); k++)
				{
					Point point = edge.getPointAt(k);
					text+=" "+point.x+" "+point.y;
				}
			}
			reporter.outputString(text);
			// Unless SkipIcons is set, each icon gets an indented line. A horizontal or vertical
			// position code outside the listed constants throws, which ends the dump there.
			if ((flags&SkipIcons)==0)
			{
				for (int m = 0; m<edge.getIconCount(); m++)
				{
					Icon icon = edge.getIconAt(m);
					string horPos;
					int horValue = icon.getHorPos();
					switch(horValue)
					{
						case Icon.NearSrcPos:
							horPos = "NearSrcPos";break;
						case Icon.NearDstPos:
							horPos = "NearDstPos";break;
						case Icon.MediumPos:
							horPos = "MediumPos";break;
						default:	throw new java.lang.RuntimeException("SERV001");
					}
					string vertPos;
					int vertValue = icon.getVertPos();
					switch(vertValue)
					{
						case Icon.AboveLeftPos:
							vertPos = "AboveLeftPos";break;
						case Icon.UnderLeftPos:
							vertPos = "UnderLeftPos";break;
						case Icon.AboveRightPos:
							vertPos = "AboveRightPos";break;
						case Icon.UnderRightPos:
							vertPos = "UnderRightPos";break;
						case Icon.AsidePos:
							vertPos = "Aside";break;
						case Icon.OnPos:
							vertPos = "OnPos";break;
						default:
							throw new java.lang.RuntimeException("SERV002");
					}
					string iconText = "         icon "+m+" : w = "+icon.getWidth()+" h = "+icon.getHeight();
					iconText+=" directed = "+(icon.isDirected() ? "true" : "false")+" horPos = "+horPos+" vertPos = "+vertPos;
					if ((flags&OutputSelected)!=0) iconText+=" selected = "+(icon.isSelected() ? "true" : "false");
					if ((flags&OutputCoords)!=0) iconText+=" x = "+icon.getX()+" y = "+icon.getY()+" sin = "+icon.getSin()+" cos = "+icon.getCos();
					reporter.outputString(iconText);
				}
			}
		}
		}
		reporter.close();
	}

	/// <summary>
	/// Runs the ObjectImpl clone hook before the shallow copy.
	/// </summary>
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

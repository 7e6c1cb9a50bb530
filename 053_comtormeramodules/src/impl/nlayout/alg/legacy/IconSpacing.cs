/*
 * Measures the space an edge's icons take, using the horizontal and vertical position codes stored
 * on each Icon. Injection space sums the sizes of the icons at one end of an edge that face a
 * requested side, and returns -1 when none match. Medium space totals the widths of middle icons.
 * Medium height adds the tallest middle icon above and/or below the line. Source and destination
 * height take the largest icon at each end. The group versions repeat these per edge and keep the
 * maximum.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	
	public class IconSpacing
	{
        public const int Above = 1;
        public const int Under = 2;
        public const int Left = 3;
        public const int Right = 4;
        
		public static int calculateInjectionIconsSpace(Edge edge, bool srcFlag, int where)
		{
			// -1 means no icon matched, so callers can tell "no icons" apart from icons of zero
			// size.
			int result = - 1;
			
			for (int i = 0; i < edge.getIconCount(); i++)
			{
				Icon icon = (Icon) edge.getIconAt(i);
				int iconHorPos = icon.getHorPos();
				if (srcFlag)
				{
					if (iconHorPos != Icon.NearSrcPos)
						continue;
				}
				else
				{
					if (iconHorPos != Icon.NearDstPos)
						continue;
				}
				
				int iconVertPos = icon.getVertPos();
				// Drops icons placed on the opposite side only. Aside and On icons, and any where
				// value not listed, keep every icon.
				switch (where)
				{
					
					case Left: 
						if ((iconVertPos == Icon.AboveRightPos) || (iconVertPos == Icon.UnderRightPos))
							continue;
						break;
					
					case Right: 
						if ((iconVertPos == Icon.AboveLeftPos) || (iconVertPos == Icon.UnderLeftPos))
							continue;
						break;
					
					case Above: 
						if ((iconVertPos == Icon.UnderLeftPos) || (iconVertPos == Icon.UnderRightPos))
							continue;
						break;
					
					case Under: 
						if ((iconVertPos == Icon.AboveLeftPos) || (iconVertPos == Icon.AboveRightPos))
							continue;
						break;
				}
				
				// Directed icons always use their height. Undirected icons use height for vertical
				// sides and width for horizontal ones.
				int curHeight;
				if (icon.isDirected())
					curHeight = icon.getHeight();
				else if ((where == Above) || (where == Under))
					curHeight = icon.getHeight();
				else
					curHeight = icon.getWidth();
				// An icon lying on the line sticks out by about half its size, e.g. height 7 gives
				// (8 / 2) + 1 = 5.
				if ((iconVertPos == Icon.OnPos))
					curHeight = ((curHeight + 1) / 2) + 1;
				if (result == - 1)
					result = 0;
				result += curHeight;
			}
			
			return result;
		}
		
		public static int calculateInjectionIconsSpace(EdgesGroup group, int where)
		{
			int result = - 1;
			
			for (int j = 0; j < group.myEdges.Length; j++)
			{
				Edge edge = group.myEdges[j];
				// Only the destination end of each edge is counted (srcFlag false).
				result = System.Math.Max(result, calculateInjectionIconsSpace(edge, false, where));
				for (int i = 0; i < edge.getIconCount(); i++)
				{
					Icon icon = (Icon) edge.getIconAt(i);
					if (icon.getHorPos() != Icon.MediumPos)
						continue;
					
					int iconVertPos = icon.getVertPos();
					switch (where)
					{
						
						case Left: 
							if ((iconVertPos == Icon.AboveRightPos) || (iconVertPos == Icon.UnderRightPos))
								continue;
							break;
						
						
						case Right: 
							if ((iconVertPos == Icon.AboveLeftPos) || (iconVertPos == Icon.UnderLeftPos))
								continue;
							break;
						
						
						case Above: 
							if ((iconVertPos == Icon.UnderLeftPos) || (iconVertPos == Icon.UnderRightPos))
								continue;
							break;
						
						case Under: 
							if ((iconVertPos == Icon.AboveLeftPos) || (iconVertPos == Icon.AboveRightPos))
								continue;
							break;
					}
					
					int curHeight;
					if (icon.isDirected())
						curHeight = icon.getHeight();
					else if ((where == Above) || (where == Under))
						curHeight = icon.getHeight();
					else
						curHeight = icon.getWidth();
					if ((iconVertPos == Icon.OnPos))
						curHeight = ((curHeight + 1) / 2) + 1;
					// Medium icons are compared one by one rather than summed, and the larger of
					// this and the edge-end sums wins.
					result = System.Math.Max(result, curHeight);
				}
			}
			
			return result;
		}
		
		public static int calculateMediumIconsSpace(Edge edge)
		{
			int result = 0;
			
			for (int i = 0; i < edge.getIconCount(); i++)
			{
				Icon icon = (Icon) edge.getIconAt(i);
				if (icon.getHorPos() == Icon.MediumPos)
					result += icon.getWidth();
			}
			
			return result;
		}

        public static int calculateMediumIconsHeight(EdgeBase edgeBase, int where)
        {
            // Any other EdgeBase subtype throws.
            if (edgeBase is Edge) return calculateMediumIconsHeight((Edge)edgeBase, where);
            if (edgeBase is EdgesGroup) return calculateMediumIconsHeight((EdgesGroup)edgeBase, where);
            throw new System.Exception("ICSP001");
        }
		
		public static int calculateMediumIconsHeight(EdgesGroup group, int where)
		{
			Edge[] edges = group.myEdges;
			int h = 0;
			for (int i = 0; i < edges.Length; i++)
			{
				h = System.Math.Max(h, calculateMediumIconsHeight(edges[i], where));
			}
			return h;
		}		
		
		public static int calculateMediumIconsHeight(Edge edge, int where)
		{
			int hOver = 0;
			int hBelow = 0;
			int hOn = 0;
			for (int i = 0; i < edge.getIconCount(); i++)
			{
				Icon icon = (Icon) edge.getIconAt(i);
				if (icon.getHorPos() == Icon.MediumPos)
				{
					int h = icon.getHeight();
					if (icon.isDirected())
					{
						// A directed icon may be rotated, so its larger side is used.
						h = System.Math.Max(h, icon.getWidth());
					}
					
					switch (icon.getVertPos())
					{
						
						case Icon.AboveLeftPos: 
						case Icon.AboveRightPos: 
							hOver = System.Math.Max(hOver, h);
							break;
							
						
						case Icon.UnderLeftPos: 
						case Icon.UnderRightPos: 
							hBelow = System.Math.Max(hBelow, h);
							break;
						
						// An aside icon reserves room on both sides of the line.
						case Icon.AsidePos: 
							hOver = System.Math.Max(hOver, h);
							hBelow = System.Math.Max(hBelow, h);
							break;
						
						case Icon.OnPos: 
							hOn = System.Math.Max(hOn, h);
							break;
						
						// Every vertical code not handled above throws.
						default: 
							throw new System.Exception("ICSP002");
					}
				}
			}

			int totalH = 0;
			// Positive where counts only the top, negative only the bottom, and zero both. On
			// icons give half their height to each side, e.g. hOver 6, hBelow 0, hOn 10, where 0
			// gives max(6,5) + max(0,5) = 11.
			if (where >= 0)
				totalH += System.Math.Max(hOver, hOn / 2);
			if (where <= 0)
				totalH += System.Math.Max(hBelow, hOn / 2);
			return totalH;
		}
		
		public static int calculateSrcIconHeight(Edge edge)
		{
			int result = 0;
			
			for (int i = 0; i < edge.getIconCount(); i++)
			{
				Icon icon = (Icon) edge.getIconAt(i);
				if (icon.getHorPos() == Icon.NearSrcPos)
				{
					// This takes width for directed icons, unlike the injection sizes, which take
					// height for them.
					int iconHeight = (!icon.isDirected()) ? icon.getHeight() : icon.getWidth();
					result = System.Math.Max(result, iconHeight);
				}
			}
			
			return result;
		}

		public static int calculateDstIconHeight(Edge edge)
		{
			int result = 0;
			
			for (int i = 0; i < edge.getIconCount(); i++)
			{
				Icon icon = (Icon) edge.getIconAt(i);
				if (icon.getHorPos() == Icon.NearDstPos)
				{
					int iconHeight = (!icon.isDirected()) ? icon.getHeight() : icon.getWidth();
					result = System.Math.Max(result, iconHeight);
				}
			}
			
			return result;
		}
	}
}

/*
 * Wraps one of three layout engines and prepares the graph for it. doLayout first flips links
 * whose direction code is 2. When any vertex sits inside another, it then folds nested vertices,
 * and links inside one container, into coordinates relative to their outermost container, so the
 * engine sees only top-level vertices and the links between them. recoverCollapsed adds the
 * containers' new positions back afterwards; the fields it reads are filled by cutOffCollapsed, so
 * the two must run in that order.
 */
using System;
using java.util;
using com.ms.vjsharp.lang;
using Point = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public sealed class Layouter : AbstractLayouter
	{
	
		private AbstractLayouter myLayouter;
	
		private Optioner myOptions;
	
		private Vector nodes = null;
	
		private Vector links = null;
		
		private Vector collapsedNodes = null;
	
		private Vector collapsedLinks = null;
		
		private Vector childNodes = null;
	
		private Vector fixedLinksPoints = null;
		
		private Vector adjustedLinks = null;
	
		private HashMap prevPointsSrc = null;
		
		private HashMap prevPointsTgt = null;
	
		public Layouter(Optioner optioner) 
		{
			myOptions = optioner;
		
			// A layout type other than the three known constants throws here, so a Layouter never
			// exists without an engine.
			switch (optioner.layoutType)
			{
			case com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions.AutomaticLayout:
					myLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.auto.Layouter(optioner);
				break;

			case com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions.IncrementalLayout:
					myLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.increment.Layouter(optioner);
				break;
		
			case com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions.SemiautomaticLayout: 
					myLayouter = new com.tormera.modules.impl.nlayout.alg.legacy.semiauto.Layouter(optioner);
		            break;
		
			default:
				{
					throw new java.lang.RuntimeException();
				}
			}   
		}

		public void doLayout(Vector nodes, Vector links)
		{
			this.nodes = nodes;
			this.links = links;
		
			// The flip is not reversed later, so callers see flipped links after doLayout returns.
			reverseReversedLinks();
		
			cutOffCollapsed();
		
		
			// When layout is false, the engine gets the options' own lists instead of the
			// collapsed ones, but collapse and recovery still run around it.
			if (myOptions.layout)
			{
				//Auto or increment
				myLayouter.doLayout(this.nodes, this.links);
			}
			else
			{
				// Semi auto
				myLayouter.doLayout(myOptions.getlayoutNodes(), myOptions.getlayoutLinks());
			}
		
			// The result is ignored; it is false when nothing was collapsed.
			recoverCollapsed();	
		}

		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// For each link with direction code 2, swaps vertex1 and vertex2, re-adds its bend points
		/// last to first and swaps icon horizontal positions 1 and 2, so the path still runs
		/// through the same points.
		/// </summary>
		private void reverseReversedLinks()
		{
			for (int i = 0; i < links.size(); i++)
			{
				Edge e = (Edge) links.elementAt(i);
				if (e.getDirected() == 2)
				{
					Vertex buf = e.vertex1;
					e.vertex1 = e.vertex2;
					e.vertex2 = buf;
				
					int sz = e.getPointCount();
					Point[] buf_arr = new Point[sz];
					for(int pI = 0; pI < buf_arr.Length; pI++)
					{
						buf_arr[pI] = (Point) e.getPointAt(pI);
					}
				
					e.resetPoints();
					for (int j = buf_arr.Length - 1; j >= 0; j--)
					{
						e.addPoint(buf_arr[j]);
					}
				
					for (int j = 0; j < e.getIconCount(); j++)
					{
					
						Icon icon = (Icon) e.getIconAt(j);
						if (icon.getHorPos() == 1)
						{
							icon.setHorPos(2);
						}
						else if (icon.getHorPos() == 2)
						{
							icon.setHorPos(1);						
						}
					
					}				
				}
			}
		}
	
		private void cutOffCollapsed()
		{
		
			Vector fixedNodes = null;
			Vector fixedLinks = null;
		
			// This pass only looks for a nested vertex; the collections are created on the first
			// one found, and without one every field stays null.
			for (int i = 0; i < nodes.size(); i++)
			{
				Vertex v = (Vertex) nodes.elementAt(i);
			
				if (v.myContainingVertex != null)
				{
					fixedNodes = new Vector();
					fixedLinks = new Vector();
					childNodes = new Vector();
					fixedLinksPoints = new Vector();
					adjustedLinks = new Vector();
	
					prevPointsSrc = new HashMap();
					prevPointsTgt = new HashMap();
				
					break;
				}
			}
		

			if (fixedNodes == null)
			{
				return;
			}

		
			// Example: a container at (100, 50) with a child at (130, 70) stores the child as (30,
			// 20); if the engine moves the container to (400, 50), recovery puts the child at
			// (430, 70). Outermost containers are never nested, so they land in fixedNodes
			// unshifted.
			for (int i = 0; i < nodes.size(); i++)
			{
				Vertex v = (Vertex) nodes.elementAt(i);
				Vertex parent = findOutParent(v);
				if (parent != null)
				{	
					childNodes.addElement(v);
				
					v.setX(v.getX() - parent.getX());
					v.setY(v.getY() - parent.getY());
				}
				else
				{
					fixedNodes.addElement(v);
				}
			}
		

			for (int i = 0; i < links.size(); i++)
			{
				Edge e = (Edge) links.elementAt(i);

				Vertex v1 = e.vertex1;
				Vertex v2 = e.vertex2;		
			
				Vertex p1 = findOutParent(v1);
				Vertex p2 = findOutParent(v2);
							
				if ((p1 == null) && (p2 == null))
				{
					fixedLinks.addElement(e);
				}
				else if (p1 != p2)
				{
					adjustedLinks.addElement(e);
				
					if (p1 != null)
					{
						prevPointsSrc.put(e, v1);
						e.vertex1 = p1;
					}
	
					if (p2 != null)
					{
						prevPointsTgt.put(e, v2);
						e.vertex2 = p2;						
					}
					fixedLinks.addElement(e);
				}
				else
				{
					fixedLinksPoints.addElement(e);
				
					Point start;
				
					for (int j = 0; j < e.getPointCount(); j++)
					{		
						start = (Point) e.getPointAt(j);
						start.setX(start.getX() - p1.getX());
						start.setY(start.getY() - p1.getY());
					}
	
					for (int j = 0; j < e.getIconCount(); j++)
					{
						Icon icon = (Icon) e.getIconAt(j);
						icon.setX(icon.getX() - p1.getX());						
						icon.setY(icon.getY() - p1.getY());
					}				
				}
			}
		
			collapsedNodes = nodes;
			collapsedLinks = links;
			
			nodes = fixedNodes;
			links = fixedLinks;
		}
	
	
		/// <summary>
		/// Restores the saved endpoints, adds each container's post-layout offset to its children
		/// and to internal link points and icons, then restores the full lists and clears every
		/// collapse field.
		/// </summary>
		private bool recoverCollapsed()
		{	
			if (collapsedNodes == null)
			{
				return false;
			}
					
			for (int i = 0; i < adjustedLinks.size(); i++)
			{
				Edge e = (Edge) adjustedLinks.elementAt(i);
			
				Vertex v_src = (Vertex) prevPointsSrc.get(e);
			
				if (v_src != null)
				{
					e.vertex1 = v_src;
				}
			
				Vertex v_tgt = (Vertex) prevPointsTgt.get(e);
			
				if (v_tgt != null)
				{
					e.vertex2 = v_tgt;
				}
			
			
			}
		
			for (int i = 0; i < childNodes.size(); i++)
			{
				Vertex v = (Vertex) childNodes.elementAt(i);
				Vertex parent = findOutParent(v);
				v.setX(v.getX() + parent.getX());
				v.setY(v.getY() + parent.getY());
			}
		
			for (int i = 0; i < fixedLinksPoints.size(); i++)
			{
				Edge e = (Edge) fixedLinksPoints.elementAt(i);
				// vertex1 of these links was never redirected and both ends share one container,
				// so this finds the offset used when they were made relative.
				Vertex p1 = findOutParent(e.vertex1);
			
				Point start;
			
				for (int j = 0; j < e.getPointCount(); j++)
				{		
					start = (Point) e.getPointAt(j);
					start.setX(start.getX() + p1.getX());
					start.setY(start.getY() + p1.getY());
				}
	
				for (int j = 0; j < e.getIconCount(); j++)
				{
					Icon icon = (Icon) e.getIconAt(j);
					icon.setX(icon.getX() + p1.getX());
					icon.setY(icon.getY() + p1.getY());
				}				
			}
			
			nodes = collapsedNodes;
			links = collapsedLinks;
			
			collapsedNodes = null;
			collapsedLinks = null;
		
			childNodes = null;
			fixedLinksPoints = null;
			adjustedLinks = null;
			prevPointsSrc = null;
			prevPointsTgt = null;
		
			return true;
		}

		/// <summary>
		/// Returns null for a vertex without a container, not the vertex itself.
		/// </summary>
		private static Vertex findOutParent(Vertex v)
		{
			if (v.myContainingVertex == null)
			{
				return null;
			}
		
			while (v.myContainingVertex != null)
			{
				v = v.myContainingVertex;
			}
		
			return v;
		}
	
	
		/// <summary>
		/// Marks every sync bar long-side-only; with adjustSize it swaps the bar's width and height
		/// on node and item when (height &lt; width) differs from resizeToVertical. Example: width
		/// 8, height 40, resizeToVertical true gives false != true, so the bar becomes 40 wide and
		/// 8 high.
		/// </summary>
		private void resizeSyncBars(Vector nodes, bool resizeToVertical, bool adjustSize)
		{
			for(int i=0; i<nodes.size(); i++)
			{
				Vertex vert=(Vertex)nodes.elementAt(i);
				object lnode=vert;
				com.tormera.modules.impl.nlayout.alg.legacy.gate.Item item=(com.tormera.modules.impl.nlayout.alg.legacy.gate.Item)((com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode)lnode).getUserObject();
				if(isSyncBar((com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode)lnode))
				{
					////////////////ADJUSTSIZE///////////////////////////////////
					if(adjustSize)
					{
						int width=item.w();
						int height=item.h();

						if(height<width!=resizeToVertical)
						{
							item.justResize(height, width);
							item.setToAdjust(false);
							((com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode)lnode).setWidth(height);
							((com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode)lnode).setHeight(width);
						}
					}
					//////////////////////////////////////////////////////////
					vert.myLongSideOnly=true;
				}
			}
		}
	
		/// <summary>
		/// True only for an Item whose main property is a DiagramNode wrapping an RwiDesignNodeImpl
		/// of shape SYNC_BAR; a null node or user object gives false.
		/// </summary>
		public static bool isSyncBar(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode lNode)
		{
			if (lNode == null)
			{
				return false;
			}
			bool toRet = false;
			com.tormera.modules.impl.nlayout.alg.legacy.gate.Item item = (com.tormera.modules.impl.nlayout.alg.legacy.gate.Item) lNode.getUserObject();
			if (item != null)
			{
				object prop = item.getMainProperty();
				if (prop is com.tormera.modules.impl.nlayout.alg.legacy.gate.DiagramNode)
				{
					object obj = ((com.tormera.modules.impl.nlayout.alg.legacy.gate.DiagramNode) prop).getObject();
					toRet = (obj is com.tormera.modules.impl.nlayout.alg.legacy.gate.RwiDesignNodeImpl) && ((com.tormera.modules.impl.nlayout.alg.legacy.gate.RwiDesignNodeImpl) obj).getShapeType().Equals(com.tormera.modules.impl.nlayout.alg.legacy.gate.RwiShapeType.SYNC_BAR) == true;
				}
			}
		
			return toRet;
		}
	}
}

/*
 * Edge is a link between two vertices, routed as an ordered list of bend points. Each point it
 * stores is tagged with the edge as its owner. The source end comes from vertex1, srcInject and
 * srcOffset, and the destination end from the inherited vertex2, dstInject and dstOffset; the
 * injection methods turn these into coordinates on the vertex border. addToLinesManager and
 * removeFromLinesManager register the route's segments and inner points with a LinesManager. A
 * route should be removed with the same points it was added with, so the two calls match.
 */
using System;
using System.Collections;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public class Edge : EdgeBase, com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutLink
	{
		private System.Object userObject;

		/// <summary>
		/// Source vertex. The injection methods use it when srcFlag is true or when they work on
		/// the source end.
		/// </summary>
		public Vertex vertex1;

		/// <summary>
		/// Shift along the vertex side chosen by srcInject: added to the left edge for the two
		/// corner codes, and to the top for WayUp and WayDown.
		/// </summary>
		public int srcOffset;

		/// <summary>
		/// One of the Way constants, chosen from the source vertex border. The injection methods
		/// throw for any other value, including WayUnknown.
		/// </summary>
		public int srcInject;

		public int way;

		public const int WayUnknown = -1;

		public const int WayUp = 1;

		public const int WayDown = 2;

		public const int WayLeftUpConner = 3;

		public const int WayRightUpConner = 4;

		public const int WayLeftDownConner = 5;

		public const int WayRightDownConner = 6;

		public EdgesGroup myGroup;

		public com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point srcFantom;

		public com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point dstFantom;

		public bool srcChange;

		public bool dstChange;

		public int srcWas;

		public int dstWas;

		public const int Unknown = 0;

		public const int Vertical = 1;

		public const int Horizontal = 2;

		/// <summary>
		/// Together with reversed, this stores the value given to setDirected. It is false for
		/// Unknown.
		/// </summary>
		private bool directVertical;

		private bool reversed;

		/// <summary>
		/// Zero means the edge belongs to no group, as isGroupable shows.
		/// </summary>
		private int groupId;

		private bool yLink;

		/// <summary>
		/// Ordered route points. Entries may be null, because addPoint, insertPointAt and
		/// setPointAt accept null.
		/// </summary>
		private System.Collections.ArrayList points;

		private System.Collections.ArrayList icons;

		private bool selected;

		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point selectedPoint;

		public System.String myDebugName;
		public void setFromNode(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode from)
		{
			// The cast throws InvalidCastException if the node is not a Vertex.
			this.vertex1 = (Vertex) from;
		}

		public void setToNode(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode to)
		{
			this.vertex2 = (Vertex) to;
		}

		public void setVertical(bool isInh)
		{
			this.directVertical = isInh;
		}

		/// <summary>
		/// Vertical sets (directVertical true, reversed false) and Horizontal sets (true, true), so
		/// getDirected returns the same code. Unknown only clears directVertical and leaves
		/// reversed as it was, which getDirected then ignores. Any other value changes nothing.
		/// </summary>
		public void setDirected(int directed)
		{
			switch (directed)
			{
				case Edge.Unknown:
				this.directVertical = false;
				break;

				case Edge.Vertical:
				this.directVertical = true;
				this.reversed = false;
				break;

				case Edge.Horizontal:
				this.directVertical = true;
				this.reversed = true;
				break;
			}
		}

		public void setYLink(bool isYLink)
		{
			this.yLink = isYLink;
		}

		public void setGroupId(int groupId)
		{
			this.groupId = groupId;
		}

		public void addPoint(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint p)
		{
			// The point is added before the null check, so null entries are kept. Only a non-null
			// point gets this edge as its owner, and it must be a geometry.Point, or the cast
			// throws.
			this.points.Add(p);
			if (p != null)
			{
				((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) p).setObject(this);
			}
		}

		public void addIcon(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutIcon i)
		{
			// The icon must be an Icon. It is stored first and then given this edge as its parent.
			this.icons.Add(i);
			((Icon) i).setParent((Edge) this);
		}

		public com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode getFromNode()
		{
			return this.vertex1;
		}

		public com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode getToNode()
		{
			return this.vertex2;
		}

		public bool isVertical()
		{
			return this.directVertical;
		}

		public int getDirected()
		{
			if (!this.directVertical)
			{
				return Edge.Unknown;
			}
			return !this.reversed ? Edge.Vertical : Edge.Horizontal;
		}

		public bool isYLink()
		{
			return this.yLink;
		}

		/// <summary>
		/// Returns true for any nonzero groupId, negative values included.
		/// </summary>
		public bool isGroupable()
		{
			int i;
			if (this.groupId == 0)
			{
				i = 0;
			}
			else
			{
				i = 1;
			}
			return i != 0;
		}

		public int getGroupId()
		{
			return this.groupId;
		}

		public int getPointCount()
		{
			return this.points.Count;
		}

		public com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint getPoint(int i)
		{
			return (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint) this.points[i];
		}

		public int getIconCount()
		{
			return this.icons.Count;
		}

		public com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutIcon getIcon(int i)
		{
			return (com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutIcon) this.icons[i];
		}

		/// <summary>
		/// Indicates that this link was mousePressed with mouse button 2.
		/// </summary>
		public void setSelected(bool f)
		{
			this.selected = f;
		}

		/// <summary>
		/// Check, is this link selected
		/// </summary>
		public bool isSelected()
		{
			return this.selected;
		}

		/// <summary>
		/// Link was mousePressed with mouse button 2.
		/// point is near link, that was selected.
		/// </summary>
		public void setSelectedPoint(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint p)
		{
			this.selectedPoint = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) p;
		}

		/// <summary>
		/// Get point, near link
		/// </summary>
		public com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint getSelectedPoint()
		{
			return this.selectedPoint;
		}

		public virtual void setUserObject(System.Object obj)
		{
			this.userObject = obj;
		}

		public virtual System.Object getUserObject()
		{
			return this.userObject;
		}

		public Vertex getFrom()
		{
			return this.vertex1;
		}

		public Vertex getTo()
		{
			return this.vertex2;
		}

		public void setFrom(Vertex from)
		{
			this.vertex1 = from;
		}

		public void setTo(Vertex to)
		{
			this.vertex2 = to;
		}

		/// <summary>
		/// Throws InvalidCastException if the stored LayoutPoint is not a geometry.Point.
		/// </summary>
		public com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point getPointAt(int i)
		{
			return (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) this.points[i];
		}

		public Icon getIconAt(int i)
		{
			return (Icon) this.icons[i];
		}

		public void resetPoints()
		{
			this.points.Clear();
		}

		public void insertPointAt(int i, com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p)
		{
			// Entries from index i onward shift one place up. Only a non-null point is tagged with
			// this edge.
			this.points.Insert(i, p);
			if (p != null)
			{
				p.setObject(this);
			}
		}

		public void deletePointAt(int i)
		{
			// The removed point keeps whatever owner it was given.
			this.points.RemoveAt(i);
		}

		public void setPointAt(int i, com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p)
		{
			this.points[i] = p;
			if (p != null)
			{
				p.setObject(this);
			}
		}

		public void resetIcons()
		{
			this.icons.Clear();
		}

		public void deleteIconAt(int i)
		{
			this.icons.RemoveAt(i);
		}

		/// <summary>
		/// Example: if vertex1 has left 10 and top 20, with srcOffset 5, then WayUp gives (10, 25)
		/// and WayLeftUpConner gives (15, 20). The returned point is new and owned by this edge.
		/// </summary>
		public com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point getSrcInjectionPoint()
		{
			int x;
			int y;
			switch (this.srcInject)
			{
				case Edge.WayLeftUpConner:
				x = this.vertex1.getLeft() + this.srcOffset;
				y = this.vertex1.getTop();
				break;

				case Edge.WayRightUpConner:
				x = this.vertex1.getLeft() + this.srcOffset;
				y = this.vertex1.getBottom();
				break;

				default:
				// The nested switch takes the side codes WayUp and WayDown. It handles both
				// separately from the corner codes, so any other code reaches the throw.
				switch (this.srcInject)
				{
					case Edge.WayUp:
					x = this.vertex1.getLeft();
					y = this.vertex1.getTop() + this.srcOffset;
					break;

					case Edge.WayDown:
					x = this.vertex1.getRight();
					y = this.vertex1.getTop() + this.srcOffset;
					break;

					default:
					throw(new System.Exception("EDG001"));
				}
				break;
			}
			return new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(x, y, this);
		}

		/// <summary>
		/// Generalizes getSrcInjectionPoint. srcFlag true uses vertex1, srcOffset and srcInject,
		/// and false uses vertex2, dstOffset and dstInject, with the same mapping from code to
		/// coordinates.
		/// </summary>
		public com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point getInjectionPoint(bool srcFlag)
		{
			Vertex vertex = !srcFlag ? this.vertex2 : this.vertex1;
			int offset = !srcFlag ? this.dstOffset : this.srcOffset;
			int x;
			int y;
			int inject = !srcFlag ? this.dstInject : this.srcInject;
			switch (inject)
			{
				case Edge.WayLeftUpConner:
				x = vertex.getLeft() + offset;
				y = vertex.getTop();
				break;

				case Edge.WayRightUpConner:
				x = vertex.getLeft() + offset;
				y = vertex.getBottom();
				break;

				default:
				switch (inject)
				{
					case Edge.WayUp:
					x = vertex.getLeft();
					y = vertex.getTop() + offset;
					break;

					case Edge.WayDown:
					x = vertex.getRight();
					y = vertex.getTop() + offset;
					break;

					default:
					throw(new System.Exception("EDG002"));
				}
				break;
			}
			return new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(x, y, this);
		}

		/// <summary>
		/// Returns the x part of getSrcInjectionPoint without creating a Point. It uses the same
		/// codes and throws for the same values.
		/// </summary>
		public int getSrcInjectionX()
		{
			switch (this.srcInject)
			{
				case WayLeftUpConner:
				case WayRightUpConner:
				return this.vertex1.getLeft() + this.srcOffset;

				case WayUp:
				return this.vertex1.getLeft();

				case WayDown:
				return this.vertex1.getRight();
			}
			throw(new System.Exception("EDG003"));
		}

		/// <summary>
		/// Returns the y part of getSrcInjectionPoint. Each of the two corner codes picks a
		/// different vertical edge of the vertex.
		/// </summary>
		public int getSrcInjectionY()
		{
			switch (this.srcInject)
			{
				case WayLeftUpConner:
				return this.vertex1.getTop();

				case WayRightUpConner:
				return this.vertex1.getBottom();

				case WayUp:
				case WayDown:
				return this.vertex1.getTop() + this.srcOffset;
			}
			throw(new System.Exception("EDG004"));
		}

		/// <summary>
		/// Returns the x part of getInjectionPoint(srcFlag). The end is chosen the same way.
		/// </summary>
		public int getInjectionX(bool srcFlag)
		{
			Vertex vertex = !srcFlag ? this.vertex2 : this.vertex1;
			int deg = !srcFlag ? this.dstInject : this.srcInject;
			switch (deg)
			{
				case WayLeftUpConner:
				case WayRightUpConner:
				return vertex.getLeft() + (!srcFlag ? this.dstOffset : this.srcOffset);

				case WayUp:
				return vertex.getLeft();

				case WayDown:
				return vertex.getRight();
			}
			throw(new System.Exception("EDG005"));
		}

		/// <summary>
		/// Returns the y part of getInjectionPoint(srcFlag). For an unknown code it throws with its
		/// own message.
		/// </summary>
		public int getInjectionY(bool srcFlag)
		{
			Vertex vertex = !srcFlag ? this.vertex2 : this.vertex1;
			int deg = !srcFlag ? this.dstInject : this.srcInject;
			switch (deg)
			{
				case WayLeftUpConner:
				return vertex.getTop();

				case WayRightUpConner:
				return vertex.getBottom();

				case WayUp:
				case WayDown:
				return vertex.getTop() + (!srcFlag ? this.dstOffset : this.srcOffset);
			}
			throw(new System.Exception("EDG006"));
		}

		/// <summary>
		/// For n points it adds n-1 segments plus the inner points 1 to n-2, leaving out both end
		/// points. Example: with three points it adds segment p0-p1, then p1, then segment p1-p2.
		/// With fewer than two points it adds nothing.
		/// </summary>
		public void addToLinesManager(com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager linesManager)
		{
			int n = this.getPointCount();
            for (int i = 0; i < n - 1; i++)
			{
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p1 = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) this.getPointAt(i);
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p2 = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) this.getPointAt(i + 1);
				// Skipping index 0 (and stopping before the last point) keeps the end points,
				// which lie on the vertices, out of the manager.
				if (i != 0)
				{
					linesManager.add(p1);
				}
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line l = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line(p1.x, p1.y, p2.x, p2.y, this);
				linesManager.add(l);
			}
		}

		/// <summary>
		/// Removes in the same order and with the same shape as addToLinesManager. The route must
		/// be unchanged since it was added, or the segments built here differ from the stored ones.
		/// </summary>
		public void removeFromLinesManager(com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager linesManager)
		{
			int n = this.getPointCount();
            for (int i = 0; i < n - 1; i++)
			{
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p1 = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) this.getPointAt(i);
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p2 = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) this.getPointAt(i + 1);
				if (i != 0)
				{
					linesManager.remove(p1);
				}
				// A new Line is built with the same coordinates and owner as the one added before
				// it, rather than reusing the stored instance.
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line l = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line(p1.x, p1.y, p2.x, p2.y, this);
				linesManager.remove(l);
			}
		}

		public override System.String ToString()
		{
			return "edge " + this.myDebugName;
		}

		/// <summary>
		/// The point and icon lists start empty, and groupId 0 leaves the edge ungrouped. vertex1,
		/// srcInject and srcOffset keep the default values of their types until set.
		/// </summary>
		public Edge()
		{
			this.directVertical = false;
			this.reversed = false;
			this.groupId = 0;
			this.yLink = false;
			this.points = new System.Collections.ArrayList();
			this.icons = new System.Collections.ArrayList();
			this.selected = false;
			this.selectedPoint = null;
			this.myDebugName = "";
		}
	}
}

/*
 * Models an edge box that is positioned by its top-left corner and sized by the inherited width
 * and height. Bounds come straight from that corner, and intersection, side segments and painting
 * all work from those bounds, borrowing temporary rectangles from the ObjectManager and returning
 * them. getIncidentSide reports which BoxInfo side code matches when this box's edge lies exactly
 * on another rectangle's edge. positionAccordingTo puts the box flush against a rectangle, clamped
 * along the side it is given.
 */
#pragma warning disable 109


using com.tormera.modules.nlayout.geometry;


using com.tormera.modules.nlayout.graph;


using com.tormera.modules.nlayout.graph.edge;


using com.tormera.modules.nlayout.identification;


namespace com.tormera.modules.impl.nlayout.graph.edge
{
   // Extends com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentBoxImpl
   // Implements com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/EdgeSegmentStableBox;")]
    public class EdgeSegmentStableBoxImpl : EdgeSegmentBoxImpl, EdgeSegmentStableBox
	{
		/// <summary>
		/// Top-left corner, not center; getX and getY return it unchanged.
		/// </summary>
		private int myX;
		private int myY;

		public EdgeSegmentStableBoxImpl():base(3 | 1){}

		public virtual void setX(int x)
		{
			myX = x;
		}
		public virtual void setY(int y)
		{
			myY = y;
		}
		public virtual void setPosition(int x, int y)
		{
			this.myX = x;
			this.myY = y;
		}
		public virtual void setPosition(java.awt.Point position)
		{
			unchecked{if (position != null)
				{
					this.myX = position.x;
					this.myY = position.y;
				}}
		}
		public override int getX()
		{
			unchecked{return this.myX;}
		}
		public override int getY()
		{
			unchecked{return this.myY;}
		}

		public override java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage)
		{
			unchecked{if (storage == null)
				{
					storage = new java.awt.Rectangle(0, 0, 0, 0);
				}
				storage.setBounds(this.myX, this.myY, this.myWidth, this.myHeight);
				return storage;}
		}
		/// <summary>
		/// The template carries only the size; the position starts fresh.
		/// </summary>
		public override EdgeSegment getTemplate()
		{
			unchecked{EdgeSegmentStableBox template = new EdgeSegmentStableBoxImpl();
			template.setSize(this.myWidth, this.myHeight);
			return template;}
		}

		public override bool intersectsWithRectangle(java.awt.Rectangle rect)
		{
			unchecked{if (rect == null)
			{
				return false;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle local = (java.awt.Rectangle)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			// The overlap test is done by BoxInfo.boxesIntersect on this box's own bounds, written
			// into a pooled rectangle.
			bool intersectionFound = BoxInfo.boxesIntersect(this.getBoundsTo(local), rect);
			objectManager.addObject(local);
			return intersectionFound;}
		}
		public override void applyParallelTranslation(java.awt.Point moveVector)
		{
			unchecked{if (moveVector != null)
				{
					this.myX += moveVector.x;
					this.myY += moveVector.y;
				}}
		}
		/// <summary>
		/// Only position and size are copied here; scan also copies the attach permissions.
		/// </summary>
		public override EdgeSegment getCopy()
		{
			unchecked{EdgeSegmentStableBox copy = new EdgeSegmentStableBoxImpl();
			copy.setPosition(this.myX, this.myY);
			copy.setSize(this.myWidth, this.myHeight);
			return copy;}
		}
		public override bool scan(EdgeSegment segment)
		{
			unchecked{bool scanned = base.scan(segment);
			if (!scanned)
			{
				return false;
			}
			EdgeSegmentStableBox box = (EdgeSegmentStableBox) segment;
			this.setPosition(box.getX(), box.getY());
			this.setSize(box.getWidth(), box.getHeight());
			// Permissions are copied through getCopy, so the two boxes do not share them, and null
			// stays null.
			this.setInAttachPermission(box.getInAttachPermission() != null ? box.getInAttachPermission().getCopy() : null);
			this.setOutAttachPermission(box.getOutAttachPermission() != null ? box.getOutAttachPermission().getCopy() : null);
			return true;}
		}

		/// <summary>
		/// Always valid, regardless of position or size.
		/// </summary>
		public override bool isValid()
		{
			unchecked{return true;}
		}

		public virtual PlaneSegment[] getInSegments()
		{
			unchecked{com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle bounds = (java.awt.Rectangle)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			this.getBoundsTo(bounds);
			if (bounds == null)
			{
				return null;
			}
			PlaneSegment[] segments = new PlaneSegment[4];
			// The same four sides as getOutSegments, listed starting from side 18; only the order
			// differs.
			segments[0] = BoxInfo.getSideTo(bounds, (sbyte)18, null);
			segments[1] = BoxInfo.getSideTo(bounds, 12, null);
			segments[2] = BoxInfo.getSideTo(bounds, (sbyte)14, null);
			segments[3] = BoxInfo.getSideTo(bounds, (sbyte)16, null);
			objectManager.addObject(bounds);
			return segments;}
		}
		public virtual PlaneSegment[] getOutSegments()
		{
			unchecked{com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle bounds = (java.awt.Rectangle)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			this.getBoundsTo(bounds);
			if (bounds == null)
			{
				return null;
			}
			PlaneSegment[] segments = new PlaneSegment[4];
			// Out segments start from side 14 and then wrap round through 16, 18 and 12.
			segments[0] = BoxInfo.getSideTo(bounds, (sbyte)14, null);
			segments[1] = BoxInfo.getSideTo(bounds, (sbyte)16, null);
			segments[2] = BoxInfo.getSideTo(bounds, (sbyte)18, null);
			segments[3] = BoxInfo.getSideTo(bounds, 12, null);
			objectManager.addObject(bounds);
			return segments;}
		}

		/// <summary>
		/// Edges must coincide exactly, checked in the order 18, 14, 12, 16; the first match wins.
		/// For example, this box at x = 100 against a box at x = 50 with width 50 gives 18. A null
		/// box or no match gives 77.
		/// </summary>
		public virtual sbyte getIncidentSide(java.awt.Rectangle box)
		{
			unchecked{if (box == null)
			{
				return 77;
			}
			if (this.myX == box.x + box.width)
			{
				return (sbyte)18;
			}
			if (this.myX + this.myWidth == box.x)
			{
				return (sbyte)14;
			}
			if (this.myY == box.y + box.height)
			{
				return 12;
			}
			if (this.myY + this.myHeight == box.y)
			{
				return (sbyte)16;
			}
			return 77;}
		}

		/// <summary>
		/// Clamps centerGuide so the box stays within the side's span. For a vertical side with box
		/// y 0, height 100 and myHeight 20, a guide of 95 becomes 90 and myY becomes 80. Side codes
		/// other than the four handled leave the cross coordinate unchanged.
		/// </summary>
		public virtual void positionAccordingTo(java.awt.Rectangle box, sbyte boxSide, int centerGuide)
		{
			unchecked{if (box == null)
			{
				return ;
			}
			if (BoxInfo.sideIsVertical(boxSide))
			{
				if (centerGuide + this.myHeight / 2 > box.y + box.height)
				{
					centerGuide = box.y + box.height - this.myHeight / 2;
				}
				else
				{
					if (centerGuide - this.myHeight / 2 < box.y)
					{
						centerGuide = box.y + this.myHeight / 2;
					}
				}
				this.myY = centerGuide - this.myHeight / 2;
				if (boxSide == (sbyte)18)
				{
					// Side 18 ends this box exactly at box.x; side 14 starts it at box.x +
					// box.width.
					this.myX = box.x - this.myWidth;
				}
				else
				{
					if (boxSide == (sbyte)14)
					{
						this.myX = box.x + box.width;
					}
				}
			}
			else
			{
				if (centerGuide + this.myWidth / 2 > box.x + box.width)
				{
					centerGuide = box.x + box.width - this.myWidth / 2;
				}
				else
				{
					if (centerGuide - this.myWidth / 2 < box.x)
					{
						centerGuide = box.x + this.myWidth / 2;
					}
				}
				this.myX = centerGuide - this.myWidth / 2;
				if (boxSide == 12)
				{
					// Side 12 ends this box exactly at box.y; side 16 starts it at the box's
					// bottom edge.
					this.myY = box.y - this.myHeight;
				}
				else
				{
					if (boxSide == (sbyte)16)
					{
						this.myY = box.y + box.height;
					}
				}
			}}
		}

		public override string ToString()
		{
			unchecked{return ((((("StableBoxSegment: pos = (" + this.myX) + ", " + this.myY) + "), size = (" + this.myWidth) + ", " + this.myHeight) + ")");}
		}

		public override void paint(GraphicsUtil.Graphics g)
		{
			unchecked{this.paint(g, 1.0f, 1.0f, true, null);}
		}

		public override void paint(GraphicsUtil.Graphics g, float xPropertion, float yPropertion, bool withText, java.awt.Point offset)
		{
			// The offset is added before scaling, so it is scaled along with the position.
			unchecked{int x = com.ms.vjsharp.util.Utilities.floatToInt((float)(this.myX + (offset != null ? offset.x : 0)) * xPropertion);
			int y = com.ms.vjsharp.util.Utilities.floatToInt((float)(this.myY + (offset != null ? offset.y : 0)) * yPropertion);
			int w = com.ms.vjsharp.util.Utilities.floatToInt((float)this.myWidth * xPropertion);
			int h = com.ms.vjsharp.util.Utilities.floatToInt((float)this.myHeight * yPropertion);
			GraphicsUtil.Color prevColor = g.getColor();
			g.setColor(Keys.DC_STABLE_BOX_FILL_COLOR);
			g.fillRect(x, y, w, h);
			g.setColor(Keys.DC_STABLE_BOX_BOUND_COLOR);
			g.drawRect(x, y, w, h);
			// The caller's previous color is restored after the fill and the outline.
			g.setColor(prevColor);}
		}
	}
}

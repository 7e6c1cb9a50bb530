/*
 * Models an edge box that is positioned by its center point instead of its corner. Its turn is the
 * angle of a Rotation (a cos/sin pair) minus a default angle in radians. Bounds, X and Y come from
 * the center and the inherited width and height. Painting takes the unrotated bounds, turns the
 * four corners about the center, then offsets and scales them and draws the outline.
 * attachToLineSegment aligns the box with a line segment and places its center near one end,
 * chosen by the affixment. Temporary geometry objects are borrowed from the shared ObjectManager
 * and handed back after use.
 */
#pragma warning disable 109


using com.tormera.modules.nlayout.geometry;


using com.tormera.modules.nlayout.graph.edge;


using com.tormera.modules.nlayout.identification;


namespace com.tormera.modules.impl.nlayout.graph.edge
{
	 // Extends com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentBoxImpl
	 // Implements com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/EdgeSegmentRotatedBox;")]
    public class EdgeSegmentRotatedBoxImpl : EdgeSegmentBoxImpl, EdgeSegmentRotatedBox
	{
		/// <summary>
		/// Center of the box; the inherited myWidth and myHeight extend half each way from it.
		/// </summary>
		private int myCenterX;
		private int myCenterY;

		/// <summary>
		/// Cos/sin pair for the box's own turn; adjustRotationTo changes this instance in place, so
		/// any object passed to setRotation sees those changes.
		/// </summary>
		private Rotation myRotation;

		/// <summary>
		/// Angle in radians subtracted from myRotation's angle wherever the combined turn is
		/// computed.
		/// </summary>
		private double myDefaultRotation;

		/// <summary>
		/// Affixment accepted only as 1 or 2, shown by ToString as "start" and "end"; it picks
		/// which end of a line attachToLineSegment places the box near.
		/// </summary>
		private sbyte myAffixment;

		/// <summary>
		/// The affixment starts at 2, so a fresh box is placed near the end point of a line.
		/// </summary>
		public EdgeSegmentRotatedBoxImpl():base(16 | 1){
			unchecked{this.myRotation = new Rotation();
			this.myDefaultRotation = 0.0d;
			this.myAffixment = (sbyte)2;}
		}

		public override java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage)
		{
			unchecked{if (storage == null)
				{
					storage = new java.awt.Rectangle(0, 0, 0, 0);
				}
				// Integer division puts odd sizes one unit right of or below the center: center 10
				// and width 5 give x = 8, spanning 8 to 13.
				storage.setBounds(this.myCenterX - this.myWidth / 2, this.myCenterY - this.myHeight / 2, this.myWidth, this.myHeight);
				return storage;}
		}
		public override EdgeSegment getTemplate()
		{
			// The rotation is copied through getCopy, so the template does not share this box's
			// Rotation instance.
			unchecked{EdgeSegmentRotatedBox template = new EdgeSegmentRotatedBoxImpl();
			template.setCenter(this.myCenterX, this.myCenterY);
			template.setSize(this.myWidth, this.myHeight);
			template.setRotation((Rotation)this.myRotation.getCopy());
			template.setDefaultRotation(this.myDefaultRotation);
			template.setAffixment(this.myAffixment);
			return template;}
		}

		public virtual void setCenter(java.awt.Point center)
		{
			unchecked{if (center != null)
				{
					this.myCenterX = center.x;
					this.myCenterY = center.y;
				}}
		}
		public virtual void setCenter(int centerX, int centerY)
		{
			unchecked{this.myCenterX = centerX;
			this.myCenterY = centerY;}
		}
		public virtual int getCenterX()
		{
			unchecked{return this.myCenterX;}
		}
		public virtual void setCenterX(int centerX)
		{
			unchecked{this.myCenterX = centerX;}
		}
		public virtual int getCenterY()
		{
			unchecked{return this.myCenterY;}
		}
		public virtual void setCenterY(int centerY)
		{
			unchecked{this.myCenterY = centerY;}
		}
		public override int getX()
		{
			unchecked{return this.myCenterX - this.myWidth / 2;}
		}
		public override int getY()
		{
			unchecked{return this.myCenterY - this.myHeight / 2;}
		}

		/// <summary>
		/// The angle-difference identity makes this cos(r - d), where r is myRotation's angle and d
		/// is myDefaultRotation. For example, r = d = 90 degrees gives 1.
		/// </summary>
		public virtual double getCosRA()
		{
			unchecked{return this.myRotation.getCos() * java.lang.Math.cos(this.myDefaultRotation) + this.myRotation.getSin() * java.lang.Math.sin(this.myDefaultRotation);}
		}
		/// <summary>
		/// By the same identity this is sin(r - d); rotatePoint uses the same pair.
		/// </summary>
		public virtual double getSinRA()
		{
			unchecked{return this.myRotation.getSin() * java.lang.Math.cos(this.myDefaultRotation) - this.myRotation.getCos() * java.lang.Math.sin(this.myDefaultRotation);}
		}

		public virtual void setRotation(Rotation rotation)
		{
			unchecked{this.myRotation = rotation;}
		}
		public virtual void setDefaultRotation(double angle)
		{
			unchecked{this.myDefaultRotation = angle;}
		}
		public virtual double getDefaultRotation()
		{
			unchecked{return this.myDefaultRotation;}
		}

		public virtual void setAffixment(sbyte affixment)
		{
			// An invalid value is ignored silently, and the previous affixment stays.
			unchecked{if (this.isValidAffixment(affixment))
			{
				this.myAffixment = affixment;
			}}
		}
		public virtual sbyte getAffixment()
		{
			unchecked{return this.myAffixment;}
		}

		private bool isValidAffixment(sbyte affixment)
		{
			return affixment == 1 || affixment == 2;
		}

		/// <summary>
		/// Always reports no overlap, whatever rectangle is passed.
		/// </summary>
		public override bool intersectsWithRectangle(java.awt.Rectangle rect)
		{
			unchecked{return false;}
		}
		/// <summary>
		/// Only the center moves; the rotation and size stay as they are.
		/// </summary>
		public override void applyParallelTranslation(java.awt.Point moveVector)
		{
			unchecked{if (moveVector != null)
				{
					this.myCenterX += moveVector.x;
					this.myCenterY += moveVector.y;
				}}
		}
		public override EdgeSegment getCopy()
		{
			unchecked{EdgeSegmentRotatedBox copy = new EdgeSegmentRotatedBoxImpl();
			copy.setCenter(this.myCenterX, this.myCenterY);
			copy.setSize(this.myWidth, this.myHeight);
			// A null rotation passes through as null rather than being copied.
			copy.setRotation(this.myRotation != null ? (Rotation)this.myRotation.getCopy() : null);
			copy.setDefaultRotation(this.myDefaultRotation);
			copy.setAffixment(this.myAffixment);
			return copy;}
		}

		public override bool scan(EdgeSegment segment)
		{
			// The segment is cast and its state copied only when base.scan accepts it; otherwise
			// nothing here changes.
			unchecked{bool scanned = base.scan(segment);
			if (!scanned)
			{
				return false;
			}
			EdgeSegmentRotatedBox box = (EdgeSegmentRotatedBox) segment;
			this.setCenter(box.getCenterX(), box.getCenterY());
			this.setSize(box.getWidth(), box.getHeight());
			// The new rotation adds the default angle back to the source's combined angle, since
			// the default angle is copied below as well.
			this.setRotation(new Rotation(box.getCosRA() * java.lang.Math.cos(box.getDefaultRotation()) - box.getSinRA() * java.lang.Math.sin(box.getDefaultRotation()), box.getSinRA() * java.lang.Math.cos(box.getDefaultRotation()) + box.getCosRA() * java.lang.Math.sin(box.getDefaultRotation())));
			// The default angle is copied after the rebuilt rotation, so getCosRA and getSinRA on
			// this box match the source's.
			this.setDefaultRotation(box.getDefaultRotation());
			this.setAffixment(box.getAffixment());
			return true;}
		}
		public override void paint(GraphicsUtil.Graphics g)
		{
			unchecked{this.paint(g, 1.0f, 1.0f, true, null);}
		}

		public override void paint(GraphicsUtil.Graphics g, float xProportion, float yProportion, bool withText, java.awt.Point offset)
		{
			unchecked{
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle bounds = this.getBoundsTo((java.awt.Rectangle)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			// Zero width or height is replaced by 16 and centered on the old edge: x = 100 with
			// width 0 becomes x = 92 with width 16.
			int cornerSize = 8 << 1;
			if (bounds.width == 0)
			{
				bounds.width = cornerSize;
				bounds.x = bounds.x - cornerSize / 2;
			}
			if (bounds.height == 0)
			{
				bounds.height = cornerSize;
				bounds.y = bounds.y - cornerSize / 2;
			}
			// The corners are joined first to second to third to fourth and back to first. That
			// order draws the outline rather than crossing diagonals.
			java.awt.Point firstCorner = BoxInfo.getCornerTo(bounds, (sbyte)11, null);
			java.awt.Point secondCorner = BoxInfo.getCornerTo(bounds, (sbyte)13, null);
			java.awt.Point fourthCorner = BoxInfo.getCornerTo(bounds, (sbyte)17, null);
			java.awt.Point thirdCorner = BoxInfo.getCornerTo(bounds, (sbyte)15, null);
			// Corners are turned about the model-space center before the offset and scale are
			// applied, because rotatePoint uses myCenterX and myCenterY.
			this.rotatePoint(firstCorner);
			this.rotatePoint(secondCorner);
			this.rotatePoint(fourthCorner);
			this.rotatePoint(thirdCorner);
			if (offset != null)
			{
				firstCorner.translate(offset.x, offset.y);
				secondCorner.translate(offset.x, offset.y);
				thirdCorner.translate(offset.x, offset.y);
				fourthCorner.translate(offset.x, offset.y);
			}
			// The scale multiplies absolute coordinates, so the offset added above is scaled as
			// well.
			this.scalePoint(firstCorner, xProportion, yProportion);
			this.scalePoint(secondCorner, xProportion, yProportion);
			this.scalePoint(fourthCorner, xProportion, yProportion);
			this.scalePoint(thirdCorner, xProportion, yProportion);
			g.drawLine(firstCorner.x, firstCorner.y, secondCorner.x, secondCorner.y);
			g.drawLine(secondCorner.x, secondCorner.y, thirdCorner.x, thirdCorner.y);
			g.drawLine(thirdCorner.x, thirdCorner.y, fourthCorner.x, fourthCorner.y);
			g.drawLine(fourthCorner.x, fourthCorner.y, firstCorner.x, firstCorner.y);
			// The pooled rectangle goes back to the ObjectManager after drawing.
			objectManager.addObject(bounds);
			}
		}
		private void scalePoint(java.awt.Point point, float xProportion, float yProportion)
		{
			unchecked{point.x = com.ms.vjsharp.util.Utilities.floatToInt((float)point.x * xProportion);
			point.y = com.ms.vjsharp.util.Utilities.floatToInt((float)point.y * yProportion);}
		}

		/// <summary>
		/// Turns the box to the segment's direction angle phi less 90 degrees, since cos(phi - 90)
		/// = sin phi and sin(phi - 90) = -cos phi. It returns false and leaves myRotation untouched
		/// when the line is not valid.
		/// </summary>
		private bool adjustRotationTo(PlaneSegment segment)
		{
			unchecked{ com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			PlaneLine line = (PlaneLine)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
			line.setGeneratrixPoints(segment.getStartPoint(), segment.getEndPoint());
			try
			{
				if (!line.isValid())
				{
					return false;
				}
				this.myRotation.setCos(line.sinPHY());
				this.myRotation.setSin(-1.0d * line.cosPHY());
				return true;
			}
			finally
			{
				// The finally block returns the pooled line to the ObjectManager on both the
				// early-false path and the success path.
				objectManager.addObject(line);
			}
			}
		}

		public virtual void attachToLineSegment(java.awt.Point start, java.awt.Point end)
		{
			unchecked{if (start == null || end == null)
			{
				return ;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			PlaneSegment planeSegment = (PlaneSegment)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)));
			planeSegment.setBoundPoints(start, end);
			// The result is ignored, so a degenerate segment keeps the previous rotation while the
			// center is still placed.
			this.adjustRotationTo(planeSegment);
			// The ratio is the box's half width over the segment length, capped at 1. Width 20 on
			// a segment from (0,0) to (100,0) gives 0.1. Affixment 1 then puts the center at
			// (10,0), and affixment 2 puts it at (90,0).
			double ratio = java.lang.Math.min((double)this.myWidth / 2.0d / GraphicalUtil.distance(start, end), 1.0d);
			if (this.myAffixment == (sbyte)1)
			{
				this.myCenterX = com.ms.vjsharp.util.Utilities.doubleToInt((double)start.x * (1.0d - ratio) + (double)end.x * ratio);
				this.myCenterY = com.ms.vjsharp.util.Utilities.doubleToInt((double)start.y * (1.0d - ratio) + (double)end.y * ratio);
			}
			else
			{
				if (this.myAffixment == (sbyte)2)
				{
					this.myCenterX = com.ms.vjsharp.util.Utilities.doubleToInt((double)start.x * ratio + (double)end.x * (1.0d - ratio));
					this.myCenterY = com.ms.vjsharp.util.Utilities.doubleToInt((double)start.y * ratio + (double)end.y * (1.0d - ratio));
				}
			}
			// The pooled segment is handed back once the center has been computed.
			objectManager.addObject(planeSegment);}
		}
		/// <summary>
		/// Moves p into center-relative coordinates, turns it by the combined angle, and moves it
		/// back. With cos 0 and sin 1, a point 10 to the right of the center ends up 10 below it
		/// (positive y).
		/// </summary>
		public virtual void rotatePoint(java.awt.Point p)
		{
			unchecked{if (p == null)
			{
				return ;
			}
			p.x = p.x - this.myCenterX;
			p.y = p.y - this.myCenterY;
			double cos;
			double sin;
			// The zero-angle branch only skips the trig calls; the else branch gives the same
			// values as getCosRA and getSinRA.
			if (this.myDefaultRotation == 0.0d)
			{
				cos = this.myRotation.getCos();
				sin = this.myRotation.getSin();
			}
			else
			{
				cos = this.myRotation.getCos() * java.lang.Math.cos(this.myDefaultRotation) + this.myRotation.getSin() * java.lang.Math.sin(this.myDefaultRotation);
				sin = this.myRotation.getSin() * java.lang.Math.cos(this.myDefaultRotation) - this.myRotation.getCos() * java.lang.Math.sin(this.myDefaultRotation);
			}
			double rotatedX = (double)p.x * cos - (double)p.y * sin;
			double rotatedY = (double)p.y * cos + (double)p.x * sin;
			// The rotated offsets are converted to int through Utilities.doubleToInt before the
			// center is added back.
			p.x = com.ms.vjsharp.util.Utilities.doubleToInt(rotatedX) + this.myCenterX;
			p.y = com.ms.vjsharp.util.Utilities.doubleToInt(rotatedY) + this.myCenterY;}
		}

		public override string ToString()
		{
			unchecked{return ((("RBox: cen=(" + this.myCenterX) + "," + this.myCenterY) + "),sz=(" + this.myWidth + "x" + this.myHeight) + "),rot=" + this.myRotation + ", " + "affx=" + this.affixmentToString(this.myAffixment);}
		}

		/// <summary>
		/// Any value other than 1 or 2 prints as "unknown".
		/// </summary>
		private string affixmentToString(sbyte affixment)
		{
			switch (affixment)
			{
				case 1:
				{
					return "start";
				}

				case 2:
				{
					return "end";
				}

				default:
				{
					return "unknown";
				}
			}
		}
	}
}

/*
 * Holds the layout state of one vertex: a guide point, its distances to the four sides of the box,
 * and its layer, relative position, weight, dummy flag and component id. The real top-left corner
 * is the guide point minus the left and top distances, and width and height are the sums of
 * opposite distances. So moving the guide point moves the box, and growing a distance changes its
 * size. Coordinate reads, writes and moves of the guide point go through CoordinateManager. The
 * L/T/R/B distance getters read SugiyamaAlgorithm.ourHierarchyDirection and swap axes when it is
 * off.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Together.Diagram.Layout;
namespace com.tormera.modules.impl.nlayout.alg.old.structure
{
	public class SVertexInfo
	{
		/// <summary>
		/// The guide point (guideX, guideY) lies inside the box at leftDistance from its left edge
		/// and topDistance from its top edge.
		/// </summary>
		private int guideX, guideY, leftDistance, bottomDistance;
		private int topDistance, rightDistance;
		private bool dummy;
		private com.tormera.modules.nlayout.identification.GraphElementId ccId;
		/// <summary>
		/// Both start at -1, the same value as BAD_LAYER_NO and UNDEFINED_POSITION.
		/// </summary>
		private int layerNo;
		private int relativePosition;
		private float weight;
		
		
		public const int BAD_LAYER_NO = - 1;
		public const int UNDEFINED_POSITION = - 1;
		public const float DEFAULT_WIGHT = ((float) 0.0);
		public const float DEFAULT_FORCE_VALUE = ((float) 0.0);
		public const int BAD_COORDINATE = - 2147483648;
		public const int DEFAULT_DISTANCE = 0;
		
		public SVertexInfo(int boxWidth, int boxHeight):this(false, boxWidth, boxHeight)
		{
		}

		public SVertexInfo(bool isDummy, int boxWidth, int boxHeight)
		{
			guideX = DEFAULT_DISTANCE;
			guideY = DEFAULT_DISTANCE;
			leftDistance = DEFAULT_DISTANCE;
			bottomDistance = DEFAULT_DISTANCE;
			topDistance = DEFAULT_DISTANCE;
			rightDistance = DEFAULT_DISTANCE;
			dummy = false;
			ccId = null;
			layerNo = - 1;
			relativePosition = - 1;
			weight = DEFAULT_WIGHT;
			dummy = isDummy;

			//adjust some data
			float ZERO = DEFAULT_DISTANCE;
			float HALF = java.lang.Float.parseFloat("0.5");
			float FULL = 1;

			// The alignment setting picks where the guide point starts: 1 puts it at the top-left
			// corner, 4 at the bottom-right corner, and any other value at the center.
			if (SugiyamaAlgorithm.ourVertexAlignment == 1)
				computeDistances(boxWidth, boxHeight, ZERO, ZERO);
			else if (SugiyamaAlgorithm.ourVertexAlignment == 4)
				computeDistances(boxWidth, boxHeight, FULL, FULL);
			else
				computeDistances(boxWidth, boxHeight, HALF, HALF);
		}
		
		/// <summary>
		/// For a 10x6 box at ratio 0.5 this gives left 5, right 5, top 3, bottom 3 and guide (5,
		/// 3), so the real corner starts at (0, 0). Right and bottom are taken as the remainders,
		/// so each pair always adds back up to the full width or height.
		/// </summary>
		private void  computeDistances(int width, int height, float xRatio, float yRatio)
		{
			leftDistance = com.ms.vjsharp.util.Utilities.floatToInt(width * xRatio);
			rightDistance = width - leftDistance;
			
			topDistance = com.ms.vjsharp.util.Utilities.floatToInt(height * yRatio);
			bottomDistance = height - topDistance;
			
			guideX = leftDistance;
			guideY = topDistance;
		}
		
		public virtual int getLayerNo()
		{
			return layerNo;
		}
		
		public virtual void  setLayerNo(int layerNo)
		{
			this.layerNo = layerNo;
		}
		
		public virtual void  setRelativePosition(int relativePosition)
		{
			this.relativePosition = relativePosition;
		}
		
		public virtual int getRelativePosition()
		{
			return relativePosition;
		}
		
		public virtual void  setWeight(float weight)
		{
			this.weight = weight;
		}
		
		public virtual float getWeight()
		{
			return weight;
		}
		
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getCCId()
		{
			return ccId;
		}
		
		public virtual void  setCCId(com.tormera.modules.nlayout.identification.GraphElementId ccId)
		{
			this.ccId = ccId;
		}
		
		/// <summary>
		/// The guide point is passed to CoordinateManager as a Point, and both its coordinates are
		/// copied back, since that call may change either of them.
		/// </summary>
		public virtual void  setX(int x)
		{
			java.awt.Point p = new java.awt.Point(guideX, guideY);
			CoordinateManager.setX(p, x);

			guideX = p.x;
			guideY = p.y;
		}
		
		public virtual int getX()
		{
			return CoordinateManager.getX(guideX, guideY);
		}
		
		public virtual void  setY(int y)
		{
			java.awt.Point p = new java.awt.Point(guideX, guideY);
			CoordinateManager.setY(p, y);

			guideX = p.x;
			guideY = p.y;
		}
		
		public virtual int getY()
		{
			return CoordinateManager.getY(guideX, guideY);
		}
		
		/// <summary>
		/// With guide (5, 3) and distances left 5 and top 3, this gives 0 for x and 0 for y.
		/// </summary>
		public virtual int getRealX()
		{
			return guideX - leftDistance;
		}
		
		public virtual int getRealY()
		{
			return guideY - topDistance;
		}
		
		public virtual java.awt.Point getRealPosition()
		{
			return new java.awt.Point(getRealX(), getRealY());
		}
		
		public virtual int getWidth()
		{
			return leftDistance + rightDistance;
		}
		
		public virtual int getHeight()
		{
			return topDistance + bottomDistance;
		}
		
		/// <summary>
		/// Returns the larger horizontal side, for example 7 for left 3 and right 7.
		/// </summary>
		public virtual int getXDistance()
		{
			return System.Math.Max(leftDistance, rightDistance);
		}
		
		/// <summary>
		/// These four getters give the distances in layout terms: with the direction flag off, left
		/// and top trade places and so do right and bottom, which views the box transposed.
		/// </summary>
		public virtual int getLDistance()
		{
			if (SugiyamaAlgorithm.ourHierarchyDirection)
				return leftDistance;
			else
				return topDistance;
		}
		
		public virtual int getTDistance()
		{
			if (SugiyamaAlgorithm.ourHierarchyDirection)
				return topDistance;
			else
				return leftDistance;
		}
		
		public virtual int getRDistance()
		{
			if (SugiyamaAlgorithm.ourHierarchyDirection)
				return rightDistance;
			else
				return bottomDistance;
		}
		
		public virtual int getBDistance()
		{
			if (SugiyamaAlgorithm.ourHierarchyDirection)
				return bottomDistance;
			else
				return rightDistance;
		}

		/// <summary>
		/// Any side that is not matched falls through to the left distance. Each result is clamped
		/// at zero, so left 5 with an additional -8 becomes 0. Growing a side moves the real corner
		/// only for left and top, because the guide point stays put.
		/// </summary>
		public virtual void  increaseDistance(System.SByte side, int additional)
		{
			switch (side)
			{
				
				case (sbyte) VertexIdentifier.LEFT:
				default:  leftDistance = System.Math.Max(0, leftDistance + additional); break;
				
				case (sbyte) VertexIdentifier.TOP:  topDistance = System.Math.Max(0, topDistance + additional); break;
				
				case (sbyte) VertexIdentifier.BOTTOM:  bottomDistance = System.Math.Max(0, bottomDistance + additional); break;
				
				case (sbyte) VertexIdentifier.RIGHT:  rightDistance = System.Math.Max(0, rightDistance + additional); break;
				}
		}
		
		public virtual bool isDummy()
		{
			return dummy;
		}
		
		public virtual java.awt.Rectangle  getBounds()
		{
			java.awt.Point realVertexPos = getRealPosition();
			return new java.awt.Rectangle(realVertexPos.x, realVertexPos.y, getWidth(), getHeight());
		}
		
		/// <summary>
		/// Only the guide point moves; the distances are unchanged, so the box keeps its size.
		/// </summary>
		public virtual void  move(java.awt.Point moveVector)
		{
			java.awt.Point p = new java.awt.Point(guideX, guideY);
			CoordinateManager.move(p, moveVector);

			guideX = p.x;
			guideY = p.y;
		}
		
		/// <summary>
		/// Only grows the right and bottom sides, enough for the box to reach the far edges of
		/// correction, as measured through CoordinateManager.getX and getY. For example, if
		/// correction ends at 20 and the vertex ends at 15, the right distance grows by 5; if
		/// correction ends inside the box, nothing changes.
		/// </summary>
		public virtual void  mergeBounds(java.awt.Point realVertexPosition, java.awt.Rectangle correction)
		{
			java.awt.Point realCorPos = correction.getLocation();
			
			increaseDistance(VertexIdentifier.RIGHT, System.Math.Max(0, CoordinateManager.getX(realCorPos) + correction.width - (CoordinateManager.getX(realVertexPosition) + getWidth())));
			increaseDistance(VertexIdentifier.BOTTOM, System.Math.Max(0, CoordinateManager.getY(realCorPos) + correction.height - (CoordinateManager.getY(realVertexPosition) + getHeight())));
		}
		
		public  override System.String ToString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer("SVertexInfo:[dummy=");
			buf.append(dummy);
			buf.append(";layerNo=");
			buf.append(layerNo);
			buf.append(";weight=");
			buf.append(weight);
			buf.append(";relPos=");
			buf.append(relativePosition);
			buf.append(";guidePos=(");
			buf.append(guideX);
			buf.append(",");
			buf.append(guideY);
			buf.append(")");
			buf.append(";dist(l,t,r,b)=("); buf.append(leftDistance); buf.append(", "); buf.append(topDistance); buf.append(", "); buf.append(rightDistance); buf.append(", "); buf.append(bottomDistance); buf.append(")");
			buf.append("; belongs to "); buf.append((System.Object) (ccId)); buf.append(" cc.");
			buf.append("]\n");
			return buf.ToString();
		}
		
		/// <summary>
		/// Real x plus width: the right edge of the box, for example 0 + 10 = 10.
		/// </summary>
		public virtual int getPaintableXBound()
		{
			return getRealX() + getWidth();
		}
		
		public virtual int getPaintableYBound()
		{
			return getRealY() + getHeight();
		}

		#region ICloneable Members
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}

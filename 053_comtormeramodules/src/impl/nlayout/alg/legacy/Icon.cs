/*
 * Models a layout icon: a rectangle tied to one segment of a parent Edge, with codes for where it
 * sits along the edge (horizontal) and beside it (vertical). It also carries a processed flag, a
 * selection flag, a user object, an optional base point and an optional inner vector. A directed
 * icon keeps the sine and cosine of a line as its orientation; an undirected one keeps angle zero
 * (sin 0, cos 1). Shifting and transposing update the base point and inner vector together with
 * the rectangle so they stay aligned.
 */
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
using com.tormera.modules.impl.nlayout.alg.legacy.service.layout;
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	
	public class Icon : GRectangle, LayoutIcon, Processible
	{
		public const int NearSrcPos = 1;
		public const int NearDstPos = 2;
		public const int MediumPos = 3;
		public const int AboveLeftPos = 10;
		public const int UnderLeftPos = 11;
		public const int AboveRightPos = 12;
		public const int UnderRightPos = 13;
		public const int AsidePos = 14;
		public const int OnPos = 15;
		/// <summary>
		/// These hide the base constants and reuse values 10 and 13, so a vertical code of 10 or 13
		/// reads the same as AboveLeftPos or UnderRightPos.
		/// </summary>
		public new const int AbovePos = 10;
		public new const int UnderPos = 13;
		
		private System.Object mData;
		
		private bool processed;
		private bool directedFlag;
		private int horPosition;
		private int vertPosition;
		private int distCorrection;
		private bool grouped;
		private bool myIsSelected;
		private Point innerVector;
		private Point basePoint;
		/// <summary>
		/// Together with segment, this picks the line the directed sine and cosine are measured on:
		/// the points at indices segment and segment + 1 of this edge.
		/// </summary>
		private Edge parent;
		private int segment;
		public System.String myDebugName;
		
		public Icon():base(0, 0, 0, 0, 0f, 0f, null)
		{
			grouped = false;
			distCorrection = 0;
			directedFlag = false;
			myIsSelected = false;
			innerVector = null;
			basePoint = null;
			myDebugName = "";
			setObject(this);
		}
		
		public void  setDirected(bool f)
		{
			directedFlag = f;
		}
		
		public void  setGrouped(bool f)
		{
			grouped = f;
		}
		
		public void  setHorPos(int pos)
		{
			horPosition = pos;
		}
		
		public void  setVertPos(int pos)
		{
			vertPosition = pos;
		}
		
		public void  setIconsDistCorrection(int correction)
		{
			distCorrection = correction;
		}
		
		public bool isDirected()
		{
			return directedFlag;
		}
		
		public bool isGrouped()
		{
			return grouped;
		}

        public int getHorPos()
        {
			return horPosition;
		}
		
		public int getVertPos()
		{
			return vertPosition;
        }

        public int getIconsDistCorrection()
        {
            return distCorrection;
        }

		public void  setSelected(bool f)
		{
			myIsSelected = f;
		}
		
		public bool isSelected()
		{
			return myIsSelected;
		}
		
		public LayoutPoint getBasePoint()
		{
			return basePoint;
		}
		
		public LayoutPoint getInnerVector()
		{
			return innerVector;
		}
		
		/// <summary>
		/// Measures from the segment's end point back to its start point. For start (0,0) and end
		/// (3,4), dX = -3, dY = -4, length 5, so the result is -0.8. Needs a parent to be set and a
		/// point at segment + 1.
		/// </summary>
		public float getDirectedSin()
		{
			Point begPoint, endPoint;
			
			endPoint = parent.getPointAt(segment + 1);
			begPoint = parent.getPointAt(segment);
			int dX = begPoint.x - endPoint.x;
            int dY = begPoint.y - endPoint.y;
            if ((dX == 0) && (dY == 0)) return 0.0f;
			float length = (float) System.Math.Sqrt(dX * dX + dY * dY);
			
			return dY / length;
		}
		
		public float getDirectedCos()
		{
			Point begPoint, endPoint;
			
			endPoint = parent.getPointAt(segment + 1);
			begPoint = parent.getPointAt(segment);
			
			int dX = begPoint.x - endPoint.x;
            int dY = begPoint.y - endPoint.y;
            // For a zero-length segment this returns cos 1, matching the sine getter's 0, so the
            // angle counts as zero.
            if ((dX == 0) && (dY == 0)) return 1.0f;
			float length = (float) System.Math.Sqrt(dX * dX + dY * dY);
			
			return dX / length;
		}
		
		public virtual void  setUserObject(System.Object obj)
		{
			mData = obj;
		}
		
		public virtual System.Object getUserObject()
		{
			return mData;
		}
		
		public void  process()
		{
			processed = true;
		}
		
		public void  unprocess()
		{
			processed = false;
		}
		
		public bool isProcessed()
		{
			return processed;
		}
		
		public Edge getParent()
		{
			return parent;
		}
		
		public void  setParent(Edge edge)
		{
			parent = edge;
		}
		
		public int getSegment()
		{
			return segment;
		}
		
		public void  setSegment(int segment)
		{
			this.segment = segment;
		}
		/// <summary>
		/// Equality is reference identity only; two icons with equal geometry are still different.
		/// </summary>
		public sealed override bool Equals(System.Object obj)
		{
			return (obj == this);
		}
		
		public void  setBasePoint(Point p)
		{
			basePoint = p;
		}
		
		public void  setInnerVector(Point v)
		{
			innerVector = v;
		}
        
		public void  setInnerVector(int x, int y)
		{
			innerVector = new Point(x, y);
		}
		
		/// <summary>
		/// Unlike getDirectedSin and getDirectedCos, this measures from p1 to p2. Undirected icons
		/// and zero-length lines both fall back to sin 0, cos 1.
		/// </summary>
		public void  setSinCosForLine(Point p1, Point p2)
		{
			if (isDirected())
			{
				int dX = p2.x - p1.x;
                int dY = p2.y - p1.y;
                if ((dX == 0) && (dY == 0))
                {
                    setSin(0.0f);
                    setCos(1.0f);
                    return ;
                }
				float length = (float) System.Math.Sqrt(dX * dX + dY * dY);
				
				setSin(dY / length);
				setCos(dX / length);
			}
			else
			{
				setSin(0.0f);
				setCos(1.0f);
			}
		}
		
		/// <summary>
		/// The base point is an absolute position, so it moves with the rectangle. The inner vector
		/// is left as it is.
		/// </summary>
		public sealed override void  shift(int dx, int dy)
		{
			base.shift(dx, dy);
			if (basePoint != null)
			{
				basePoint.shift(dx, dy);
			}
		}
		
		/// <summary>
		/// Swaps the x and y axes. The base point and inner vector are transposed as well, so they
		/// stay in the same frame as the rectangle.
		/// </summary>
		public sealed override void  transponate()
		{
			int x = getX();
			int y = getY();
			
			int w = getWidth();
			int h = getHeight();
			
			if (!isDirected())
			{
				setX(y);
				setY(x);
				
				setWidth(h);
				setHeight(w);
			}
			else
			{
				float Sin = getSin();
				float Cos = getCos();
				
				// The new corner is offset by the height along the stored direction, and Floor(v +
				// 0.5) rounds to nearest. Example: x=10, y=20, h=4, cos=1, sin=0 gives new x 24
				// and new y 10. Width and height are kept, and sin and cos are swapped.
				setX((int) System.Math.Floor((y + h * Cos) + 0.5f));
				setY((int) System.Math.Floor((x - h * Sin) + 0.5f));
				
				setSin(Cos);
				setCos(Sin);
			}
			
			if (basePoint != null)
			{
				basePoint.transponate();
			}

			if (innerVector != null)
			{
				innerVector.transponate();
			}
		}
		
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append("icon ").Append(myDebugName).ToString();
		}
	}
}

/*
 * Places vertices that have no links beside what a RightBound already records. Both public methods
 * set the shared fields and run one private pass. Every linkless vertex is added to the RightBound
 * after it is handled, and to the LinesManager when one was given, so later vertices avoid it.
 */
using java.util;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public sealed class LonelyVerticesLayouter
	{
		private Optioner myOptions;
		private Vector verts;
		private RightBound rBound;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager linesManager;
		private Paging myPaging;
		private int maxX = 0;
		private int yBottom = 0;
		private int shiftBetweenVerts;

		public LonelyVerticesLayouter(Optioner optioner)
		{
			myOptions = optioner;
			shiftBetweenVerts=myOptions.rightBoundStep;
			verts = null;
			rBound = null;
			linesManager=null;
			if (myOptions.pagingFlag)
			{
				myPaging = new Paging(myOptions);
			}
		}


		public void layoutLonelyVertices(Vector verticesArray, RightBound startX)
		{
			verts = verticesArray;
			rBound = startX;
			linesManager = null;
			layoutLonelyVertices(false);
		}

		public void layoutLonelyVerticesForIncremental(Vector verticesArray, RightBound startX, com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager linesManager)
		{
			verts = verticesArray;
			rBound = startX;
			this.linesManager = linesManager;
			layoutLonelyVertices(true);
		}

		private void layoutLonelyVertices(bool forCorrection)
		{
			for (int i = 0; i < verts.size(); i++)
			{
				Vertex v = (Vertex)verts.elementAt(i);
				if (v.myNumberOfLinks == 0)
				{
					// In incremental mode an unselected vertex the lines manager reports as
					// incorrect is only moved right, by a positive shift; selected vertices, and
					// all vertices in the other mode, get a fresh position.
					if (forCorrection && (!v.isSelected()))
					{
						if (!linesManager.isCorrect(v))
						{
							int x = rBound.calculateShift(v);
							if (x > 0)
							{
								int x1 = v.getLeft() + x;
								if (myOptions.pagingFlag)
								{
									int leftX = System.Math.Max(myOptions.startX, x1 - myOptions.nComponentsSpace + myOptions.nMinComponentsSpace);
									x1 = myPaging.paginate(x1, v.getWidth(), leftX, int.MaxValue, false);
								}
								v.setX(x1);
							}
						}
					}
					else
					{
					 
						maxX = rBound.getMaxX(0, int.MaxValue);
						yBottom = System.Math.Max(rBound.getBottom(), myOptions.startY);

						getMinBoundPosition(v);
					}
					rBound.add(v);
					if (linesManager != null)
					{
						linesManager.add(v);
					}
				}
			}
		}

		/// <summary>
		/// Scans rows from startY in steps of rightBoundStep until past the bottom, taking x as the
		/// bound's shift for the vertex at x 0. A spot inside the current extent is taken at once;
		/// otherwise it keeps the smallest overflow along x when maxX exceeds yBottom, else along
		/// y. Example: startY 0, step 20 and yBottom 50 try rows 0, 20, 40 and 60.
		/// </summary>
		private void getMinBoundPosition(Vertex v)
		{
			int vHeight = v.getHeight();
			int vWidth = v.getWidth();
			int bestX = int.MinValue;
			int bestY = int.MinValue;
			int delta_1 = int.MaxValue;

			for (int y = myOptions.startY; y < yBottom + shiftBetweenVerts; y += shiftBetweenVerts)
			{
				if (myOptions.pagingFlag)
				{
					y = myPaging.paginate(y, vHeight, y, int.MaxValue, true);
				}
				v.setY(y);
				v.setX(0);

				int x = rBound.calculateShift(v);

				if (myOptions.pagingFlag)
				{
					int leftX = System.Math.Max(myOptions.startX, x - myOptions.nComponentsSpace + myOptions.nMinComponentsSpace);
					x = myPaging.paginate(x, vWidth, leftX, int.MaxValue, false);
				}

				int delta_x = (x + vWidth + myOptions.nComponentsSpace) - maxX;
				int delta_y = (y + vHeight + myOptions.nComponentsSpace) - yBottom;

				if (delta_x < 0 && delta_y < 0)
				{
					v.setX(x);
					return;
				}
				else
				{
					if (maxX > yBottom)
					{
						if (delta_1 > delta_x)
						{
							delta_1 = delta_x;
							bestX = x;
							bestY = y;
						}
					}

					else if (delta_1 > delta_y)
					{
						delta_1 = delta_y;
						bestX = x;
						bestY = y;
					}
				}
			}

			v.setX(bestX);
			v.setY(bestY);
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
	}
}

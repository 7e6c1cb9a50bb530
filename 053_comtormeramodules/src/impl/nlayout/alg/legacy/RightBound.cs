/*
 * Tracks the right edge of everything already placed, as horizontal bands of rightBoundStep height
 * starting at y = 0. Each entry in fields holds the largest x occupied in its band. Vertices, edge
 * segments and icons go through insert, which pads them by nComponentsSpace and clears the query
 * cache. calculateShift then reports how far another object must move right to clear that edge, a
 * positive result meaning overlap. shift moves the bands, the totals and the cache together, so
 * cached answers stay valid.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
   using System;
   using System.Collections;
   using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
   
   sealed public class RightBound : Object
   {
      private Optioner optioner;
      private int startX, rightBoundStep;
      private System.Collections.ArrayList fields;
      /// <summary>
      /// x is the largest value in any band, or startX when none is larger. A prevTopSegment of -1
      /// marks the getMaxX cache as empty; otherwise xrecalc is the maximum over bands
      /// prevTopSegment to prevBottomSegment.
      /// </summary>
      private int x, prevTopSegment, prevBottomSegment, xrecalc;
      public RightBound(Optioner optioner, int startX)
      {
         fields = new System.Collections.ArrayList();
         this.optioner = optioner;
         this.startX = startX;
         this.rightBoundStep = this.optioner.rightBoundStep;
         this.x = this.startX;
         this.prevTopSegment = - 1;
      }
      
      public void  shift(int shiftx)
      {
         for (int p = 0; p < fields.Count; p++)
            ((MyInteger) fields[p]).value += shiftx;
         startX += shiftx;
         x += shiftx;
         if (prevTopSegment >= 0)
            xrecalc += shiftx;
      }
      
      public void add(Vertex v)
      {
         // Adds the vertex as a vertical segment at its right side, widened by its right, top and
         // bottom extents.
         int maxX = v.getRight() + v.rightExt;
         int yTop = v.getTop() - v.topExt;
         int yBottom = v.getBottom() + v.bottomExt;
         insert(maxX, yTop, maxX, yBottom);
      }
      
      public void add(Edge e)
      {
         for (int i = 0; i < e.getPointCount() - 1; i++)
         {
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p1 = e.getPointAt(i);
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p2 = e.getPointAt(i + 1);
            insert(p1.x, p1.y, p2.x, p2.y);
         }
      }
      
      public void add(Icon i)
      {
         int x = i.getRight();
         int ytop = i.getTop();
         int ybottom = i.getBottom();
         insert(x, ytop, x, ybottom);
      }
      
      /// <summary>
      /// Negative ys become 0, and the order of the two ys does not matter. Example with step 20
      /// and 10 bands: y 0 to 250 gives bands 0 to 12, which cover all bands, so the overall x is
      /// returned; y 300 starts past the last band, so startX is returned.
      /// </summary>
      public int getMaxX(int y1, int y2)
      {
         y1 = System.Math.Max(y1, 0);
         y2 = System.Math.Max(y2, 0);
         int yymin = System.Math.Min(y1, y2);
         int yymax = System.Math.Max(y1, y2);
         int yTop = yymin / rightBoundStep;
         int yBottom = yymax / rightBoundStep;
         if (yTop == 0 && yBottom >= fields.Count - 1)
            return x;
         if (yTop >= fields.Count)
            return startX;
         // Bands past the end hold nothing yet, so the range is cut to the bands that exist.
         yBottom = System.Math.Min(yBottom, fields.Count - 1);
         if (prevTopSegment == yTop && prevBottomSegment == yBottom)
            return xrecalc;
         int xmax;
         // A range over more than four bands that overlaps the cached range by more than half gets
         // an incremental scan: only the bands outside the cached range are read. The overlap lies
         // inside the cached range, so no band in it can exceed xrecalc. The overlap is therefore
         // scanned only while the partial maximum is still below xrecalc, stopping as soon as it
         // reaches it.
         if (yBottom - yTop > 4 && prevTopSegment >= 0)
         {
            int maxSegment = System.Math.Max(yTop, prevTopSegment);
            int minSegment = System.Math.Min(yBottom, prevBottomSegment);
            if (2 * (minSegment - maxSegment) > yBottom - yTop)
            {
               xmax = startX;
               for (int i = yTop; i < prevTopSegment; i++)
               {
                  MyInteger bfield = (MyInteger) fields[i];
                  xmax = System.Math.Max(xmax, bfield.value);
               }
               for (int i = prevBottomSegment + 1; i <= yBottom; i++)
               {
                  MyInteger tfield = (MyInteger) fields[i];
                  xmax = System.Math.Max(xmax, tfield.value);
               }
               if (xmax < xrecalc)
               {
                  for (int i = maxSegment; i <= minSegment; i++)
                  {
                     MyInteger infield = (MyInteger) fields[i];
                     xmax = System.Math.Max(infield.value, xmax);
                     if (xmax == xrecalc)
                        break;
                  }
               }
               prevTopSegment = yTop;
               prevBottomSegment = yBottom;
               xrecalc = xmax;
            }
            else
            {
               xmax = startX;
               for (int i = yTop; i <= yBottom; i++)
               {
                  MyInteger field = (MyInteger) fields[i];
                  xmax = System.Math.Max(xmax, field.value);
               }
               prevTopSegment = yTop;
               prevBottomSegment = yBottom;
               xrecalc = xmax;
            }
         }
         else
         {
            xmax = startX;
            for (int i = yTop; i <= yBottom; i++)
            {
               MyInteger field = (MyInteger) fields[i];
               xmax = System.Math.Max(xmax, field.value);
            }
            prevTopSegment = yTop;
            prevBottomSegment = yBottom;
            xrecalc = xmax;
         }
         return xmax;
      }
      
      /// <summary>
      /// Uses the plain top and bottom, without extents. The result is the profile x over those
      /// bands minus the left side, and it is negative when there is free room.
      /// </summary>
      public int calculateShift(Vertex v)
      {
         int y1 = v.getTop();
         int y2 = v.getBottom();
         return getMaxX(y1, y2) - v.getLeft();
      }
      
      /// <summary>
      /// Takes the largest shift over all segments; an edge with fewer than two points returns
      /// Int32.MinValue.
      /// </summary>
      public int calculateShift(Edge e)
      {
         int shift = System.Int32.MinValue;
         for (int i = 0; i < e.getPointCount() - 1; i++)
         {
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p1 = e.getPointAt(i);
            com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point p2 = e.getPointAt(i + 1);
            shift = System.Math.Max(shift, calc(p1.x, p1.y, p2.x, p2.y));
         }
         return shift;
      }
      
      public int calculateShift(Icon i)
      {
         int y1 = i.getTop();
         int y2 = i.getBottom();
         return getMaxX(y1, y2) - i.getLeft();
      }
      
      public int getBottom()
      {
         return fields.Count * rightBoundStep;
      }
      
      public int getLeft()
      {
         return startX;
      }

      /// <summary>
      /// For a horizontal segment, only the band holding y1 and the leftmost x count. Otherwise
      /// each band is sampled where the segment is leftmost within it: the band top when x grows
      /// downward, the band bottom when it shrinks. The sampled x is clamped to minX, because the
      /// band edge may lie past the segment's end.
      /// </summary>
      private int calc(int x1, int y1, int x2, int y2)
      {
         y1 = System.Math.Max(y1, 0);
         y2 = System.Math.Max(y2, 0);
         int minX = System.Math.Min(x1, x2);
         if (y1 == y2)
         {
            int yTop = y1 / rightBoundStep;
            int xmax = getFieldValue(yTop);
            return xmax - minX;
         }
         else
         {
            int tmp;
            if (y1 > y2)
            {
               tmp = y1;
               y1 = y2;
               y2 = tmp;
               tmp = x1;
               x1 = x2;
               x2 = tmp;
            }
            int yTop = y1 / rightBoundStep;
            int yBottom = y2 / rightBoundStep;
            int max = System.Int32.MinValue;
            for (int i = yTop; i <= yBottom; i++)
            {
               int y = (x2 >= x1 ? i * rightBoundStep : (i + 1) * rightBoundStep);
               int x = ((y - y1) * x2 + (y2 - y) * x1) / (y2 - y1);
               x = System.Math.Max(x, minX);
               int f = getFieldValue(i);
               max = System.Math.Max(max, f - x);
            }
            return max;
         }
      }
      
      /// <summary>
      /// Pads x by nComponentsSpace and extends the segment by the same amount above and below; a
      /// horizontal segment becomes vertical at its right end. Each band is then raised to the
      /// segment's rightmost x inside it, capped at xmax. Example: with step 20 and padding 20, a
      /// vertex with right side 100 spanning y 50 to 90 and no extents becomes x 120 over y 30 to
      /// 110, raising bands 1 to 5 to at least 120.
      /// </summary>
      private void  insert(int x1, int y1, int x2, int y2)
      {
         y1 = System.Math.Max(y1, 0);
         y2 = System.Math.Max(y2, 0);
         prevTopSegment = - 1;
         x1 += optioner.nComponentsSpace;
         x2 += optioner.nComponentsSpace;
         int xmax = System.Math.Max(x1, x2);
         if (y1 == y2)
         {
            y1 = System.Math.Max(0, y1 - optioner.nComponentsSpace);
            y2 += optioner.nComponentsSpace;
            x1 = x2 = System.Math.Max(x1, x2);
         }
         else
         {
            int tmp;
            if (y2 < y1)
            {
               tmp = y1;
               y1 = y2;
               y2 = tmp;
               tmp = x1;
               x1 = x2;
               x2 = tmp;
            }
            int yy1 = System.Math.Max(0, y1 - optioner.nComponentsSpace);
            int yy2 = y2 + optioner.nComponentsSpace;
            // Extends the line through both points to the padded ys, so a slanted segment keeps
            // its slope.
            int xx1 = ((yy1 - y1) * x2 + (y2 - yy1) * x1) / (y2 - y1);
            int xx2 = ((yy2 - y1) * x2 + (y2 - yy2) * x1) / (y2 - y1);
            x1 = xx1;
            x2 = xx2;
            y1 = yy1;
            y2 = yy2;
         }
         int yTop = y1 / rightBoundStep;
         int yBottom = y2 / rightBoundStep;
         for (int i = yTop; i <= yBottom; i++)
         {
            int x;
            if (x1 != x2)
            {
               int y = (x2 <= x1 ? i * rightBoundStep : (i + 1) * rightBoundStep);
               x = ((y - y1) * x2 + (y2 - y) * x1) / (y2 - y1);
               x = System.Math.Min(x, xmax);
            }
            else
               x = x1;
            MyInteger field = getField(i);
            if (x > field.value)
            {
               field.value = x;
               this.x = System.Math.Max(this.x, x);
            }
         }
      }
      
      /// <summary>
      /// Grows the list with startX entries until band i exists; getFieldValue reads past the end
      /// as startX without growing the list.
      /// </summary>
      private MyInteger getField(int i)
      {
         while (i >= fields.Count)
         {
            fields.Add(new MyInteger(startX));
         }
         return (MyInteger) fields[i];
      }
      
      private int getFieldValue(int i)
      {
         return i >= fields.Count ? startX : ((MyInteger) fields[i]).value;
      }
   }
}

/*
 * Moves an item along one axis so that it crosses no more page boundaries of the print grid than
 * its size forces.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
   using System;
   
   sealed public class Paging : Object
   {
      private Optioner optioner;
      public Paging(Optioner optioner)
      {
         this.optioner = optioner;
      }
      
      /// <summary>
      /// First clamps pos into the bounds. If the item then straddles a boundary it could avoid, it
      /// moves just before or just after that boundary, keeping the margin. Example: page 1000,
      /// margin 10, size 100 and pos 950 give leftp 0, rightp 1 and wp 0, so a = 890 and b = 1010;
      /// both are 60 away and a tie goes to a.
      /// </summary>
      public int paginate(int pos, int size, int minBound, int maxBound, bool vertical)
      {
         if (!optioner.pagingFlag)
            throw new java.lang.RuntimeException("PAGN001");
         int dpage = vertical?optioner.pageHeight:optioner.pageWidth;
         int dmargin = optioner.pageMargin;
         minBound = System.Math.Max(minBound, dmargin);
         maxBound -= size;
         if (maxBound < minBound)
            throw new java.lang.RuntimeException("PAGN002");
         int nbpos = System.Math.Min(System.Math.Max(pos, minBound), maxBound);
         int leftp = (nbpos - dmargin) / dpage;
         int rightp = (nbpos + size + dmargin) / dpage;
         int wp = (size + 2 * dmargin) / dpage;
         if (rightp - leftp != wp)
         {
            int a = rightp * dpage - size - dmargin;
            int b = (leftp + 1) * dpage + dmargin;
            if (a < minBound)
               nbpos = b;
            else if (b > maxBound)
               nbpos = a;
            else
               nbpos = System.Math.Abs(b - pos) >= System.Math.Abs(a - pos) ? a : b;
         }
         return nbpos;
      }
   }
}

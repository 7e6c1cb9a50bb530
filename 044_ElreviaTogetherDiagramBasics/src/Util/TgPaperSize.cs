using System;
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Util
{
  /// <summary>
  /// A paper size held in points at 72 per inch; CUSTOM has an empty size.
  /// </summary>
  public class TgPaperSize
  {
    public static TgPaperSize LETTER = new TgPaperSize("letter", 612, 792);
    public static TgPaperSize LEGAL = new TgPaperSize("legal", 612, 1008);
    public static TgPaperSize EXECUTIVE = new TgPaperSize("executive", 522, 756);
    public static TgPaperSize A0 = new TgPaperSize("A0", 2382, 3368);
    public static TgPaperSize A1 = new TgPaperSize("A1", 1684, 2382);
    public static TgPaperSize A2 = new TgPaperSize("A2", 1191, 1684);
    public static TgPaperSize A3 = new TgPaperSize("A3", 841, 1191);
    public static TgPaperSize A4 = new TgPaperSize("A4", 595, 841);
    public static TgPaperSize A5 = new TgPaperSize("A5", 421, 595);
    public static TgPaperSize A = new TgPaperSize("A", 612, 792);
    public static TgPaperSize B = new TgPaperSize("B", 792, 1224);
    public static TgPaperSize C = new TgPaperSize("C", 1224, 1584);
    public static TgPaperSize D = new TgPaperSize("D", 1584, 2448);
    public static TgPaperSize E = new TgPaperSize("E", 2448, 3168);
    public static TgPaperSize B5 = new TgPaperSize("B5", 516, 726);
    public static TgPaperSize ENV_DL = new TgPaperSize("envDL", 296, 684);
    public static TgPaperSize SUPER_B = new TgPaperSize("superB", 936, 1368);
    public static TgPaperSize CUSTOM = new TgPaperSize("custom", -1, -1);

    /// <summary>
    /// The order here fixes the meaning of the 1-based Print.PaperSize index used by
    /// getPaperSize(int); A, B, C, D, E, B5 alone and SUPER_B are not listed and cannot be chosen
    /// by index.
    /// </summary>
    public static TgPaperSize[] ITEMS = new TgPaperSize[]{
        TgPaperSize.CUSTOM,
        TgPaperSize.A0,
        TgPaperSize.A1,
        TgPaperSize.A2,
        TgPaperSize.A3,
        TgPaperSize.A4,
        TgPaperSize.A5,
        TgPaperSize.B5,
        TgPaperSize.LETTER,
        TgPaperSize.LEGAL,
        TgPaperSize.EXECUTIVE,
        TgPaperSize.ENV_DL};

    private string name;
    private SizeF size;

    private TgPaperSize(String name, int width, int height)
    {
      this.name = name;
      // Any negative dimension yields SizeF.Empty, which callers treat as the marker for CUSTOM.
      if ((width < 0) || (height < 0))
      {
        this.size = System.Drawing.SizeF.Empty;
      }
      else
      {
        this.size = new SizeF(width, height);
      }
    }

    public String Name
    {
      get
      {
        return name;
      }
    }

    public SizeF Size
    {
      get
      {
        return size;
      }
    }

    public float Width
    {
      get
      {
        return size.Width;
      }
    }

    public float Height
    {
      get
      {
        return size.Height;
      }
    }

    public int InchWidth
    {
      get
      {
        // Converts points to hundredths of an inch, truncated; 595 gives 826.
        return (int)((this.size.Width) / 72 * 100); //Inch (std dpi == 72) 0.01inch
      }
    }

    public int InchHeight
    {
      get
      {
        return (int)((this.size.Height) / 72 * 100); //Inch (std dpi == 72) 0.01inch
      }
    }

    /// <summary>
    /// gives back a TgPaperSize by a string; LETTER if no match found
    /// </summary>
    /// <param name="name">attribute of nstance from the list</param>
    /// <returns>TgPaperSize instans if OK, LETTER otherwise</returns>
    public static TgPaperSize getPaperSize(string name)
    {
      for (int i = 0; i < ITEMS.Length; i++)
      {
        // The match is case-sensitive and compares against names such as "A4" or "envDL".
        if (ITEMS[i].Name.Equals(name))
        {
          return ITEMS[i];
        }
      }
      return LETTER;
    }

    /// <summary>
    /// gives back a TgPaperSize by a size; CUSTOM if no match found
    /// </summary>
    /// <param name="size">size attribute of the single instance</param>
    /// <returns>TgPaperSize</returns>
    public static TgPaperSize getPaperSize(Size size)
    {
      for (int i = 0; i < ITEMS.Length; i++)
      {
        // Sizes are compared in points, within 2 in either orientation; CUSTOM matches only an
        // empty size.
        if (doBragmaticСompare(ITEMS[i].Size, size))
        {
          return ITEMS[i];
        }
      }
      return CUSTOM;
    }

    /// <summary>
    /// gives back a TgPaperSize by its 1-based position in ITEMS
    /// </summary>
    /// <param name="idx">1-based index in ITEMS</param>
    /// <returns>TgPaperSize</returns>
    public static TgPaperSize getPaperSize(int idx)
    {
      // idx must be between 1 and ITEMS.Length; 0 or larger values throw IndexOutOfRangeException.
      return ITEMS[idx - 1];
    }

    /// <summary>
    /// if two sizes differ by no more than 2 pixels, it means they are equal
    /// </summary>
    /// <param name="size1">size of paper</param>
    /// <param name="size2">size of paper</param>
    /// <returns>true if the sizes differ by at most 2 pixels, also when rotated</returns>
    private static bool doBragmaticСompare(SizeF size1, SizeF size2)
    {
      // Equal sizes, including two empty ones, match before the empty check.
      if (size1 == size2)
      {
        return true;
      }
      if (size1.IsEmpty || size2.IsEmpty)
      {
        return false;
      }
      // && binds tighter than ||, so this is a match as given or a match when rotated.
      return (Math.Abs(size1.Height - size2.Height) <= 2) &&
             (Math.Abs(size1.Width - size2.Width) <= 2) ||
             (Math.Abs(size1.Height - size2.Width) <= 2) &&
             (Math.Abs(size1.Width - size2.Height) <= 2);
    }
  }
}

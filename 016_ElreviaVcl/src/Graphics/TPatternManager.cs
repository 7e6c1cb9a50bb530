using System.Collections.Generic;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// A brush pattern: an 8 by 8 bitmap whose pixels alternate between a background and a
	/// foreground colour.
	/// </summary>
	internal class TPattern
	{
		public uint BkColor;
		public uint FgColor;
		public TBitmap Bitmap;
	}

	/// <summary>
	/// The brush patterns made so far (Unit.AllocPatternBitmap), one per pair of colours, kept
	/// until the unit finishes.
	/// </summary>
	internal class TPatternManager
	{
		private readonly List<TPattern> FList = new List<TPattern>();

		public TPattern AllocPattern(uint BkColor, uint FgColor)
		{
			lock (FList)
			{
				foreach (TPattern pattern in FList)
					if (pattern.BkColor == BkColor && pattern.FgColor == FgColor)
						return pattern;
				TPattern result = new TPattern { BkColor = BkColor, FgColor = FgColor, Bitmap = new TBitmap() };
				result.Bitmap.Width = 8;
				result.Bitmap.Height = 8;
				TCanvas canvas = result.Bitmap.Canvas;
				for (int Y = 0; Y < 8; Y++)
					for (int X = 0; X < 8; X++)
						canvas[X, Y] = (TColor)((X + Y) % 2 == 0 ? BkColor : FgColor);
				FList.Add(result);
				return result;
			}
		}

		public void Free()
		{
			lock (FList)
			{
				foreach (TPattern pattern in FList)
					pattern.Bitmap.Free();
				FList.Clear();
			}
		}
	}
}

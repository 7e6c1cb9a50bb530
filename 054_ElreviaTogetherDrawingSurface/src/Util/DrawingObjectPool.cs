/*
 * Caches Font and Pen objects in two tables keyed by strings built from their parameters, so
 * requests with equal parameters return the same object. Cached objects are never removed. Callers
 * share them, so disposing or changing one affects every other holder.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Text;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Util
{
	/// <summary>
	/// This class is a simple sagleton which keeps pool of Font/Pen. It's used to keep these objects shared
	/// between different Shapes 
	/// </summary>
	internal class DrawingObjectPool
	{
		private System.Collections.Hashtable myFonts = new Hashtable();
		private System.Collections.Hashtable myPens = new Hashtable();

		private static DrawingObjectPool instance;

		public static DrawingObjectPool Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new DrawingObjectPool();
				}
				return instance;
			}
		}

		public System.Drawing.Font getFont(String fontName, float fontSizePx, FontStyle fontStyle)
		{
			StringBuilder sb = new StringBuilder(fontName);
			// The key is the name, size and style joined with no separator, for example
			// "Arial10Bold".
			sb.Append(fontSizePx.ToString()).Append(fontStyle.ToString());
			String key = sb.ToString();

			Font f = myFonts[key] as Font;
			if (f == null)
			{
				// The size is taken in pixels rather than points.
				f = new Font(fontName, fontSizePx, fontStyle, GraphicsUnit.Pixel);
				myFonts[key] = f;
			}

			return f;
		}
		public System.Drawing.Pen getPen(System.Drawing.Color fore, float lineWidth, DashStyle lineStyle, float[] linePattern)
		{
			StringBuilder sb = new StringBuilder();
			// The color, width, style and each dash length make up the key, so pens differing only
			// in pattern get separate entries.
			sb.Append(fore.ToString()).Append(lineWidth.ToString()).Append(lineStyle.ToString());
			if (linePattern != null)
			{
				foreach (float dash in linePattern)
				{
					sb.Append(dash.ToString()).Append(',');
				}
			}
			String key = sb.ToString();
			Pen p = myPens[key] as Pen;
			if (p == null)
			{
				p = new Pen(fore, lineWidth);
				p.DashStyle = lineStyle;
				// The dash pattern is applied only to non-Solid pens, although it is still part of
				// the key.
				if (linePattern != null && lineStyle != DashStyle.Solid)
				{
					p.DashPattern = linePattern;
				}
				myPens[key] = p;
			}

			return p;
		}
	}
}

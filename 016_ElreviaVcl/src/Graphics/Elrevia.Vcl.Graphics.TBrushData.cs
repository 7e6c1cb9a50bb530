/*
 * Describes a brush by color, style and optional bitmap, with the brush handle left out of
 * equality and hashing.
 */
using System;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	public partial class TBrushData : TPaletteColoredData
	{
		public uint BrushHandle;

		public TColor Color;

		public TBrushStyle Style;

		public TBitmap Bitmap;

		protected internal override TColor GetColor()
		{
			return Color;
		}
		protected internal override void ClearHandle()
		{
			BrushHandle = 0u;
		}

		public TBrushData Clone()
		{
			return (TBrushData)((TResData)(base.Clone()));
		}

		protected internal override int GetHandle()
		{
			return (int)(this.BrushHandle);
		}

		public override int GetHashCode()
		{
			// A null Bitmap contributes 0; for example Bitmap null, Color 5 and Style 0 give 0 ^
			// (5 << 1) ^ 0 = 10, since shifts bind tighter than XOR.
			int hash = 0;
			if (Bitmap != null)
			{
				hash = ((object)Bitmap).GetHashCode();
			}
			hash = hash ^ (int)(this.Color) << 1 ^ ((sbyte)((byte)Style) << 2);
			return hash;
		}

		public override bool Equals(object Value)
		{
			if (Value is TBrushData)
			{
				TBrushData other = Value as TBrushData;
				// object.Equals treats two null bitmaps as equal and otherwise defers to the
				// bitmap's own Equals.
				return ! (!object.Equals((object)Bitmap, (object)other.Bitmap) || Color != other.Color || Style != other.Style);
			}
			return false;
		}

		static TBrushData()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TBrushData()
		{
		}
	}
}

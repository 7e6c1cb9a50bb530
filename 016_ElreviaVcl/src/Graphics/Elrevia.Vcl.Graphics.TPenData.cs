/*
 * Describes a pen by color, width and style; the pen handle takes no part in Equals or
 * GetHashCode.
 */
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	public class TPenData : TPaletteColoredData
	{
		public uint PenHandle;

		public TColor Color;

		public int Width;

		public TPenStyle Style;

		protected internal override TColor GetColor()
		{
			return Color;
		}

		/// <summary>
		/// The base Clone calls this, so a copied description starts with no pen handle.
		/// </summary>
		protected internal override void ClearHandle()
		{
			PenHandle = 0u;
		}

		public TPenData Clone()
		{
			return (TPenData)((TResData)(base.Clone()));
		}

		protected internal override int GetHandle()
		{
			return (int)(this.PenHandle);
		}

		public override int GetHashCode()
		{
			// For example Color 0, Width 1 and Style 0 hash to 0 ^ (1 << 1) ^ 0 = 2.
			return (int)(this.Color) ^ Width << 1 ^ ((sbyte)((byte)Style) << 2);
		}
		public override bool Equals(object Value)
		{
			if (Value is TPenData)
			{
				TPenData other = Value as TPenData;
				return ! (Color != other.Color || Width != other.Width || Style != other.Style);
			}
			return false;
		}

		static TPenData()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TPenData()
		{
		}
	}
}

/*
 * Abstract base that exposes a read-only Color, read through GetColor, which each colored resource
 * description implements.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.Graphics
{
	public abstract class TPaletteColoredData : TResData
	{
		protected internal abstract TColor GetColor();
		[Browsable(false)]
		public TColor Color
		{
			get
			{
				return GetColor();
			}
		}
		static TPaletteColoredData()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TPaletteColoredData()
		{
		}
	}
}

/*
 * Extends the handle wrapper with two saved handle values, a bitmap and a palette, exposed as
 * plain properties. Setting them neither deletes nor selects anything; only the inherited handle
 * is deleted on Dispose.
 */
using System.ComponentModel;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	internal class TBitmapDC : TResHandleWrapper
	{
		internal uint FOldBitmap;

		internal uint FOldPalette;

		[Browsable(false)]
		public uint OldBitmap
		{
			[return: HBITMAP]
			get
			{
				return FOldBitmap;
			}
			[param: HBITMAP]
			set
			{
				FOldBitmap = value;
			}
		}

		[Browsable(false)]
		public uint OldPalette
		{
			[return: HPALETTE]
			get
			{
				return FOldPalette;
			}
			[param: HPALETTE]
			set
			{
				FOldPalette = value;
			}
		}
		static TBitmapDC()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TBitmapDC()
		{
		}
	}
}

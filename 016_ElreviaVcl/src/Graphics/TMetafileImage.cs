using System;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// The image that TMetafile objects share by reference count: the enhanced metafile handle (a),
	/// its size in hundredths of a millimetre (b, c), the pixel size kept while there is no handle
	/// (d, e), the palette made from its entries (xg) and the units per inch (xh).
	/// </summary>
	public class TMetafileImage : TSharedImage
	{
		internal int a;
		internal int b;
		internal int c;
		internal int d;
		internal int e;
		internal uint xg;
		internal ushort xh;

		protected internal override void FreeHandle()
		{
			if (a != 0)
				Elrevia.Vcl.Windows.Unit.DeleteEnhMetaFile((uint)a);
			a = 0;
			Unit.DeletePalette(xg);
			xg = 0;
		}
	}
}

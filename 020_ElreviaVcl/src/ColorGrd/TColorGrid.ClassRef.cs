/*
 * Supplies the color grid's class reference. It is a singleton built in the static constructor. It
 * records TColorGrid as the type it makes and TCustomControl.hd.cme as its parent, and creates a
 * grid for an owner through __n44d8890f883820620ec58307.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ColorGrd
{
	public partial class TColorGrid
	{
		/// <summary>
		/// The color grid's class reference, under the name RegSamples (017) registers it by.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ColorGridClassRef : Elrevia.Vcl.Controls.TCustomControl.hd
		{
			public static ColorGridClassRef Instance;

			static ColorGridClassRef()
			{
				Instance = new ColorGridClassRef();
				// Runs TColorGrid's static constructor as soon as the reference exists, so what
				// that constructor sets up is in place before the first grid is made.
				RuntimeHelpers.RunClassConstructor(typeof(TColorGrid).TypeHandle);
			}

			public ColorGridClassRef()
			{
				FInstanceTypeHandle = typeof(TColorGrid).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TColorGrid(AOwner);
			}
		}
	}
}

/*
 * Declares a five-value grid ordering enum and a palette entry count of 20. The static constructor
 * forces the listed units' static constructors to run in order and then calls jj, whose body is
 * empty.
 */
namespace Elrevia.Vcl.ColorGrd
{
	using Elrevia.Delphi;
    using Elrevia.Delphi.System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.ColorGrd;
	
	/// <summary>
	/// Plain ordinals 0 to 4 with no flag values; in every member name the two numbers multiply to
	/// 16.
	/// </summary>
	public enum TGridOrdering : byte
	{
		go16x1 	/* = 0 */,
		go8x2 	/* = 1 */,
		go4x4 	/* = 2 */,
		go2x8 	/* = 3 */,
		go1x16 	/* = 4 */
	}

	public class Unit
    {
		/// <summary>
		/// A compile-time constant, so its value is copied into each place that uses it rather than
		/// read from here at run time.
		/// </summary>
		public const byte NumPaletteEntries = 20;
	static Unit()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
jj();
			}
		public static void jj()
			{
			}
    }
}

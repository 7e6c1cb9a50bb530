/*
 * Declares the palette entry count for the color grid and makes sure the units it depends on are
 * initialized first. The static constructor runs each listed initializer through
 * RuntimeHelpers.RunClassConstructor, which does nothing for a type whose initializer has already
 * run. It then calls InitializeColorGrd, whose body is empty.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using System.Resources;
	using System.Drawing;
	using System.Runtime.CompilerServices;

	public sealed class ColorGrd
	{
		/// <summary>
		/// As a const, the value 20 is copied into each place that uses it at compile time, so
		/// changing it means rebuilding those places.
		/// </summary>
		public const byte NumPaletteEntries = (byte)20;


		static ColorGrd()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ColorGrd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			InitializeColorGrd();
		}


		/// <summary>
		/// The body is empty, so calling it any number of times changes no state.
		/// </summary>
		public static void InitializeColorGrd()
		{
		}

		// region For internal use only
		private class ColorGridCache
		{
			private TGridOrdering TGridOrdering;
			private TColorGrid TColorGrid;
		}
	}
}

/*
 * Holds the Gauges unit class, with two rounded integer percentage helpers that convert between a
 * part and a whole. It also has a static constructor that readies the units it depends on.
 * TGaugeKind lists the five gauge display kinds.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units {
	public sealed class Gauges {
		/// <summary>
		/// Returns Y percent of Z, rounded: Y = 25 and Z = 200 give Round(200 * 0.25) = 50. Because
		/// Y * 0.01 is a double, the multiplication is done in floating point and cannot overflow
		/// int before rounding.
		/// </summary>
		internal static int SolveForX(int Y, int Z) { 
            return (int)Elrevia.Delphi.Units.System.Round(Z * (Y * 0.01));
		}
		/// <summary>
		/// Returns X as a percentage of Z, rounded: X = 50 and Z = 200 give Round(5000.0 / 200) =
		/// 25. A zero Z returns 0 instead of dividing, and multiplying by a double 100 keeps X *
		/// 100 from overflowing int.
		/// </summary>
		internal static int SolveForY(int X, int Z) { 
			int result;
			if (Z == 0) {
				result = 0;
			} else {
                result = (int)Elrevia.Delphi.Units.System.Round(X * (double)100 / Z);
			}
			return result;
		}
		#region Nested class: GaugeTypes
		private class GaugeTypes {
			private TGaugeKind TGaugeKind;
			private TGauge TGauge;
		}
		#endregion

		public static void InitializeUnit()
		{
		}
		/// <summary>
		/// Readies SysUtils and Consts along with the other listed units before InitializeUnit
		/// runs.
		/// </summary>
		static Gauges() 
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Gauges).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Consts).TypeHandle);
			InitializeUnit();
		}
	}
}
namespace Elrevia.Vcl {
	/// <summary>
	/// Five kinds with ordinals 0 to 4 in a byte: text, horizontal bar, vertical bar, pie and
	/// needle.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Gauges")]
	public enum TGaugeKind : byte {
		gkText,
		gkHorizontalBar,
		gkVerticalBar,
		gkPie,
		gkNeedle
	}
}

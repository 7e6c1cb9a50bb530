/*
 * Holds fixed integer flag tables and two conversions between color values and the 32-bit color
 * form used for image lists. The static constructor forces its dependencies' class constructors to
 * run, then calls the empty dfy. The two conversions are inverses for the two special values they
 * translate. Every other value passes through as a plain cast.
 */
namespace Elrevia.Vcl.ImgList {
	public class Unit {

		static Unit() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			dfy();
		}

		/// <summary>
		/// These read-only tables are stored in a fixed order, so reordering entries changes what
		/// each position yields.
		/// </summary>
		internal static readonly System.Int32[] DrawingStyleFlags = {
			((System.Int32)(2)),
			((System.Int32)(4)),
			((System.Int32)(0)),
			((System.Int32)(1)) };
		internal static readonly System.Int32[] ImageTypeFlags = {
			((System.Int32)(0)),
			((System.Int32)(16)) };
		internal static readonly System.Int32[] MaskFlags = {
			((System.Int32)(0)),
			((System.Int32)(1)) };
		internal static readonly System.Int32[] ResourceTypeFlags = {
			((System.Int32)(0)),
			((System.Int32)(2)),
			((System.Int32)(1)) };

		internal static System.UInt32 ImageListState = (System.UInt32)0;
		/// <summary>
		/// ColorToRGB runs first, then two specific results are swapped. 536870911 becomes
		/// UInt32.MaxValue, and 536870912 becomes 4278190080. Any other result, such as 255, is
		/// returned unchanged.
		/// </summary>
		internal static System.UInt32 ColorToImageListColor(Elrevia.Vcl.Graphics.TColor color) {
			System.UInt32 result = (System.UInt32)0;
			result = ((System.UInt32)(Elrevia.Vcl.Graphics.Unit.ColorToRGB(color)));
			switch (result) {
				case ((System.UInt32)(536870911)) :
					result = System.UInt32.MaxValue;
					break;
				case ((System.UInt32)(536870912)) :
					result = ((System.UInt32)(4278190080));
					break;
			}
			return result;
		}

		/// <summary>
		/// Reverses the two swaps made by ColorToImageListColor. 4278190080 maps back to 536870912,
		/// and UInt32.MaxValue maps back to 536870911. Other values, such as 255, are cast to
		/// TColor without change.
		/// </summary>
		internal static Elrevia.Vcl.Graphics.TColor ImageListColorToColor(System.UInt32 value) {
			switch (value) {
				case ((System.UInt32)(4278190080)) :
					return ((Elrevia.Vcl.Graphics.TColor)(536870912));
				case System.UInt32.MaxValue:
					return ((Elrevia.Vcl.Graphics.TColor)(536870911));
			}
			return ((Elrevia.Vcl.Graphics.TColor)(value));
		}

		internal static bool ImageListFlag = (bool)false;
		/// <summary>
		/// The method is empty. Calling it runs the static constructor above if it has not already
		/// run.
		/// </summary>
		public static void dfy() {
		}
	}
}

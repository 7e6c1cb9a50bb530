/*
 * Supplies a two-element table of default image-index values, -1 and 0, filled after Unit's static
 * initialization runs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.Design.ImgEdit {

	[StructLayout(LayoutKind.Sequential, Pack=1, Size=1)]
	internal struct ImageIndexDefaults {

		internal static int[] Values;

		static ImageIndexDefaults() {
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
			Values = new int[]{-1, 0};
		}
	}
}

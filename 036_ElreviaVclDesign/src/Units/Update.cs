/*
 * Wraps a comparison of two TMethod values in MethodsEqual, whose result is whatever the ==
 * operator of TMethod gives.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;



namespace Elrevia.Vcl.Design.Units
{
	public sealed class Update
	{
		static Update()
		{
			InitializeUpdate();
		}
		public static void InitializeUpdate() {}


		internal static bool MethodsEqual([In]TMethod M1, [In]TMethod M2)
		{
			bool Result = M1 == M2;
		return Result;
		}


	}  // end Update
}  // End of namespace Elrevia.Vcl.Design.Units

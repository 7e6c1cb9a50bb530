/*
 * Gives TComparePropInfos one shared class reference, iz.Instance, which carries
 * TComparePropInfos' own type handle.
 */
namespace Elrevia.Vcl.TypInfo
{
	// The class reference TComparePropInfos is named by.
	internal partial class TComparePropInfos
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class iz : Elrevia.Delphi.ClassReference
		{
			public static readonly iz Instance = new iz();
			public iz() { FInstanceTypeHandle = typeof(TComparePropInfos).TypeHandle; }
		}
	}
}

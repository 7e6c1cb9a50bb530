/*
 * Gives EMaskException and TMask each a nested class-reference type whose constructor stores the
 * class's type handle in FInstanceTypeHandle, with one shared static instance per type.
 */
namespace Elrevia.Vcl.Masks
{
	// The class references the Masks unit names its classes by.
	public partial class EMaskException
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class my : Elrevia.Delphi.ClassReference
		{
			public static readonly my Instance = new my();
			public my() { FInstanceTypeHandle = typeof(EMaskException).TypeHandle; }
		}
	}
	public partial class TMask
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class mz : Elrevia.Delphi.ClassReference
		{
			public static readonly mz Instance = new mz();
			public mz() { FInstanceTypeHandle = typeof(TMask).TypeHandle; }
		}
	}
}

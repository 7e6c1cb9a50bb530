namespace Elrevia.Vcl
{
	// The class reference TComponentEnumerator's class methods (src/VclRtl.Delphi.cs) take as Self.
	public partial class TComponentEnumerator
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			public MetaClass() { FInstanceTypeHandle = typeof(TComponentEnumerator).TypeHandle; }
		}
	}
}

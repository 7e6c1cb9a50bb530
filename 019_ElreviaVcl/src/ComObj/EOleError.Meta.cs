namespace Elrevia.Vcl.ComObj
{
	public partial class EOleError
	{
		/// <summary>
		/// The class reference the OLE error classes' class-level helpers take as Self.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(EOleError).TypeHandle; }
		}
	}
}

namespace Elrevia.Vcl.HelpIntfs
{
	public partial class EHelpSystemException
	{
		/// <summary>
		/// The class reference the help manager raises its errors through.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(EHelpSystemException).TypeHandle; }
		}
	}
}

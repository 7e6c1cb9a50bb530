namespace Elrevia.Vcl
{
	// The class references of the activators, named as their class methods name them.

	public partial class TNetObjectActivator
	{
		public partial class g : Elrevia.Delphi.ClassReference
		{
			public g() { FInstanceTypeHandle = typeof(TNetObjectActivator).TypeHandle; }
		}
	}

	public partial class TNetControlActivator
	{
		public partial class f : Elrevia.Delphi.ClassReference
		{
			public f() { FInstanceTypeHandle = typeof(TNetControlActivator).TypeHandle; }
		}
	}
}

/*
 * Extends the client driver. Its two-argument constructor hands the definition and properties to
 * the base, which registers the command factory and applies AutoUnloadDriver, and its static
 * constructor first runs the DbxDatasnap unit initializer.
 */
using Elrevia.Delphi;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DbxDatasnap")]
	public partial class TDBXDatasnapDriver : TDBXClientDriver
	{
		[TMethodAttribute(4u)]
		public static TJSONValue InvokeClientCallback(MetaClass Self, int argType, TDBXParameter Parameter, TJSONValue rawInput)
		{
			TJSONValue Result = default;
			return Result;
		}
		static TDBXDatasnapDriver()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DbxDatasnap).TypeHandle);
		}
		public TDBXDatasnapDriver(TDBXDriverDef DriverDef, TDBXProperties DriverProps) : base(DriverDef, DriverProps)
		{
		}
		public TDBXDatasnapDriver()
		{
		}
	}
}

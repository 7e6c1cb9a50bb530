/*
 * Client driver that creates client connections pointing back to itself and builds commands from a
 * connection's handle, reader and writer. It also picks a socket channel, wrapped in a filter
 * channel when the driver name is DataSnap. Both parameterized constructors register the command
 * factory and keep the driver cached unless AutoUnloadDriver is set.
 */
using Elrevia.Delphi;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXClient")]
	public class TDBXClientDriver : TDBXDriver
	{
		internal TDBXCommand CreateClientCommand(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand)
		{
			// Expects a connection made by CreateConnection; for any other type the cast yields
			// null and reading its fields throws NullReferenceException.
			var conn = Connection as TDBXClientConnection;
			TDBXCommand Result = new TDBXClientCommand(DbxContext, conn, conn.FConnectionHandle, conn.FDbxReader, conn.FDbxWriter);
			return Result;
		}
		protected override void Close()
		{
		}
		protected override TDBXConnection CreateConnection(TDBXConnectionBuilder ConnectionBuilder)
		{
			var conn = new TDBXClientConnection(ConnectionBuilder);
			conn.FDriver = this;
			TDBXConnection Result = conn;
			return Result;
		}
		protected internal virtual TDbxChannel CreateChannel()
		{
			TDbxChannel Result = default;
			TDBXFilterSocketChannel filterChannel;
			// AnsiCompareText ignores case, so datasnap or DATASNAP also selects the
			// filter-wrapped channel.
			if (SysUtils.AnsiCompareText(DriverName, "DataSnap") == 0)
			{
				filterChannel = new TDBXFilterSocketChannel();
				filterChannel.Channel = new TDBXSocketChannel();
				Result = filterChannel;
			}
			else
			{
				Result = new TDBXSocketChannel();
			}
			return Result;
		}
		public TDBXClientDriver(TDBXDriverDef DriverDef) : base(DriverDef)
		{
			SysUtils.RPR();
			AddCommandFactory("", new TDBXCreateCommandEvent(CreateClientCommand));
			// A null property set counts as AutoUnloadDriver false, so the driver is cached.
			if (DriverProperties == null || !DriverProperties.GetBoolean("AutoUnloadDriver"))
			{
				CacheUntilFinalization();
			}
		}
		public TDBXClientDriver(TDBXDriverDef DriverDef, TDBXProperties DriverProps) : base(DriverDef)
		{
			SysUtils.RPR();
			AddCommandFactory("", new TDBXCreateCommandEvent(CreateClientCommand));
			// Properties are installed before the AutoUnloadDriver check so that the passed value
			// is the one tested.
			InitDriverProperties(DriverProps);
			if (DriverProperties == null || !DriverProperties.GetBoolean("AutoUnloadDriver"))
			{
				CacheUntilFinalization();
			}
		}
		[TIdentifierAttribute("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override string GetDriverVersion()
		{
			string Result;
			Result = "4.0";
			return Result;
		}
		static TDBXClientDriver()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXClient).TypeHandle);
		}
		public TDBXClientDriver()
		{
		}
	}
}

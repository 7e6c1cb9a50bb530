/*
 * Driver class that opens connections through a method table and a native driver handle, and
 * registers itself through a nested class reference. CreateConnection loads the driver, asks the
 * table for a new connection handle, checks the status, and only then wraps the handle in a
 * TDBXDynalinkConnection that shares the same table.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXDynalinkManaged")]
	public partial class TDBXDynalinkDriverManaged : TDBXDynalinkDriver
	{
		public TDBXDynalinkDriverManaged(TDBXDriver Driver,  System.IntPtr DriverHandle, TDBXMethodTable MethodTable) : base(Driver, DriverHandle,  MethodTable)
		{
		}
		public TDBXDynalinkDriverManaged(TDBXDriverDef DBXDriverDef, ZaldeTix.TDBXDynalinkDriverCommonLoader.hd DBXDriverLoader) : base(DBXDriverDef,DBXDriverLoader)
		{
		}
		public TDBXDynalinkDriverManaged(TDBXDriverDef DBXDriverDef, ZaldeTix.TDBXDynalinkDriverCommonLoader.hd DBXDriverLoader,  TDBXProperties DriverProps) : base(DBXDriverDef,DBXDriverLoader,DriverProps)
		{
		}
		protected internal override TDBXConnection CreateConnection(TDBXConnectionBuilder ConnectionBuilder)
		{
			// Runs before FMethodTable and FDriverHandle are read below, so the table entry and
			// the handle are in place when the call is made.
			LoadDriver(ConnectionBuilder.DbxContext);
			System.Int32 DBXResult = default(System.Int32);
			TDBXConnection result = default(TDBXConnection);
			System.IntPtr ConnectionHandle = default(System.IntPtr);
			DBXResult = FMethodTable.FDBXDriver_CreateConnection(FDriverHandle, out ConnectionHandle);
			// Checked before the wrapper is built, so a nonzero status never produces a connection
			// around an unusable handle.
			CheckResult(DBXResult);
			result = new TDBXDynalinkConnection(ConnectionBuilder, ConnectionHandle,FMethodTable);
			return result;
		}

		static TDBXDynalinkDriverManaged()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
		}

		public TDBXDynalinkDriverManaged(TDBXDriverDef DriverDef)
			: base (DriverDef)
		{
		}

		public TDBXDynalinkDriverManaged()
		{
		}

		/// <summary>The class reference the native drivers' classes (Oracle, InterBase, ...) derive
		/// theirs from; its static instance is their parent link.</summary>
		public class MetaTDBXDynalinkDriverManaged : TDBXDriver.__n0f6cf03f8611a672d5555a24
		{
			/// <summary>
			/// Single shared class-reference instance. Its constructor records this driver type's
			/// handle.
			/// </summary>
			public static readonly MetaTDBXDynalinkDriverManaged Instance = new MetaTDBXDynalinkDriverManaged();

			public MetaTDBXDynalinkDriverManaged()
			{
				FInstanceTypeHandle = typeof(TDBXDynalinkDriverManaged).TypeHandle;
			}

			public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
			{
				// Creates the driver with a null loader through the two-argument constructor.
				return new TDBXDynalinkDriverManaged(DriverDef, null);
			}
		}
	}
}

/*
 * Builds the run-time class reference for TDBXPoolConnection, which derives from
 * TDBXDelegateConnection. The factory assembles a pool connection from the pool, the connection
 * builder, the pool driver and a TDBXConnection.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolConnection
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolConnection : TDBXDelegateConnection
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXDelegateConnection.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolConnection).TypeHandle;
				// The parent link follows the C# base class TDBXDelegateConnection.
				FClassParent = TDBXDelegateConnection.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolConnection.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolConnection).TypeHandle);
			}
			public virtual object Create(TDBXPool Pool, TDBXConnectionBuilder ConnectionBuilder, TDBXPoolDriver PoolDriver, TDBXConnection Connection)
			{
				// All four arguments go to the constructor in the order pool, builder, driver,
				// connection; none is checked here.
				object result = new TDBXPoolConnection(Pool, ConnectionBuilder, PoolDriver, Connection);
				return result;
			}
		};
	}
}

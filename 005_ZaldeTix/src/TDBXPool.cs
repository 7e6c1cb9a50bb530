/*
 * Declares a column descriptor record and TDBXPoolConnection, a connection wrapper that forwards
 * its work to an underlying connection. The wrapper adds a "Dbx.Pool" command type with one
 * command, "GetPools". When it is disposed, it passes FConnection to FPool.ReleaseConnection and
 * clears the field before the base disposal runs.
 */
#pragma warning disable 109
namespace ZaldeTix {
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;
using ZaldeTix.Units;
	
	[StructLayout(LayoutKind.Auto)]
	internal struct TDBXColumnDescriptor {
		public string Name;
		public int DataType;
		public int SubType;
		public int Precision;
		public int Scale;
		public int Size;
		public int ValueTypeFlags;
		static TDBXColumnDescriptor() {
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
		}
	}
	[TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolConnection : TDBXDelegateConnection {
		
		internal TDBXPoolDriver FPoolDriver;
		
		internal TDBXPool FPool;
		
		protected internal override void 
				DerivedGetCommandTypes([In] Elrevia.Vcl.Classes.TStrings List) {
			// The IndexOf check stops the entry from being added twice when the list already
			// contains it.
			if(List.IndexOf("Dbx.Pool") < 0) {
				List.Add("Dbx.Pool");
			}
			// inherited DerivedGetCommandTypes;
			base.DerivedGetCommandTypes(List);
		}
		
		protected internal override void DerivedGetCommands([In] string CommandType, [In] TStrings List) {
			// GetPools is added only when the result is 0. Any other type goes straight to the
			// base, which can add its own commands.
			if(Elrevia.Delphi.Units.System.CompareStr(CommandType, "Dbx.Pool") == 0) {
				List.Add("GetPools");
			}
			// inherited DerivedGetCommands;
			base.DerivedGetCommands(CommandType, List);
		}
		
		public TDBXPoolConnection(TDBXPool Pool, TDBXConnectionBuilder ConnectionBuilder, TDBXPoolDriver PoolDriver, TDBXConnection Connection) : base (ConnectionBuilder, Connection) {
			FPoolDriver = PoolDriver;
			FPool = Pool;
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose() {
			if(!Disposed_) {
				// FConnection is released before being set to null. Clearing it means base.Dispose
				// no longer holds the connection that was just returned to the pool.
				FPool.ReleaseConnection(FConnection);
				FConnection = null;
				base.Dispose();
				 Disposed_ = true;
			}
		}
		
		public override TDBXCommand CreateCommand() {
			TDBXCommand Result = default(TDBXCommand);
			// The command is built on this wrapper and its context, not on the underlying
			// connection.
			Result = new TDBXMorphicCommand(FDBXContext, this);
			return Result;
		}
		
		// Initialization for static fields of type TDBXPoolConnection
		static TDBXPoolConnection() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
		}
		
	}
}

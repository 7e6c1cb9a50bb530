/*
 * Pools database connections that share the same settings. Callers get wrappers around shared
 * underlying connections, and the pool list can also be read back as a "GetPools" query. TDBXPool
 * limits concurrent use with a semaphore sized to the maximum connection count and guards its two
 * arrays with a critical section. GetConnection grows those arrays on demand; every successful
 * GetConnection must be matched by a ReleaseConnection, which returns the connection and the
 * semaphore slot. TDBXPoolCommand answers only "GetPools", building a TDBXPoolReader over a
 * TDBXPoolRow that walks the driver's pool list and serves five string and four integer columns by
 * ordinal.
 */
using System;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPool : System.IDisposable
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(DelphiClassReference))]
		public DelphiClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Each static class-reference helper casts the gk Self to DelphiClassReference and
		/// forwards it to the matching TObjectHelper call.
		/// </summary>
		[TMethod(0x4)]
		public static string ClassName(TDBXPool.gk Self)
		{
			return TObjectHelper.ClassName((DelphiClassReference)Self);
		}
		[TMethod(0x4)]
		public static bool ClassNameIs(TDBXPool.gk Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((DelphiClassReference)Self, Name);
		}
		[TMethod(0x4)]
		[return: TAliasType(typeof(DelphiClassReference))]
		public static DelphiClassReference ClassParent(TDBXPool.gk Self)
		{
			return TObjectHelper.ClassParent((DelphiClassReference)Self);
		}
		[TMethod(0x4)]
		public static System.Type ClassInfo(TDBXPool.gk Self)
		{
			return TObjectHelper.ClassInfo((DelphiClassReference)Self);
		}
		[TMethod(0x4)]
		public static bool InheritsFrom(TDBXPool.gk Self, DelphiClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((DelphiClassReference)Self, AClass);
		}
		[TMethod(0x4)]
		public static System.Reflection.MemberInfo MethodAddress(TDBXPool.gk Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((DelphiClassReference)Self, AName);
		}
		[TMethod(0x4)]
		public static string MethodName(TDBXPool.gk Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((DelphiClassReference)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static initialization of ZaldeTix.Units.DBXPool to run before this class is
		/// used, so unit-level data is ready.
		/// </summary>
		static TDBXPool()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
		}
		
		/// <summary>
		/// Holds up to FMaxConnections slots. GetConnection takes a slot, and ReleaseConnection
		/// gives it back, as does a GetConnection that produced no wrapper.
		/// </summary>
		internal TDBXSemaphore FSemaphore;
		internal Elrevia.Vcl.SyncObjs.TCriticalSection FCriticalSection;
		/// <summary>
		/// Owns every connection the pool has created; ClearPool frees the first FTotalConnections
		/// entries.
		/// </summary>
		internal TDBXConnection[] FAllConnectionArray;
		/// <summary>
		/// Works as a stack of idle connections whose top is at index FAvailableConnections - 1.
		/// </summary>
		internal TDBXConnection[] FAvailableConnectionArray;
		internal TDBXPoolDriver FPoolDriver;
		internal string FConnectionName;
		internal string FDriverName;
		internal string FDatabaseName;
		internal string FUserName;
		internal string FDelegateSignature;
		internal int FConnectTimeout;
		internal int FTotalConnections;
		internal int FAvailableConnections;
		internal int FMaxConnections;
		protected internal bool Disposed_;
		
		/// <summary>
		/// Treats null as an empty string and compares ordinally, so null equals "" but "a" differs
		/// from "A".
		/// </summary>
		private static bool SameString(string Left, string Right)
		{
			return string.CompareOrdinal(Left ?? "", Right ?? "") == 0;
		}
		
		internal TDBXPool(TDBXPoolDriver Driver, TDBXConnectionBuilder ConnectionBuilder)
		{
			FPoolDriver = Driver;
			FConnectionName = ConnectionBuilder.InputConnectionName;
			FDelegateSignature = ConnectionBuilder.DelegationSignature;
			FDriverName = ((string)(ConnectionBuilder.InputConnectionProperties["DriverName"]));
			FDatabaseName = ((string)(ConnectionBuilder.InputConnectionProperties["Database"]));
			FUserName = ConnectionBuilder.InputUserName;
			TDBXProperties LProperties = ConnectionBuilder.ConnectionProperties;
			// MinConnections only sets the initial array length; no connection is opened here, and
			// the count is reset to 0 at the end. For example, MinConnections 4 gives two arrays
			// of length 4 and FTotalConnections 0.
			FTotalConnections = LProperties.GetInteger("MinConnections");
			if (FTotalConnections < 0)
			{
				FTotalConnections = 0;
			}
			FMaxConnections = LProperties.GetInteger("MaxConnections");
			// A MaxConnections of 0 or less falls back to 16 slots.
			if (FMaxConnections < 1)
			{
				FMaxConnections = 16;
			}
			FConnectTimeout = LProperties.GetInteger("ConnectTimeout");
			// A negative ConnectTimeout is clamped to 0 before it is passed to the semaphore wait.
			if (FConnectTimeout < 0)
			{
				FConnectTimeout = 0;
			}
			FSemaphore = new TDBXSemaphore(FMaxConnections);
			FCriticalSection = new Elrevia.Vcl.SyncObjs.TCriticalSection();
			System.Array.Resize(ref FAllConnectionArray, FTotalConnections);
			System.Array.Resize(ref FAvailableConnectionArray, FTotalConnections);
			FTotalConnections = 0;
		}
		
		internal bool IsEqual(TDBXConnectionBuilder ConnectionBuilder, [System.Runtime.InteropServices.In] string ConnectionName, [System.Runtime.InteropServices.In] string DelegateSignature, [System.Runtime.InteropServices.In] string DriverName, [System.Runtime.InteropServices.In] string DatabaseName, [System.Runtime.InteropServices.In] string UserName)
		{
			bool Result;
			// A matching non-empty connection name decides the result on its own, with only the
			// user name still compared. With two empty names, the database, user, driver and
			// delegate signature must all match instead.
			if (SameString(FConnectionName, ConnectionName) && !SameString(ConnectionName, ""))
			{
				if (SameString(FUserName, UserName))
				{
					Result = true;
				}
				else
				{
					Result = false;
				}
			}
			else if (!SameString(FDatabaseName, DatabaseName))
			{
				Result = false;
			}
			else if (!SameString(FUserName, UserName))
			{
				Result = false;
			}
			else if (!SameString(FDriverName, DriverName))
			{
				Result = false;
			}
			else if (!SameString(FDelegateSignature, DelegateSignature))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}
		
		internal TDBXConnection GetConnection(TDBXConnectionBuilder ConnectionBuilder)
		{
			TDBXConnection Result = null;
			// A wait that times out is reported through the context's Error with code 21 and a
			// message that contains the timeout.
			if (!FSemaphore.Acquire(FConnectTimeout))
			{
				ConnectionBuilder.DbxContext.Error(20 + 1, Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXCommonResStrs.SConnectTimeout, new object[]
				{
					Elrevia.Vcl.Units.SysUtils.IntToStr(FConnectTimeout)
				}));
			}
			try
			{
				FCriticalSection.Acquire();
				try
				{
					// With no idle connection, both arrays grow by one and a new delegatee
					// connection is created. It goes to index 0 of the stack, which is the top
					// because the stack is empty. For example, total 2 and available 0 become
					// total 3 and available 1; the new connection is then popped, leaving
					// available at 0.
					if (FAvailableConnections < 1)
					{
						System.Array.Resize(ref FAllConnectionArray, FTotalConnections + 1);
						// The stack array stays as long as the owning array, so ReleaseConnection
						// always has room to push every created connection back.
						System.Array.Resize(ref FAvailableConnectionArray, FTotalConnections + 1);
						FAllConnectionArray[FTotalConnections] = ConnectionBuilder.CreateDelegateeConnection();
						FAvailableConnectionArray[0] = FAllConnectionArray[FTotalConnections];
						FTotalConnections++;
						FAvailableConnections++;
					}
					// Pops the top idle connection, wrapped with this pool and the driver.
					Result = new TDBXPoolConnection(this, ConnectionBuilder, FPoolDriver, FAvailableConnectionArray[FAvailableConnections - 1]);
					FAvailableConnections--;
				}
				finally
				{
					FCriticalSection.Release();
				}
			}
			finally
			{
				// The slot is given back here only when no wrapper was produced, for example if
				// creating the connection threw. Otherwise the slot stays taken until
				// ReleaseConnection.
				if (Result == null)
				{
					FSemaphore.Release();
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Pushes the returned connection onto the idle stack. The semaphore is released only after
		/// the critical section is left.
		/// </summary>
		internal void ReleaseConnection(TDBXConnection Connection)
		{
			FCriticalSection.Acquire();
			try
			{
				FAvailableConnectionArray[FAvailableConnections] = Connection;
				FAvailableConnections++;
			}
			finally
			{
				FCriticalSection.Release();
			}
			FSemaphore.Release();
		}
		
		/// <summary>
		/// Frees every created connection, including those currently handed out, and resets both
		/// counters. This runs without taking the critical section, and the arrays keep their
		/// length.
		/// </summary>
		internal void ClearPool()
		{
			for (int I = 0; I < FTotalConnections; I++)
			{
				FAllConnectionArray[I].Free();
			}
			FTotalConnections = 0;
			FAvailableConnections = 0;
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The pool is cleared first, then the arrays
		/// are emptied and both synchronization objects are freed and set to nil.
		/// </summary>
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				ClearPool();
				FAllConnectionArray = new TDBXConnection[0];
				FAvailableConnectionArray = new TDBXConnection[0];
				{
					object __r0 = FCriticalSection;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __r0);
					FCriticalSection = __r0 as Elrevia.Vcl.SyncObjs.TCriticalSection;
				}
				{
					object __r1 = FSemaphore;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __r1);
					FSemaphore = __r1 as TDBXSemaphore;
				}
				Disposed_ = true;
			}
		}
	}
	[TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolCommand : TDBXCommand
	{
		internal TDBXPool FPool;
		
		/// <summary>
		/// Builds one value per column from PoolColumnDefs, with ordinals 0 to 8. TDBXPoolRow
		/// switches on these ordinals to pick a pool field.
		/// </summary>
		internal TDBXReader ExecuteGetPools()
		{
			TDBXPoolRow LDBXPool = new TDBXPoolRow(FPool.FPoolDriver.FPoolList, FDBXContext);
			TDBXReader Result;
			TDBXPoolReader LReader = new TDBXPoolReader(FDBXContext, LDBXPool, null);
			try
			{
				// Nine columns: ordinals 0 to 4 are strings and 5 to 8 are integers.
				TDBXValue[] Records = new TDBXValue[10 - 1];
				for (int I = 0; I < Records.Length; I++)
				{
					TDBXValueType DataType = TDBXDriverHelp.CreateTDBXValueType(FDBXContext);
					var LDef = ZaldeTix.Units.DBXPool.PoolColumnDefs[I];
					DataType.DataType = LDef.DataType;
					DataType.SubType = LDef.SubType;
					DataType.Ordinal = I;
					DataType.Precision = LDef.Precision;
					DataType.Scale = LDef.Scale;
					DataType.Size = LDef.Size;
					DataType.ValueTypeFlags = LDef.ValueTypeFlags;
					DataType.Name = LDef.Name;
					Records[I] = TDBXValue.CreateValue(FDBXContext, DataType, LDBXPool, true);
				}
				LReader.SetValues(Records);
				// Ownership passes to the caller, and clearing LReader stops the finally block
				// from freeing it. The reader is freed only if building the values throws.
				Result = LReader;
				LReader = null;
			}
			finally
			{
				if (LReader != null)
				{
					LReader.Free();
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Blob size, row set size and update execution all go to NotImplemented for this command.
		/// </summary>
		protected internal override void SetMaxBlobSize([System.Runtime.InteropServices.In] long MaxBlobSize)
		{
			NotImplemented();
		}
		
		protected internal override void SetRowSetSize([System.Runtime.InteropServices.In] long Value)
		{
			NotImplemented();
		}
		
		protected internal override void DerivedOpen()
		{
		}
		
		protected internal override void DerivedClose()
		{
		}
		
		protected internal override TDBXReader DerivedGetNextReader()
		{
			TDBXReader Result = null;
			return Result;
		}
		
		protected internal override TDBXReader DerivedExecuteQuery()
		{
			TDBXReader _r0;
			// Only the exact, case-sensitive text "GetPools" is accepted; any other text raises
			// error 27 naming the text.
			if (Text == "GetPools")
			{
				_r0 = ExecuteGetPools();
			}
			else
			{
				FDBXContext.Error(26 + 1, Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXCommonResStrs.SInvalidCommand, new object[]
				{
					Text
				}));
				_r0 = null;
			}
			return _r0;
		}
		
		protected internal override void DerivedExecuteUpdate()
		{
			NotImplemented();
		}
		
		protected internal override void DerivedPrepare()
		{
		}
		
		protected internal override long GetRowsAffected()
		{
			// The row count is always reported as -1.
			long Result = -1;
			return Result;
		}
		
		protected internal TDBXPoolCommand(TDBXContext DBXContext, TDBXPool Pool) : base(DBXContext)
		{
			FPool = Pool;
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		static TDBXPoolCommand()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
		}
	}
	[TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolReader : TDBXReader
	{
		internal TDBXReaderByteReader FByteReader;
		
		protected internal override bool DerivedNext()
		{
			bool Result;
			// A reader without a row reports no rows.
			if (FDbxRow == null)
			{
				Result = false;
			}
			else
			{
				Result = ((TDBXPoolRow)(FDbxRow)).Next();
			}
			return Result;
		}
		
		/// <summary>
		/// Frees both the row and the lazily created byte reader and sets the fields to nil, so a
		/// second close finds nothing to free.
		/// </summary>
		protected internal override void DerivedClose()
		{
			{
				object __r0 = FDbxRow;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __r0);
				FDbxRow = __r0 as TDBXRow;
			}
			{
				object __r1 = FByteReader;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __r1);
				FByteReader = __r1 as TDBXReaderByteReader;
			}
		}
		
		protected internal override TDBXByteReader GetByteReader()
		{
			// Creates the byte reader once and returns the same instance on later calls.
			if (FByteReader == null)
			{
				FByteReader = new TDBXReaderByteReader(FDBXContext, this);
			}
			TDBXByteReader Result = FByteReader;
			return Result;
		}
		
		public TDBXPoolReader(TDBXContext DBXContext, TDBXRow DbxRow, TDBXByteReader ByteReader) : base(DBXContext, DbxRow, ByteReader)
		{
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		static TDBXPoolReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
		}
	}
	[TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolRow : TDBXRow
	{
		internal Elrevia.Vcl.Classes.TList FPoolList;
		internal int FRow;
		
		/// <summary>
		/// FRow starts at -1, so the first call moves to row 0. Each successful move also
		/// increments FGeneration. For a list of 2 pools, the calls return true, true, false, and
		/// FRow stays at 1 after the false.
		/// </summary>
		internal bool Next()
		{
			bool Result;
			if (FRow + 1 >= FPoolList.Count)
			{
				Result = false;
			}
			else
			{
				FRow++;
				FGeneration++;
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Ordinals 0 to 4 map to the pool's name, driver, database, user and delegate signature.
		/// IsNull is always false, and any other ordinal reaches the assertion. The copy is limited
		/// to the column's Size.
		/// </summary>
		protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref System.Text.StringBuilder WideStringBuilder, ref LongBool IsNull)
		{
			IsNull = (LongBool)0;
			TDBXPool LPool = FPoolList[FRow] as TDBXPool;
			System.String LValue = null;
			switch (DbxValue.ValueType.Ordinal)
			{
				case 0:
					LValue = LPool.FConnectionName;
					break;
				case 1:
					LValue = LPool.FDriverName;
					break;
				case 2:
					LValue = LPool.FDatabaseName;
					break;
				case 3:
					LValue = LPool.FUserName;
					break;
				case 4:
					LValue = LPool.FDelegateSignature;
					break;
				default:
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "DBXPool", 0);
					break;
			}
			TDBXPlatform.CopyWideStringToBuilder(LValue, (int)DbxValue.ValueType.Size, ref WideStringBuilder);
		}
		
		/// <summary>
		/// Ordinals 5 to 8 map to timeout, available, total and maximum connections, read as they
		/// stand at the moment of the call.
		/// </summary>
		protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
		{
			IsNull = (LongBool)0;
			TDBXPool LPool = FPoolList[FRow] as TDBXPool;
			switch (DbxValue.ValueType.Ordinal)
			{
				case 5:
					Value = LPool.FConnectTimeout;
					break;
				case 6:
					Value = LPool.FAvailableConnections;
					break;
				case 7:
					Value = LPool.FTotalConnections;
					break;
				case 8:
					Value = LPool.FMaxConnections;
					break;
				default:
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "DBXPool", 0);
					break;
			}
		}
		
		public TDBXPoolRow(Elrevia.Vcl.Classes.TList PoolList, TDBXContext DBXContext) : base(DBXContext)
		{
			// -1 places the row before the first pool, so Next must be called before any value is
			// read.
			FRow = -1;
			FPoolList = PoolList;
		}
		
		static TDBXPoolRow()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
		}
	}
}

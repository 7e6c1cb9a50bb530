using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

// The pool driver's classes that no file holds, written from their callers in DBXPool.cs and
// TDBXPool.cs: the pool driver (a pool per connection, found by TDBXPool.IsEqual), its loader,
// the delegate connection the pooled connection derives from, the DBXPool unit and the class
// references the unit's classes take as Self.
namespace ZaldeTix
{
    /// <summary>
    /// A delegate driver: a connection made through it is a pooled connection over a connection
    /// that the next driver on the delegation path makes; each distinct connection has its pool.
    /// </summary>
    [TUnitName("ZaldeTix.DBXPool")]
    public partial class TDBXPoolDriver : TDBXDriver
    {
        /// <summary>The pools, one per connection (TDBXPool); the GetPools command lists them.</summary>
        internal Elrevia.Vcl.Classes.TList FPoolList;
        internal Elrevia.Vcl.SyncObjs.TCriticalSection FCriticalSection;

        public TDBXPoolDriver(TDBXDriverDef DriverDef) : base(DriverDef)
        {
            FPoolList = new Elrevia.Vcl.Classes.TList();
            FCriticalSection = new Elrevia.Vcl.SyncObjs.TCriticalSection();
            AddCommandFactory(TDBXCommandTypes.DbxPool, new TDBXCreateCommandEvent(CreatePoolCommand));
            // The pools outlive the connections given back to them: the registry keeps the
            // driver until finalization, not only while a connection holds it.
            CacheUntilFinalization();
        }

        public TDBXPoolDriver() : this(null)
        {
        }

        /// <summary>The Dbx.Pool command of a pooled connection, over that connection's pool.</summary>
        internal TDBXCommand CreatePoolCommand(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand)
        {
            TDBXPoolConnection PoolConnection = Connection as TDBXPoolConnection;
            if (PoolConnection == null)
                return null;
            return new TDBXPoolCommand(DbxContext, PoolConnection.FPool);
        }

        protected internal override TDBXConnection CreateConnection(TDBXConnectionBuilder ConnectionBuilder)
        {
            TDBXPool Pool = null;
            string ConnectionName = ConnectionBuilder.InputConnectionName;
            string DelegateSignature = ConnectionBuilder.DelegationSignature;
            string DriverName = ConnectionBuilder.InputConnectionProperties["DriverName"];
            string DatabaseName = ConnectionBuilder.InputConnectionProperties["Database"];
            string UserName = ConnectionBuilder.InputUserName;
            FCriticalSection.Acquire();
            try
            {
                for (int I = 0; I < FPoolList.Count; I++)
                {
                    TDBXPool Item = (TDBXPool)FPoolList[I];
                    if (Item.IsEqual(ConnectionBuilder, ConnectionName, DelegateSignature, DriverName, DatabaseName, UserName))
                    {
                        Pool = Item;
                        break;
                    }
                }
                if (Pool == null)
                {
                    Pool = new TDBXPool(this, ConnectionBuilder);
                    FPoolList.Add(Pool);
                }
            }
            finally
            {
                FCriticalSection.Release();
            }
            return Pool.GetConnection(ConnectionBuilder);
        }

        /// <summary>Frees every pool and the connections it made.</summary>
        protected internal override void Close()
        {
            FCriticalSection.Acquire();
            try
            {
                for (int I = 0; I < FPoolList.Count; I++)
                    ((TDBXPool)FPoolList[I]).Free();
                FPoolList.Clear();
            }
            finally
            {
                FCriticalSection.Release();
            }
        }

        public override string GetDriverVersion()
        {
            return "DBXPoolDriver 1.0";
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                base.Dispose();
                object LPools = FPoolList;
                SysUtils.FreeAndNil(ref LPools);
                FPoolList = null;
                object LLock = FCriticalSection;
                SysUtils.FreeAndNil(ref LLock);
                FCriticalSection = null;
            }
        }

        static TDBXPoolDriver()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
        }
    }

    /// <summary>Makes the pool driver for a driver whose DriverUnit is DBXPool.</summary>
    [TUnitName("ZaldeTix.DBXPool")]
    public partial class TDBXPoolDriverLoader : TDBXDriverLoader
    {
        public TDBXPoolDriverLoader()
        {
        }

        public override TDBXDriver Load(TDBXDriverDef DriverDef)
        {
            if (DriverDef.FDriverProperties != null && SysUtils.SameText(DriverDef.FDriverProperties[TDBXPropertyNames.DriverUnit], ZaldeTix.Units.DBXPool.SDriverUnit))
                return new TDBXPoolDriver(DriverDef);
            return null;
        }

        /// <summary>The loader's class reference, as the class registry takes it.</summary>
        public class gs : TClassRegistryObject.ah
        {
            public static readonly gs x = new gs();

            public gs()
            {
                FInstanceTypeHandle = typeof(TDBXPoolDriverLoader).TypeHandle;
            }
        }

        static TDBXPoolDriverLoader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
        }
    }

    /// <summary>
    /// A connection that hands its work to another connection (FConnection), which it owns; a
    /// subclass overrides only what it changes (the pooled connection gives its connection back
    /// to the pool instead of freeing it).
    /// </summary>
    [TUnitName("ZaldeTix.DBXDelegate")]
    public partial class TDBXDelegateConnection : TDBXConnection
    {
        protected internal TDBXConnection FConnection;

        public TDBXDelegateConnection(TDBXConnectionBuilder ConnectionBuilder, TDBXConnection Connection) : base(ConnectionBuilder)
        {
            FConnection = Connection;
        }

        protected internal override TDBXTransaction CreateAndBeginTransaction(int Isolation)
        {
            return FConnection.CreateAndBeginTransaction(Isolation);
        }

        protected internal override void Commit(TDBXTransaction Transaction)
        {
            FConnection.Commit(Transaction);
        }

        protected internal override void Rollback(TDBXTransaction Transaction)
        {
            FConnection.Rollback(Transaction);
        }

        /// <summary>Opens the delegatee unless it is open already (a pooled one stays open).</summary>
        protected internal override void DerivedOpen()
        {
            if (!FConnection.IsOpen)
                FConnection.Open();
        }

        protected internal override void DerivedClose()
        {
            if (FConnection != null)
                FConnection.Close();
        }

        protected internal override void DerivedGetCommandTypes(Elrevia.Vcl.Classes.TStrings List)
        {
            FConnection.DerivedGetCommandTypes(List);
        }

        protected internal override void DerivedGetCommands(string CommandType, Elrevia.Vcl.Classes.TStrings List)
        {
            FConnection.DerivedGetCommands(CommandType, List);
        }

        /// <summary>A command type that this connection's driver makes (Dbx.Pool ...) is its; any other the delegatee's.</summary>
        protected internal override TDBXCommand CreateMorphCommand(TDBXCommand MorphicCommand)
        {
            TDBXCommand Result = base.CreateMorphCommand(MorphicCommand);
            if (Result == null)
                Result = FConnection.CreateMorphCommand(MorphicCommand);
            return Result;
        }

        protected internal override TDBXDatabaseMetaData GetDatabaseMetaData()
        {
            return FConnection.DatabaseMetaData;
        }

        public override string GetVendorProperty(string Name)
        {
            return FConnection.GetVendorProperty(Name);
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                base.Dispose();
                object LConnection = FConnection;
                SysUtils.FreeAndNil(ref LConnection);
                FConnection = null;
            }
        }

        static TDBXDelegateConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }

    partial class TDBXPool
    {
        /// <summary>The pool's class reference, as its class methods take it.</summary>
        public class gk : ClassReference
        {
            public gk()
            {
                FInstanceTypeHandle = typeof(TDBXPool).TypeHandle;
            }
        }
    }

    partial class TDBXPoolPropertyNames
    {
        public class gp : ClassReference
        {
            public gp()
            {
                FInstanceTypeHandle = typeof(TDBXPoolPropertyNames).TypeHandle;
            }
        }
    }

    partial class TDBXPoolCommands
    {
        public class gq : ClassReference
        {
            public gq()
            {
                FInstanceTypeHandle = typeof(TDBXPoolCommands).TypeHandle;
            }
        }
    }

    partial class TDBXPoolsTable
    {
        public class gr : ClassReference
        {
            public gr()
            {
                FInstanceTypeHandle = typeof(TDBXPoolsTable).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix.Units
{
    /// <summary>
    /// The DBXPool unit: the pools table's columns (as GetPools reads them) and its start, which
    /// registers the pool driver's loader with the class registry.
    /// </summary>
    public sealed class DBXPool
    {
        /// <summary>The DriverUnit of a pool driver's properties.</summary>
        public const string SDriverUnit = "DBXPool";
        public const string SPoolLoaderName = "ZaldeTix.TDBXPoolDriverLoader";

        internal static TDBXColumnDescriptor[] PoolColumnDefs;

        static DBXPool()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
            PoolColumnDefs = new TDBXColumnDescriptor[]
            {
                Column(TDBXPoolsTable.ConnectionName, TDBXDataTypes.WideStringType, 128),
                Column(TDBXPoolsTable.DriverName, TDBXDataTypes.WideStringType, 128),
                Column(TDBXPoolsTable.DatabaseName, TDBXDataTypes.WideStringType, 255),
                Column(TDBXPoolsTable.UserName, TDBXDataTypes.WideStringType, 128),
                Column(TDBXPoolsTable.DelegateSignature, TDBXDataTypes.WideStringType, 255),
                Column(TDBXPoolsTable.ConnectTimeout, TDBXDataTypes.Int32Type, 4),
                Column(TDBXPoolsTable.AvailableConnections, TDBXDataTypes.Int32Type, 4),
                Column(TDBXPoolsTable.TotalConnections, TDBXDataTypes.Int32Type, 4),
                Column(TDBXPoolsTable.MaxConnections, TDBXDataTypes.Int32Type, 4),
            };
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        private static TDBXColumnDescriptor Column(string Name, int DataType, int Size)
        {
            TDBXColumnDescriptor Result = new TDBXColumnDescriptor();
            Result.Name = Name;
            Result.DataType = DataType;
            Result.Size = Size;
            Result.Precision = Size;
            return Result;
        }

        public static void Initialization()
        {
            TClassRegistry Registry = TClassRegistry.GetClassRegistry(null);
            if (!Registry.HasClass(SPoolLoaderName))
                Registry.RegisterRegistryClass(SPoolLoaderName, TDBXPoolDriverLoader.gs.x);
        }

        public static void Finalization()
        {
            TClassRegistry.GetClassRegistry(null).UnregisterClass(SPoolLoaderName);
        }
    }
}

namespace ZaldeTix
{
    partial class TDBXPoolProperties
    {
        // The property names its getters and setters read and write (TDBXPoolPropertyNames').
        internal const string StrMaxConnections = TDBXPoolPropertyNames.MaxConnections;
        internal const string StrMinConnections = TDBXPoolPropertyNames.MinConnections;
        internal const string StrConnectTimeout = TDBXPoolPropertyNames.ConnectTimeout;

        partial class TDBXPoolPropertiesMeta
        {
            public static TDBXPoolPropertiesMeta xy;
        }
    }
}

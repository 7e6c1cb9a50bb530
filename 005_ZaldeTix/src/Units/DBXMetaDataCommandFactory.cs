/*
 * Initialization module for the metadata command factory: its static constructor initializes the
 * common, platform, SQL scanner, table, metadata reader, SysUtils, reader table storage, metadata
 * command and resource string types before calling the empty InitModule. The class also publishes
 * one product name constant.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace ZaldeTix.Units
{
    public sealed class DBXMetaDataCommandFactory
    {
        /// <summary>
        /// A public const is copied into each compiled caller, so other assemblies keep the old
        /// text until they are rebuilt after a change.
        /// </summary>
        public const string BlackfishSQLProduct = "BlackfishSQL";
        static DBXMetaDataCommandFactory()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommandFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXSqlScanner).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXReaderTableStorage).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommand).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            InitModule();
        }
        public static void InitModule()
        {
        }
        /// <summary>
        /// Holds fields for two types: the command factory and the DataExpress provider context.
        /// </summary>
        private static class ModuleTypes
        {
            #region SV TDBXMetaDataCommandFactory
            internal static TDBXMetaDataCommandFactory TDBXMetaDataCommandFactory;
            #endregion
            #region SV TDBXDataExpressProviderContext
            internal static TDBXDataExpressProviderContext TDBXDataExpressProviderContext;
            #endregion
        }
    }
}

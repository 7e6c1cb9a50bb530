/*
 * Initialization module for the ADO metadata provider, with the longest dependency list of these
 * modules. Its static constructor initializes these types before calling the empty InitModule: the
 * metadata reader and writer, the ADO provider context and readers, the platform, the metadata
 * provider, the writer factory, the common table, dialect configuration, SysUtils and the resource
 * strings.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace ZaldeTix.Units
{
    public sealed class AdoMetaDataProvider
    {
        static AdoMetaDataProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AdoMetaDataProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
            // ADOProviderContext's own initializer reaches ADOPlatformTypeNames and DBXADOReaders.
            // By the time DBXADOReaders is listed further down it is already initialized, and that
            // call returns at once.
            RuntimeHelpers.RunClassConstructor(typeof(ADOProviderContext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXADOReaders).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DialectConfigurationSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            InitModule();
        }
        public static void InitModule()
        {
        }
        private static class ModuleTypes
        {
            #region SV TAdoMetaDataProvider
            internal static TAdoMetaDataProvider TAdoMetaDataProvider;
            #endregion
        }
    }
}

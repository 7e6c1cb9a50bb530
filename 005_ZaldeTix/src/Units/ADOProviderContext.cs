/*
 * Initialization module for the ADO provider context: its static constructor initializes the
 * listed common, metadata, platform, ADO type-name, ADO reader and SysUtils types before calling
 * the empty InitModule.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace ZaldeTix.Units
{
    public sealed class ADOProviderContext
    {
        static ADOProviderContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ADOProviderContext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            // The earlier lines have already initialized every dependency of ADOPlatformTypeNames
            // except DBXCommonResStrs, so DBXCommonResStrs is first initialized from inside this
            // call.
            RuntimeHelpers.RunClassConstructor(typeof(ADOPlatformTypeNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXADOReaders).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            InitModule();
        }
        public static void InitModule()
        {
        }
        private static class ModuleTypes
        {
            #region SV TADOProviderContext
            internal static TADOProviderContext TADOProviderContext;
            #endregion
        }
    }
}

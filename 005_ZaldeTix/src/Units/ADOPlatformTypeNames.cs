/*
 * Initialization module for the ADO platform type names: the static constructor runs the listed
 * types' initializers in order, then calls InitModule, which is empty.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace ZaldeTix.Units
{
    public sealed class ADOPlatformTypeNames
    {
        static ADOPlatformTypeNames()
        {
            // A type's initializer runs at most once, and requesting it again while it is already
            // running on this thread returns without running it a second time.
            RuntimeHelpers.RunClassConstructor(typeof(ADOPlatformTypeNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            InitModule();
        }
        public static void InitModule()
        {
        }
        private static class ModuleTypes
        {
            #region SV TADOPlatformTypeNames
            internal static TADOPlatformTypeNames TADOPlatformTypeNames;
            #endregion
        }
    }
}

/*
 * Holds two resource-key string constants and, on first use of the class, forces several other
 * types' static constructors to run in a fixed order before calling the empty lm method.
 */
namespace ZaldeTix.Units{
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

    public sealed class DBXMetaDataCommand {
        /// <summary>
        /// The value is a namespaced key string that the attribute marks as a resource key.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const  System.String SBeforeRow = "ZaldeTix.DBXMetaDataCommand:SBeforeRow";
        [TResourceKeyStringAttribute()]
        public const  System.String SAfterRow = "ZaldeTix.DBXMetaDataCommand:SAfterRow";
        /// <summary>
        /// Each listed static constructor runs in order before lm; one that has already run is not
        /// run again.
        /// </summary>
        static DBXMetaDataCommand() {
            // This type's own constructor is already running here, so this call returns without
            // rerunning it.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommand).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXTableStorage).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXSqlScanner).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            lm();
        }

        public static void lm() {
        }

        private sealed class TypeReferences {
            private ZaldeTix.TDBXMetaDataCommand TDBXMetaDataCommand;
        }
    }
}

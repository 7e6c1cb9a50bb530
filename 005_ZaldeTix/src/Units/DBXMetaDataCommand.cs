/*
 * Forces the class constructors of its dependencies to run in a fixed order, then calls an empty
 * initialization hook. A private nested class declares a single static field of the metadata
 * command type.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;

namespace ZaldeTix.Units
{
    public sealed class DBXMetaDataCommand
    {
        /// <summary>
        /// Initializes the listed units, including the platform and SysUtils classes, before
        /// Initialize runs; the call for this type itself returns at once because its constructor
        /// is already in progress.
        /// </summary>
        static DBXMetaDataCommand()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommand).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Its body is empty, so repeated calls change nothing.
        /// </summary>
        public static void Initialize()
        {
        }

        private static class CommandHolder
        {
            private static TDBXMetaDataCommand TDBXMetaDataCommand;
        }
    }
}

// The DBXMsSqlMetaDataReader unit class, in no file: the MsSql reader and the
// DBXMsSqlReadOnlyMetaData unit start it; it starts the units the reader stands on, as 089's
// DBXFirebirdMetaDataReader unit does.
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
    public sealed class DBXMsSqlMetaDataReader
    {
        static DBXMsSqlMetaDataReader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
        }
    }
}

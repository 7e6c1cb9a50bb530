// The DBXDataSnapMetaDataWriter unit class, which the writer's class constructor starts and no file
// holds; written as the reader's unit (DBXDataSnapMetaDataReader.cs): it starts the reader's unit.
namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;

    public sealed class DBXDataSnapMetaDataWriter
    {
        static DBXDataSnapMetaDataWriter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXDataSnapMetaDataReader).TypeHandle);
        }
    }
}

/*
 * An empty sealed class with no fields, methods or behaviour.
 */
namespace ZaldeTix.Units
{
    using System.Data.Common;
    using System.Data.SqlTypes;

    public sealed class DBXDataStoreMetaDataWriter
    {
    }
}

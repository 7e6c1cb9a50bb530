/*
 * Registers a metadata writer under the name "Microsoft SQL Server" with the writer factory when
 * the class is first used. The static constructor first forces the class constructors of the types
 * the registration relies on, then calls initialization.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
public sealed class DBXMsSqlMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(null, "Microsoft SQL Server", ZaldeTix.TDBXMsSqlMetaDataWriter.an.hb);
    }
    static DBXMsSqlMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXMsSqlMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMsSqlMetaDataWriter).TypeHandle);
        initialization();
    }
}
}

/*
 * Registers the Db2 metadata writer with the writer factory once, when this class's static
 * constructor first runs.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace ZaldeTix.Units
{
public sealed class DBXDb2MetaData
{
    public static void initialization()
    {
        // Called only after the factory's class constructor has run, so the entry goes into an
        // initialized registry.
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(null, "Db2", (ClassReference)typeof(ZaldeTix.TDBXDb2MetaDataWriter));
    }
    static DBXDb2MetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXDb2MetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXDb2MetaDataWriter).TypeHandle);
        initialization();
    }
}
}

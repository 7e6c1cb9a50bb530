// The static instances of the Oracle reader's and writer's class references, which their
// class-reference halves (the .2.cs files) set and read but no file declares; written as 005's
// DBXCommon.Fields.cs declares its own.
namespace ZaldeTix
{
    partial class TDBXOracleCustomMetaDataReader
    {
        partial class TDBXOracleCustomMetaDataReaderClass
        {
            /// <summary>
            /// Static and without an initializer, so it is null until some code assigns it, and it
            /// is one slot shared by all code that reads it.
            /// </summary>
            public static TDBXOracleCustomMetaDataReaderClass q;
        }

        partial class TDBXOracleColumnsCursor
        {
            partial class TDBXOracleColumnsCursorClass
            {
                /// <summary>
                /// Its qualified name runs through every enclosing class:
                /// TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor.TDBXOracleColumnsCursorClass.y.
                /// </summary>
                public static TDBXOracleColumnsCursorClass y;
            }
        }

        partial class TDBXOracleIndexColumnsCursor
        {
            partial class TDBXOracleIndexColumnsCursorClass
            {
                public static TDBXOracleIndexColumnsCursorClass z;
            }
        }
    }

    partial class TDBXOracleMetaDataReader
    {
        partial class TDBXOracleMetaDataReaderClass
        {
            /// <summary>
            /// Like the others, this is a plain public static field with no lock and no lazy setup
            /// around it.
            /// </summary>
            public static TDBXOracleMetaDataReaderClass r;
        }
    }

    partial class TDBXOracleMetaDataWriter
    {
        partial class TDBXOracleMetaDataWriterClass
        {
            public static TDBXOracleMetaDataWriterClass t;
        }
    }

    partial class TDBXOracleMetaDataCommandFactory
    {
        partial class TDBXOracleMetaDataCommandFactoryClass
        {
            public static TDBXOracleMetaDataCommandFactoryClass s;
        }
    }

    partial class TAdoDbxOracleConnection
    {
        partial class TAdoDbxOracleConnectionClass
        {
            /// <summary>
            /// Being declared in a partial part, it is a member of the same
            /// TAdoDbxOracleConnectionClass that the class's other parts define, not of a separate
            /// type.
            /// </summary>
            public static TAdoDbxOracleConnectionClass x;
        }
    }

    partial class TAdoDbxOracleProviderFactory
    {
        partial class TAdoDbxOracleProviderFactoryClass
        {
            public static TAdoDbxOracleProviderFactoryClass w;
        }
    }
}

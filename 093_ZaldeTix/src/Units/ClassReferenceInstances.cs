// The static instances of the ASA reader's and writer's class references, which their class
// reference halves (Units/DbxSybaseASAMetaDataReader.cs, Units/DBXSybaseASAMetaDataWriter.cs) set
// and read but no file declares; written as 005's DBXCommon.Fields.cs declares its own.
namespace ZaldeTix
{
    partial class TDBXSybaseASACustomMetaDataReader
    {
        partial class CustomReaderMeta
        {
            public static CustomReaderMeta CustomReaderInstance;
        }

        partial class TDBXSybaseASAForeignKeyColumnsCursor
        {
            partial class CursorMeta
            {
                public static CursorMeta CursorInstance;
            }
        }
    }

    partial class TDBXSybaseASAMetaDataReader
    {
        partial class ReaderMeta
        {
            public static ReaderMeta ReaderInstance;
        }
    }

    partial class TDBXSybaseASACustomMetaDataWriter
    {
        partial class CustomWriterMeta
        {
            public static CustomWriterMeta CustomWriterInstance;
        }
    }

    partial class TDBXSybaseASAMetaDataWriter
    {
        partial class WriterMeta
        {
            public static WriterMeta WriterInstance;
        }
    }
}

namespace ZaldeTix
{
    partial class TDBXSybaseASAMetaDataCommandFactory
    {
        partial class FactoryMeta
        {
            public static FactoryMeta FactoryInstance;
        }
    }
}

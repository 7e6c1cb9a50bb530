// The static instances of the InterBase reader's, cursor's, writer's and command factory's class
// references, which their class-reference halves set and read but no file declares; written as
// 092's ClassReferenceInstances.cs declares Oracle's.
namespace ZaldeTix
{
    partial class TDBXInterbaseCustomMetaDataReader
    {
        partial class MetaTDBXInterbaseCustomMetaDataReader
        {
            public static MetaTDBXInterbaseCustomMetaDataReader r;
        }
    }

    partial class TDBXInterbaseTypeFilterCursor
    {
        partial class MetaTDBXInterbaseTypeFilterCursor
        {
            public static MetaTDBXInterbaseTypeFilterCursor s;
        }

        partial class Tibase_const
        {
            partial class MetaTibase_const
            {
                public static MetaTibase_const ab;
            }
        }
    }

    partial class TDBXInterbaseMetaDataReader
    {
        partial class MetaTDBXInterbaseMetaDataReader
        {
            public static MetaTDBXInterbaseMetaDataReader t;
        }
    }

    partial class TDBXInterbaseMetaDataCommandFactory
    {
        partial class MetaTDBXInterbaseMetaDataCommandFactory
        {
            public static MetaTDBXInterbaseMetaDataCommandFactory u;
        }
    }

    partial class TDBXInterbaseCustomMetaDataWriter
    {
        partial class MetaTDBXInterbaseCustomMetaDataWriter
        {
            public static MetaTDBXInterbaseCustomMetaDataWriter v;
        }
    }

    partial class TDBXInterbaseMetaDataWriter
    {
        partial class MetaTDBXInterbaseMetaDataWriter
        {
            public static MetaTDBXInterbaseMetaDataWriter w;
        }
    }
}

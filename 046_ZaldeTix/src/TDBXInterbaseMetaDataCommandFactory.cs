// The InterBase metadata command factory's body, in no file: its class-reference half
// (DBXInterbaseReadOnlyMetaData.cs) creates it, and a metadata command asks it for the dialect's
// reader, as Firebird's and Oracle's factories do.
namespace ZaldeTix
{
    partial class TDBXInterbaseMetaDataCommandFactory
    {
        public override TDBXMetaDataReader CreateMetaDataReader()
        {
            return new TDBXInterbaseMetaDataReader();
        }
    }
}

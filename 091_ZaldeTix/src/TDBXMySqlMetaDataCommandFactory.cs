/*
 * Supplies the MySQL metadata reader: each CreateMetaDataReader call returns a new
 * TDBXMySqlMetaDataReader instance.
 */
namespace ZaldeTix
{
using Elrevia.Delphi;

[TUnitNameAttribute("ZaldeTix.DBXMySqlReadOnlyMetaData")]
public class TDBXMySqlMetaDataCommandFactory : TDBXMetaDataCommandFactory
{
    public override TDBXMetaDataReader CreateMetaDataReader()
    {
        TDBXMetaDataReader Result;
        Result = new TDBXMySqlMetaDataReader();
        return Result;
    }
}

}

/*
 * Holds three constant column names for restriction metadata and makes sure AdoDbxClientProvider's
 * static constructor runs before the class is used.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace ZaldeTix
{
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TAdoDbxMetaDataColumnNames
  {
    public const string RestrictionName = "RestrictionName";
    public const string RestrictionNumber = "RestrictionNumber";
    public const string RestrictionDefault = "RestrictionDefault";

    static TAdoDbxMetaDataColumnNames()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
}

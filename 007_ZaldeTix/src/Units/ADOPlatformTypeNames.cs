/*
 * Holds one resource key constant, tagged with TResourceKeyString, for an unknown data type
 * message.
 */
using Elrevia.Delphi;

namespace ZaldeTix.Units
{
    using System.Data.Common;
    using System.Data.SqlTypes;

    public sealed class ADOPlatformTypeNames
    {
        [TResourceKeyString]
        public const string UnknownDataType = "ZaldeTix.ADOPlatformTypeNames:UnknownDataType";
    }
}

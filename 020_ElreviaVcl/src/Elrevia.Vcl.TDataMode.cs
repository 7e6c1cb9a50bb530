/*
 * Byte-sized two-value mode: automatic is 0 and manual is 1.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.DdeMan")]
    public enum TDataMode : byte
    {
        ddeAutomatic = 0,
        ddeManual = 1,
    }
}

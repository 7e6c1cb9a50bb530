/*
 * Declares a short-backed subrange from -1 to 32767, where 0x7fff equals short.MaxValue; only the
 * two bounds are named.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TInt32SubrangeAttribute(-1, 32767, typeof(short))]
    [TUnitName("Elrevia.Vcl.Controls")]
    [TSubrange]
    public enum TTabOrder : short
    {
        MinValue = -1,
        MaxValue = 0x0000000000007fff
    }
}

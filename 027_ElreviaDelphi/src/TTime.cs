/*
 * Marker type aliasing TDateTime; GetImplType returns that underlying type.
 */
using System;

namespace Elrevia.Delphi;

[TAlias(typeof(TDateTime))]
public class TTime : TUniqueTypeModifier
{
    public static Type GetImplType()
    {
        Type Result = typeof(TDateTime);
        return Result;
    }
}

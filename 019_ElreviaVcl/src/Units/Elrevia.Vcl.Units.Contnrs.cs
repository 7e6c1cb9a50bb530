/*
 * Copies each visited item and its data into the TCustomBucketList passed as AInfo, and always
 * lets the enumeration go on.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Contnrs;

namespace Elrevia.Vcl.Units
{
    [System.Diagnostics.DebuggerNonUserCode]
    public sealed class Contnrs
    {
        internal static void AssignProc(Object AInfo, Object AItem, Object AData, out Boolean AContinue)
        {
            AContinue = true;
            (AInfo as TCustomBucketList).Add(AItem, AData);
        }
    }
}

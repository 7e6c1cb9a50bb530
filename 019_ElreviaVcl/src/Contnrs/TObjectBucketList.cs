/*
 * TBucketList subclass with no added behavior. Its constructor passes the size choice, bl16 by
 * default, straight to TBucketList, which sets the mask and the bucket count.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using static Elrevia.Vcl.Units.SysUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Contnrs
{
    public class TObjectBucketList : TBucketList
    {
        static TObjectBucketList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TObjectBucketList([DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) : base(ABuckets)
        {
        }
    }
}

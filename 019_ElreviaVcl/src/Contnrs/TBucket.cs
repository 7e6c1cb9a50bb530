/*
 * One bucket of a bucket list: the first Count entries of Items are live and the rest are spare
 * capacity. Items may be null before the first add.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Contnrs
{
    [StructLayout(LayoutKind.Auto)]
    public struct TBucket
    {
        public int Count;
        public TBucketItem[]? Items;
        static TBucket()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}

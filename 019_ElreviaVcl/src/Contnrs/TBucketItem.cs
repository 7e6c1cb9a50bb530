/*
 * One bucket entry: the key object Item, which searches compare with object.Equals, and the data
 * paired with it, which may be null.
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
    public struct TBucketItem
    {
        public object Item;
        public object? Data;
        static TBucketItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}

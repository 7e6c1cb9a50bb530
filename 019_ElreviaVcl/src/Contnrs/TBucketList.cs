/*
 * Bucket list that picks a bucket by ANDing the item's hash code with FMask, and sizes its table
 * to FMask + 1 buckets so that every result has a slot.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Contnrs
{
    public class TBucketList : TCustomBucketList
    {
        internal byte FMask;
        /// <summary>
        /// The AND keeps the index in 0..FMask even for a negative hash code. With a mask of 15, a
        /// hash code of 42 gives bucket 10.
        /// </summary>
        protected internal override int BucketFor(object AItem) => AItem.GetHashCode() & this.FMask;
        public TBucketList([DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets)
        {
            this.FMask = Unit.lowBitMasks[(int)ABuckets];
            this.BucketCount = this.FMask + 1;
        }
        static TBucketList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}

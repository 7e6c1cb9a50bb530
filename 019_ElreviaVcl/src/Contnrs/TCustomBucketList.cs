/*
 * A hash table that maps item objects to data objects. The subclass's BucketFor picks a bucket,
 * and FindItem scans that bucket with object.Equals. Add, Remove, Find and the Data indexer all
 * start from that lookup. Each bucket is a growable array whose first Count slots are live.
 * ForEach sets a lock flag that makes Clear, Add and Remove throw while it runs. Clear sets a
 * direct flag so that DeleteItem only reads data instead of shifting entries.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.RTLConsts.Unit;
using static Elrevia.Vcl.Units.SysUtils;

namespace Elrevia.Vcl.Contnrs
{
    public abstract partial class TCustomBucketList : IDisposable
    {
        /// <summary>
        /// Bucket array, indexed by BucketFor's result. Its length follows BucketCount_, and a
        /// negative count gives an empty array.
        /// </summary>
        internal TBucket[]? Buckets_;
        internal int BucketCount_;
        /// <summary>
        /// True while ForEach runs. Clear, Add and Remove throw EListError when it is set.
        /// </summary>
        internal bool Lock_;
        /// <summary>
        /// True only inside Clear. It makes DeleteItem return the data without removing the entry.
        /// </summary>
        internal bool Direct_;
        protected internal bool Disposed_;
        /// <summary>
        /// Must return an index in 0..BucketCount-1 for every item, because FindItem indexes
        /// Buckets_ with it unchecked.
        /// </summary>
        protected internal abstract int BucketFor(object AItem);
        /// <summary>
        /// An absent item throws EListError whose message holds the hex prefix and the item's hash
        /// code.
        /// </summary>
        internal object? GetData(object AItem)
        {
            int ABucket, AIndex;
            if (!this.FindItem(AItem, out ABucket, out AIndex))
                throw EListError.CreateFmt(EListError.MetaEListError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix"), new object[] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AItem.GetHashCode() });
            return this.Buckets![ABucket].Items![AIndex].Data;
        }
        /// <summary>
        /// Changes the data of an existing item only. An absent item throws, as in GetData, and is
        /// not added.
        /// </summary>
        internal void SetData(object AItem, [In] object? AData)
        {
            int ABucket, AIndex;
            if (!this.FindItem(AItem, out ABucket, out AIndex))
                throw EListError.CreateFmt(EListError.MetaEListError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix"), new object[] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AItem.GetHashCode() });
            this.Buckets![ABucket].Items![AIndex].Data = AData;
        }
        /// <summary>
        /// Keeps the first min(old, new) buckets by index, with their items, and drops the rest.
        /// Shrinking from 16 to 8 keeps buckets 0 to 7. An equal value returns before anything is
        /// reallocated.
        /// </summary>
        internal void SetBucketCount([In] int Value)
        {
            if (Value == this.BucketCount_)
                return;
            this.BucketCount_ = Value;
            TBucket[] NewBuckets = new TBucket[this.BucketCount_ < 0 ? 0 : this.BucketCount_];
            int Length = this.Buckets_ != null ? this.Buckets_.Length : 0;
            if (Length > NewBuckets.Length)
                Length = NewBuckets.Length;
            if (Length > 0)
                System.Array.Copy(this.Buckets_!, NewBuckets, Length);
            this.Buckets_ = NewBuckets;
        }
        protected internal TBucket[]? Buckets => this.Buckets_;
        protected internal int BucketCount
        {
            get => this.BucketCount_;
            [param: In]
            set => this.SetBucketCount(value);
        }
        /// <summary>
        /// ABucket is set even when nothing matches, so Add can insert straight into it; AIndex is
        /// then 0. The scan is linear over the bucket's live slots and stops at the first match.
        /// </summary>
        protected internal virtual bool FindItem(object AItem, out int ABucket, out int AIndex)
        {
            int i;
            bool Result = false;
            AIndex = 0;
            ABucket = this.BucketFor(AItem);
            ref TBucket Bucket = ref this.Buckets_![ABucket];
            for (i = 0; i <= Bucket.Count - 1; i++)
                if (object.Equals(Bucket.Items![i].Item, AItem))
                {
                    AIndex = i;
                    Result = true;
                    break;
                }
            return Result;
        }
        /// <summary>
        /// Appends without checking for duplicates, since Add does that first. When the bucket is
        /// full, capacity grows by 4 up to 8, by 16 up to 64, and then by a quarter: 0, 4, 8, 12,
        /// 28, 44, 60, 76, 95. Returns AData unchanged.
        /// </summary>
        protected internal virtual object AddItem(int ABucket, object AItem, object AData)
        {
            int Capacity;
            int Delta;
            // Taken by ref because TBucket is a struct; updates to a copy would not reach the
            // array.
            ref TBucket Bucket = ref this.Buckets![ABucket];
            Capacity = Bucket.Items != null ? Bucket.Items.Length : 0;
            if (Bucket.Count == Capacity)
            {
                if (!(Capacity > 64))
                    if (Capacity > 8)
                        Delta = 16;
                    else
                        Delta = 4;
                else
                    Delta = Capacity / 4;
                TBucketItem[] NewItems = new TBucketItem[Capacity + Delta];
                if (Capacity > 0)
                    System.Array.Copy(Bucket.Items!, NewItems, Capacity);
                Bucket.Items = NewItems;
            }
            ref TBucketItem Item = ref Bucket.Items![Bucket.Count];
            Item.Item = AItem;
            Item.Data = AData;
            Bucket.Count += 1;
            return AData;
        }
        /// <summary>
        /// Returns the entry's data. Removal shifts the later entries down one slot so that the
        /// live slots stay packed. A lone entry instead has Items replaced by an empty array.
        /// </summary>
        protected internal virtual object? DeleteItem(int ABucket, int AIndex)
        {
            int i;
            ref TBucket Bucket = ref this.Buckets![ABucket];
            object? Result = Bucket.Items![AIndex].Data;
            if (!this.Direct_)
            {
                if (Bucket.Count == 1)
                    Bucket.Items = new TBucketItem[0];
                else
                    for (i = AIndex + 1; i <= Bucket.Count - 1; i++)
                        Bucket.Items![i - 1] = Bucket.Items![i];
                Bucket.Count -= 1;
            }
            return Result;
        }
        /// <summary>
        /// Clears only once; later calls return at once. If Clear throws because ForEach is
        /// running, Disposed_ stays false.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.Disposed_)
                return;
            this.Clear();
            this.Disposed_ = true;
        }
        public void Clear()
        {
            int ABucket;
            int i;
            if (this.Lock_)
                throw new EListError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBucketListLocked"));
            // With Direct_ set, the reverse delete loop only reads data. Each bucket is then reset
            // to an empty array and a zero count. The finally block resets Direct_ even if a
            // delete throws.
            this.Direct_ = true;
            try
            {
                for (ABucket = 0; ABucket <= this.BucketCount - 1; ABucket++)
                {
                    for (i = (this.Buckets![ABucket].Count) - 1; i >= 0; i--)
                        this.DeleteItem(ABucket, i);
                    this.Buckets![ABucket].Items = new TBucketItem[0];
                    this.Buckets![ABucket].Count = 0;
                }
            }
            finally
            {
                this.Direct_ = false;
            }
        }
        /// <summary>
        /// An item that object.Equals an existing one raises EListError with its hash code.
        /// Otherwise the item goes into the bucket FindItem chose, and AData is returned.
        /// </summary>
        public object Add(object AItem, object AData)
        {
            if (this.Lock_)
                throw new EListError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBucketListLocked"));
            int ABucket;
            int AIndex;
            if (this.FindItem(AItem, out ABucket, out AIndex))
                throw EListError.CreateFmt(EListError.MetaEListError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SDuplicateItem"), new object[] { AItem.GetHashCode() });
            return this.AddItem(ABucket, AItem, AData);
        }
        /// <summary>
        /// Returns the removed item's data. An absent item gives null, not an error.
        /// </summary>
        public object? Remove(object AItem)
        {
            if (this.Lock_)
                throw new EListError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBucketListLocked"));
            object? Result = null;
            int ABucket, AIndex;
            if (this.FindItem(AItem, out ABucket, out AIndex))
                Result = this.DeleteItem(ABucket, AIndex);
            return Result;
        }
        /// <summary>
        /// Clears this list first, then walks AList with Unit.AddToBucketList and passes this list
        /// as the info argument. A null AList throws NullReferenceException after the clear has
        /// already happened.
        /// </summary>
        public void Assign(TCustomBucketList? AList)
        {
            this.Clear();
            AList!.ForEach(new TBucketProc(Unit.AddToBucketList), this);
        }
        /// <summary>
        /// Calls AProc for each item, bucket by bucket, until it clears AContinue; returns false
        /// when it stopped early. The list is locked meanwhile.
        /// </summary>
        public bool ForEach(TBucketProc AProc, object? AInfo = null)
        {
            bool Result = true;
            this.Lock_ = true;
            try
            {
                // Result is tested in both loop conditions, so iteration stops right after the
                // callback clears it.
                for (int I = 0; I < this.BucketCount_ && Result; I++)
                    for (int J = 0; J < this.Buckets_![I].Count && Result; J++)
                        AProc(AInfo!, this.Buckets_[I].Items![J].Item, this.Buckets_[I].Items![J].Data!, out Result);
            }
            finally
            {
                this.Lock_ = false;
            }
            return Result;
        }
        public bool Exists(object AItem)
        {
            int ABucket, AIndex;
            return this.FindItem(AItem, out ABucket, out AIndex);
        }
        /// <summary>
        /// Unlike the Data indexer, a missing item gives false and null data instead of an
        /// exception.
        /// </summary>
        public bool Find(object AItem, out object? AData)
        {
            bool Result;
            int ABucket, AIndex;
            AData = null;
            Result = this.FindItem(AItem, out ABucket, out AIndex);
            if (Result)
                AData = this.Buckets![ABucket].Items![AIndex].Data;
            return Result;
        }
        [IndexerName("Data")]
        [Browsable(false)]
        public object this[object AItem] { get => this.GetData(AItem); [param: In] set => this.SetData(AItem, value); }
        /// <summary>
        /// These members forward to TObjectHelper with this instance or the given class reference.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        public static string ClassName(Elrevia.Delphi.ClassReference Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) => TObjectHelper.ClassParent(Self);
        public static Type ClassInfo(Elrevia.Delphi.ClassReference Self) => TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Runs Unit's static constructor before this type is first used.
        /// </summary>
        static TCustomBucketList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}

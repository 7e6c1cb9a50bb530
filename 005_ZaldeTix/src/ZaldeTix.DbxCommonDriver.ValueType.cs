/*
 * Holds the metadata of one typed value (name, caption, ordinal, data type, subtype, size,
 * precision, scale, child position, parameter direction and a bitmask of flags), along with the
 * row and context it belongs to. The public properties route through virtual Get/Set methods, and
 * the boolean properties are views of single bits in the flag mask. Most setters first call
 * FailIfReadOnlyType, which reports an error through the context when the read-only-type bit (32)
 * is set. Some setters also raise FModified, but only when the value actually changes. Clone and
 * WritableClone copy the descriptive fields into a new instance, and the static DataTypeName turns
 * type codes into readable names for error messages.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public partial class TDBXValueType : IDisposable
    {
        internal string FName;
        internal string FCaption;
        internal int FOrdinal;
        internal int FDataType;
        internal int FSubType;
        internal long FSize;
        internal long FPrecision;
        internal int FScale;
        internal int FChildPosition;
        /// <summary>
        /// Bitmask of flags. The bits read in this class are 1 nullable, 2 read-only, 4 searchable,
        /// 8 auto-increment, 32 read-only type, 64 hidden, 256 value parameter and 512 literal.
        /// </summary>
        internal int FFlags;
        internal int FParameterDirection;
        internal TDBXRow FDbxRow;
        protected TDBXContext FDBXContext;
        /// <summary>
        /// Set to true by the setters for row, direction, ordinal, data type, child position,
        /// flags, nullable and size, and only when the new value differs. Nothing in this class
        /// clears it again, and the name, caption, subtype, precision and scale setters leave it
        /// untouched.
        /// </summary>
        internal bool FModified;
        protected internal bool Disposed_;

        /// <summary>
        /// These bit tests read through the virtual GetFlags rather than FFlags, so a subclass that
        /// overrides GetFlags changes their answers.
        /// </summary>
        internal bool IsNullable()
        {
            return ((this.GetFlags() & 1) != 0);
        }

        internal bool IsReadOnly()
        {
            return ((this.GetFlags() & 2) != 0);
        }

        internal bool IsSearchable()
        {
            return ((this.GetFlags() & 4) != 0);
        }

        internal bool IsAutoIncrement()
        {
            return ((this.GetFlags() & 8) != 0);
        }

        internal bool IsReadOnlyType()
        {
            return ((this.GetFlags() & 32) != 0);
        }

        /// <summary>
        /// Static object.Equals treats two nulls as equal, so passing null when no row is attached
        /// does not mark the value modified. No read-only-type check is made, so the row can be
        /// reassigned even on a read-only-type value.
        /// </summary>
        protected internal virtual void SetDbxRow([In]TDBXRow DbxRow)
        {
            if (!object.Equals(this.FDbxRow, DbxRow))
            {
                this.FDbxRow = DbxRow;
                this.FModified = true;
            }
        }

        /// <summary>
        /// Like SetDbxRow, this skips FailIfReadOnlyType, so the direction stays changeable after
        /// SetReadOnlyType.
        /// </summary>
        protected internal virtual void SetParameterDirection([In]int ParameterDirection)
        {
            if (ParameterDirection != this.FParameterDirection)
            {
                this.FParameterDirection = ParameterDirection;
                this.FModified = true;
            }
        }

        /// <summary>
        /// Guarded against read-only types, but the rename does not set FModified.
        /// </summary>
        protected internal virtual void SetName([In]string Name)
        {
            this.FailIfReadOnlyType();
            this.FName = Name;
        }

        /// <summary>
        /// The caption has no read-only guard and no modified tracking, and Clone does not copy it.
        /// </summary>
        protected internal virtual void SetDisplayName([In]string Caption)
        {
            this.FCaption = Caption;
        }

        protected internal virtual void SetOrdinal([In]int Ordinal)
        {
            this.FailIfReadOnlyType();
            if (this.FOrdinal != Ordinal)
            {
                this.FOrdinal = Ordinal;
                this.FModified = true;
            }
        }

        protected internal virtual void SetDataType([In]int DataType)
        {
            this.FailIfReadOnlyType();
            if (this.FDataType != DataType)
            {
                this.FDataType = DataType;
                this.FModified = true;
            }
        }

        protected internal virtual void SetSubType([In]int SubType)
        {
            this.FailIfReadOnlyType();
            this.FSubType = SubType;
        }

        protected internal virtual void SetPrecision([In]long Precision)
        {
            this.FailIfReadOnlyType();
            this.FPrecision = Precision;
        }

        protected internal virtual void SetScale([In]int Scale)
        {
            this.FailIfReadOnlyType();
            this.FScale = Scale;
        }

        protected internal virtual void SetChildPosition([In]int ChildPosition)
        {
            this.FailIfReadOnlyType();
            if (ChildPosition != this.FChildPosition)
            {
                this.FChildPosition = ChildPosition;
                this.FModified = true;
            }
        }

        /// <summary>
        /// The read-only check sits inside the inequality test, so writing the current mask again
        /// succeeds silently even on a read-only-type value. Any real change on such a value is
        /// reported, including an attempt to clear bit 32 itself.
        /// </summary>
        protected internal virtual void SetFlags([In]int Flags)
        {
            if (this.FFlags != Flags)
            {
                this.FailIfReadOnlyType();
                this.FFlags = Flags;
                this.FModified = true;
            }
        }

        /// <summary>
        /// The guard runs before the comparison, so unlike SetFlags this reports an error on a
        /// read-only-type value even when the nullability would not change.
        /// </summary>
        protected internal virtual void SetNullable([In]bool NullableValue)
        {
            this.FailIfReadOnlyType();
            if (Nullable != NullableValue)
            {
                // Bit 1 is toggled by arithmetic, which works only because this branch runs only
                // when the bit's state must flip. With flags 4 (bit clear), ++ gives 5 and causes
                // no carry. With flags 5 (bit set), -- gives 4 and causes no borrow.
                if (NullableValue)
                {
                    this.FFlags++;
                }
                else
                {
                    this.FFlags--;
                }
                this.FModified = true;
            }
        }

        protected internal virtual void SetSize([In]long Size)
        {
            this.FailIfReadOnlyType();
            if (this.FSize != Size)
            {
                this.FSize = Size;
                this.FModified = true;
            }
        }

        /// <summary>
        /// Any nonzero LongBool counts as true and sets bit 64. For example, flags 1 with Hidden
        /// true becomes 65, and false turns 65 back into 1. The change goes through SetFlags, so it
        /// is guarded and tracked as modified.
        /// </summary>
        protected internal virtual void SetHidden([In]LongBool Hidden)
        {
            this.SetFlags(Hidden.Equals((LongBool)0) ? (this.GetFlags() & (~64)) : (this.GetFlags() | 64));
        }

        /// <summary>
        /// Builds the mask from FFlags rather than GetFlags, then hands it to SetFlags for the
        /// guard and modified tracking. True on flags 0 gives 256.
        /// </summary>
        protected internal virtual void SetValueParameter([In]bool ValueParameter)
        {
            this.SetFlags(ValueParameter ? (this.FFlags | 256) : (this.FFlags & (~256)));
        }

        /// <summary>
        /// Same pattern for bit 512. For example, flags 513 with Literal false becomes 1.
        /// </summary>
        protected internal virtual void SetLiteral([In]bool Literal)
        {
            this.SetFlags(Literal ? (this.GetFlags() | 512) : (this.GetFlags() & (~512)));
        }

        protected internal virtual int GetParameterDirection()
        {
            return this.FParameterDirection;
        }

        protected internal virtual string GetName()
        {
            return this.FName;
        }

        protected internal virtual string GetDisplayName()
        {
            return this.FCaption;
        }

        protected internal virtual int GetOrdinal()
        {
            return this.FOrdinal;
        }

        protected internal virtual int GetDataType()
        {
            return this.FDataType;
        }

        protected internal virtual int GetSubType()
        {
            return this.FSubType;
        }

        protected internal virtual long GetPrecision()
        {
            return this.FPrecision;
        }

        protected internal virtual int GetScale()
        {
            return this.FScale;
        }

        protected internal virtual int GetChildPosition()
        {
            return this.FChildPosition;
        }

        protected internal virtual int GetFlags()
        {
            return this.FFlags;
        }

        protected internal virtual long GetSize()
        {
            return this.FSize;
        }

        /// <summary>
        /// Returns -1 (all bits set) when bit 64 is on and 0 otherwise, so the result compares as
        /// true against any nonzero LongBool test.
        /// </summary>
        protected internal virtual LongBool GetHidden()
        {
            return (LongBool)(-((this.GetFlags() & 64) != 0 ? 1 : 0));
        }

        protected internal virtual bool GetValueParameter()
        {
            return ((this.GetFlags() & 256) != 0);
        }

        protected internal virtual bool GetLiteral()
        {
            return ((this.GetFlags() & 512) != 0);
        }

        /// <summary>
        /// Reports error code 9 through the context with a resource message formatted with this
        /// value's FName. Callers go on to assign only if Error returns.
        /// </summary>
        internal void FailIfReadOnlyType()
        {
            if (this.IsReadOnlyType())
            {
                this.FDBXContext.Error(9, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SReadOnlyType"), new object[] { this.FName }));
            }
        }

        /// <summary>
        /// Goes through SetFlags, which performs its guard before bit 32 is stored. For example,
        /// flags 1 pass the check and become 33. Calling it again leaves 33 unchanged, so no error
        /// is raised.
        /// </summary>
        internal void SetReadOnlyType()
        {
            this.SetFlags((this.FFlags | 32));
        }

        internal TDBXContext DBXContext
        {
            get
            {
                return this.FDBXContext;
            }
        }

        /// <summary>
        /// The context passed here is the one FailIfReadOnlyType reports through, and Clone hands
        /// it on to every copy.
        /// </summary>
        public TDBXValueType(TDBXContext DBXContext)
            : this()
        {
            this.FDBXContext = DBXContext;
        }

        public TDBXValueType()
        {
        }

        /// <summary>
        /// Only records disposal. Nothing is released, and repeated calls do nothing further.
        /// </summary>
        [TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Writes fields directly, which bypasses the read-only guard, so a read-only-type value
        /// clones without error and the copy keeps bit 32. The caption, row, FModified and
        /// Disposed_ are not copied, so the copy starts unmodified and unattached while sharing the
        /// same context.
        /// </summary>
        public TDBXValueType Clone()
        {
            var result = new TDBXValueType(this.FDBXContext);
            result.FName = this.FName;
            result.FOrdinal = this.FOrdinal;
            result.FDataType = this.FDataType;
            result.FSubType = this.FSubType;
            result.FSize = this.FSize;
            result.FPrecision = this.FPrecision;
            result.FScale = this.FScale;
            result.FChildPosition = this.FChildPosition;
            result.FFlags = this.FFlags;
            result.FParameterDirection = this.FParameterDirection;
            return result;
        }

        /// <summary>
        /// Clears bit 32 on the copy's field directly, because SetFlags would report the change as
        /// a read-only-type violation. For example, flags 33 become 1, keeping the nullable bit.
        /// </summary>
        public TDBXValueType WritableClone()
        {
            var result = this.Clone();
            result.FFlags = (result.FFlags & (~32));
            return result;
        }

        /// <summary>
        /// Codes without a case fall to the default and embed the number, so 14 gives
        /// "TDBXTypes.UNKNOWN(14)" while 6 gives "TDBXTypes.INT32". Every result, including
        /// "UNKNOWN", gets the "TDBXTypes." prefix after the switch. The order of the cases does
        /// not matter.
        /// </summary>
        public static string DataTypeName(int DataType)
        {
            string result;
            switch (DataType)
            {
                case 0:
                    result = "UNKNOWN";
                    break;
                case 1:
                    result = "ZSTRING";
                    break;
                case 2:
                    result = "DATE";
                    break;
                case 3:
                    result = "BLOB";
                    break;
                case 4:
                    result = "BOOL";
                    break;
                case 29:
                    result = "UINT8";
                    break;
                case 28:
                    result = "INT8";
                    break;
                case 5:
                    result = "INT16";
                    break;
                case 6:
                    result = "INT32";
                    break;
                case 27:
                    result = "SINGLE";
                    break;
                case 7:
                    result = "DOUBLE";
                    break;
                case 8:
                    result = "BCD";
                    break;
                case 9:
                    result = "BYTES";
                    break;
                case 10:
                    result = "TIME";
                    break;
                case 11:
                    result = "DATETIME";
                    break;
                case 12:
                    result = "UINT16";
                    break;
                case 13:
                    result = "UINT32";
                    break;
                case 15:
                    result = "VARBYTES";
                    break;
                case 17:
                    result = "CURSOR";
                    break;
                case 18:
                    result = "INT64";
                    break;
                case 19:
                    result = "UINT64";
                    break;
                case 20:
                    result = "ADT";
                    break;
                case 21:
                    result = "ARRAY_TYPE";
                    break;
                case 22:
                    result = "REF";
                    break;
                case 23:
                    result = "TABLE";
                    break;
                case 24:
                    result = "TIMESTAMP";
                    break;
                case 26:
                    result = "WideString";
                    break;
                case 25:
                    result = "Currency";
                    break;
                case 35:
                    result = "Variant";
                    break;
                case 36:
                    result = "TIMESTAMPOFFSET";
                    break;
                case 37:
                    result = "JSON";
                    break;
                default:
                    result = "UNKNOWN(" + Elrevia.Vcl.Units.SysUtils.IntToStr(DataType) + ")";
                    break;
            }
            result = ("TDBXTypes." + result);
            return result;
        }

        /// <summary>
        /// Never returns normally. It always throws TDBXError code 7 with both codes named through
        /// DataTypeName. For example, expecting 6 but finding 1 mentions TDBXTypes.INT32 and
        /// TDBXTypes.ZSTRING.
        /// </summary>
        public static void InvalidTypeAccess(int ExpectedDataType, int DataType)
        {
            throw new TDBXError(7, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidTypeAccess"), new object[] { DataTypeName(ExpectedDataType), DataTypeName(DataType) }));
        }

        /// <summary>
        /// The getter reads FName directly rather than through the virtual GetName, so an override
        /// of GetName does not change what this property returns. The setter still goes through
        /// SetName.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Name
        {
            get
            {
                return this.FName;
            }

            [param: In]
            set
            {
                this.SetName(value);
            }
        }

        /// <summary>
        /// As with Name, the getter bypasses GetDisplayName and reads FCaption.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string DisplayName
        {
            get
            {
                return this.FCaption;
            }

            [param: In]
            set
            {
                this.SetDisplayName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int DataType
        {
            get
            {
                return this.GetDataType();
            }

            [param: In]
            set
            {
                this.SetDataType(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int Ordinal
        {
            get
            {
                return this.GetOrdinal();
            }

            [param: In]
            set
            {
                this.SetOrdinal(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int SubType
        {
            get
            {
                return this.GetSubType();
            }

            [param: In]
            set
            {
                this.SetSubType(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public long Precision
        {
            get
            {
                return this.GetPrecision();
            }

            [param: In]
            set
            {
                this.SetPrecision(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int Scale
        {
            get
            {
                return this.GetScale();
            }

            [param: In]
            set
            {
                this.SetScale(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int ChildPosition
        {
            get
            {
                return this.GetChildPosition();
            }

            [param: In]
            set
            {
                this.SetChildPosition(value);
            }
        }

        /// <summary>
        /// Assigning the whole mask goes through SetFlags, so on a read-only-type value any
        /// different mask, even one that clears bit 32, is reported through the context.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ValueTypeFlags
        {
            get
            {
                return this.GetFlags();
            }

            [param: In]
            set
            {
                this.SetFlags(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public long Size
        {
            get
            {
                return this.GetSize();
            }

            [param: In]
            set
            {
                this.SetSize(value);
            }
        }

        /// <summary>
        /// Reading goes through IsNullable (bit 1). Writing uses SetNullable's increment and
        /// decrement rather than SetFlags.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Nullable
        {
            get
            {
                return this.IsNullable();
            }

            [param: In]
            set
            {
                this.SetNullable(value);
            }
        }

        /// <summary>
        /// ReadOnly, Searchable and AutoIncrement have no setters of their own. Their bits change
        /// only through ValueTypeFlags or SetFlags.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                return this.IsReadOnly();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Searchable
        {
            get
            {
                return this.IsSearchable();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool AutoIncrement
        {
            get
            {
                return this.IsAutoIncrement();
            }
        }

        /// <summary>
        /// Exposes GetHidden's -1/0 encoding rather than a bool. Any nonzero LongBool assigned here
        /// sets the hidden bit.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public LongBool Hidden
        {
            get
            {
                return this.GetHidden();
            }

            [param: In]
            set
            {
                this.SetHidden(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int ParameterDirection
        {
            get
            {
                return this.GetParameterDirection();
            }

            [param: In]
            set
            {
                this.SetParameterDirection(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ValueParameter
        {
            get
            {
                return this.GetValueParameter();
            }

            [param: In]
            set
            {
                this.SetValueParameter(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Literal
        {
            get
            {
                return this.GetLiteral();
            }

            [param: In]
            set
            {
                this.SetLiteral(value);
            }
        }

        /// <summary>
        /// The object-style helpers from here down forward to TObjectHelper, passing this instance
        /// or the class reference they are given.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static helpers receive the class as an explicit first argument, cast it to
        /// ClassReference, and pass it on to the matching TObjectHelper call.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(au Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(au Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(au Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(au Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(au Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(au Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(au Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the type initializer of ZaldeTix.Units.DBXCommon to run before this type is first
        /// used, so that type's static setup is done before any TDBXValueType member runs.
        /// </summary>
        static TDBXValueType()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }
}

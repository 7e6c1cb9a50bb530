/*
 * Holds the description of one database data type: its name, numeric type code, column size,
 * create format and parameters, scale range, literal prefix and suffix, version bounds, and a bit
 * set of boolean flags. The boolean queries each test one bit of FFlags through IsFlagSet, and
 * each public property forwards to one query or returns one field. Only the Unicode-option bit can
 * change after construction, through UnicodeOptionSupported's setter, SetUnicodeOptionSupported
 * and SetFlag. GetDataType joins the type code with the Unsigned bit to ask a
 * TDBXPlatformTypeNames for a name, and the remaining members hand object-level queries to
 * TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXDataTypeDescription {
	    internal string FTypeName;
	    internal int FDataType;
	    internal long FColumnSize;
	    /// <summary>
	    /// Bit set read by every Is... query; each query masks a single power-of-two value, from 1
	    /// up to 65536, so the bits are independent of one another.
	    /// </summary>
	    internal int FFlags;
	    internal string FMaxVersion;
	    internal string FMinVersion;
	    internal string FCreateFormat;
	    internal string FCreateParams;
	    internal string FLiteralPrefix;
	    internal string FLiteralSuffix;
	    /// <summary>
	    /// Stored as int but returned as short by GetMaximumScale and GetMinimumScale.
	    /// </summary>
	    internal int FMaxScale;
	    internal int FMinScale;
	    
	    /// <summary>
	    /// Copies every argument into its field unchanged; nothing is validated, so null strings,
	    /// negative sizes and any flag combination are kept as given.
	    /// </summary>
	    public TDBXDataTypeDescription(
	    	[In] string TypeName,
	    	[In] int DataType,
	    	[In] long ColumnSize,
	    	[In] string CreateFormat,
	    	[In] string CreateParams,
	    	[In] int MaxScale,
	    	[In] int MinScale,
	    	[In] string LiteralPrefix,
	    	[In] string LiteralSuffix,
	    	[In] string MaxVersion,
	    	[In] string MinVersion,
	    	[In] int Flags) 
	    {
			FTypeName = TypeName;
			FDataType = DataType;
			FColumnSize = ColumnSize;
			FMaxVersion = MaxVersion;
			FMinVersion = MinVersion;
			FFlags = Flags;
			FCreateFormat = CreateFormat;
			FCreateParams = CreateParams;
			FLiteralPrefix = LiteralPrefix;
			FLiteralSuffix = LiteralSuffix;
			FMaxScale = MaxScale;
			FMinScale = MinScale;
	    }


	    /// <summary>
	    /// Copies all twelve fields of Original one by one; a null Original throws
	    /// NullReferenceException on the first read.
	    /// </summary>
	    public TDBXDataTypeDescription(TDBXDataTypeDescription Original) {
			FTypeName = Original.FTypeName;
			FDataType = Original.FDataType;
			FColumnSize = Original.FColumnSize;
			FMaxVersion = Original.FMaxVersion;
			FMinVersion = Original.FMinVersion;
			FFlags = Original.FFlags;
			FCreateFormat = Original.FCreateFormat;
			FCreateParams = Original.FCreateParams;
			FLiteralPrefix = Original.FLiteralPrefix;
			FLiteralSuffix = Original.FLiteralSuffix;
			FMaxScale = Original.FMaxScale;
			FMinScale = Original.FMinScale;
	    }

	    /// <summary>
	    /// Leaves every field at its default: strings null, numbers 0. With FFlags at 0, every flag
	    /// query returns false until SetFlag is called.
	    /// </summary>
	    public TDBXDataTypeDescription() {
	    }


	    /// <summary>
	    /// Passes the stored type code and the current Unsigned bit (value 512) to TypeNames, so
	    /// two descriptions with the same code but a different Unsigned bit can get different
	    /// names; a null TypeNames throws NullReferenceException.
	    /// </summary>
	    public String GetDataType([In] TDBXPlatformTypeNames TypeNames) {
			string Result;
			Result = TypeNames.GetPlatformTypeName(FDataType, Unsigned);
			return Result;
	    }

	    /// <summary>
	    /// Each query below tests exactly one bit. For example, with FFlags = 577 (512 + 64 + 1),
	    /// this returns true, IsNullable returns true, IsUnsigned returns true and IsCaseSensitive
	    /// returns false.
	    /// </summary>
	    protected internal bool IsAutoIncrementable() {
			bool Result;
			Result = IsFlagSet(1);
			return Result;
	    }

	    protected internal bool IsBestMatch() {
			bool Result;
			Result = IsFlagSet(2);
			return Result;
	    }

	    protected internal bool IsCaseSensitive() {
			bool Result;
			Result = IsFlagSet(8);
			return Result;
	    }

	    protected internal bool IsFixedLength() {
			bool Result;
			Result = IsFlagSet(4);
			return Result;
	    }

	    protected internal bool IsFixedPrecisionScale() {
			bool Result;
			Result = IsFlagSet(16);
			return Result;
	    }

	    protected internal bool IsLong() {
			bool Result;
			Result = IsFlagSet(32);
			return Result;
	    }

	    protected internal bool IsNullable() {
			bool Result;
			Result = IsFlagSet(64);
			return Result;
	    }

	    protected internal bool IsSearchable() {
			bool Result;
			Result = IsFlagSet(128);
			return Result;
	    }

	    protected internal bool IsSearchableWithLike() {
			bool Result;
			Result = IsFlagSet(256);
			return Result;
	    }

	    /// <summary>
	    /// Read both by the Unsigned property and by GetDataType.
	    /// </summary>
	    protected internal bool IsUnsigned() {
			bool Result;
			Result = IsFlagSet(512);
			return Result;
	    }

	    protected internal bool IsUnicode() {
			bool Result;
			Result = IsFlagSet(4096);
			return Result;
	    }

	    protected internal bool IsUnicodeOptionSupported() {
			bool Result;
			Result = IsFlagSet(8192);
			return Result;
	    }

	    /// <summary>
	    /// The only query with a matching setter; it changes bit 8192 and leaves the other bits
	    /// alone.
	    /// </summary>
	    protected internal void SetUnicodeOptionSupported(bool Supported) {
			SetFlag(Supported, 8192);
	    }

	    protected internal bool IsUnsignedOptionSupported() {
			bool Result;
			Result = IsFlagSet(16384);
			return Result;
	    }

	    protected internal bool IsStringOptionSupported() {
			bool Result;
			Result = IsFlagSet(32768);
			return Result;
	    }

	    protected internal bool IsLongOptionSupported() {
			bool Result;
			Result = IsFlagSet(65536);
			return Result;
	    }

	    /// <summary>
	    /// Narrows the int with a cast. In the default unchecked context, values outside
	    /// -32768..32767 wrap; for example, 32768 becomes -32768.
	    /// </summary>
	    protected internal short GetMaximumScale() {
			short Result;
			Result = (short)FMaxScale;
			return Result;
	    }

	    protected internal short GetMinimumScale() {
			short Result;
			Result = (short)FMinScale;
			return Result;
	    }

	    protected internal bool IsConcurrencyType() {
			bool Result;
			Result = IsFlagSet(1024);
			return Result;
	    }

	    protected internal bool IsLiteralSupported() {
			bool Result;
			Result = IsFlagSet(2048);
			return Result;
	    }

	    /// <summary>
	    /// True only when all bits of Flag are set in FFlags. For single-bit masks, as used here,
	    /// that means the one bit is on; a Flag of 0 would always give true.
	    /// </summary>
	    internal bool IsFlagSet(int Flag) {
			bool Result;
			Result = ((FFlags & Flag) == Flag);
			return Result;
	    }

	    /// <summary>
	    /// Sets or clears the bits of Flag without touching the others. For example, with FFlags =
	    /// 8256 (8192 + 64), SetFlag(false, 8192) leaves 64, and SetFlag(true, 8192) then restores
	    /// 8256.
	    /// </summary>
	    internal void SetFlag(bool On, int Flag) {
			if (On) {
			   FFlags |= Flag;
			} else {
			   FFlags &= ~Flag;
			}
	    }

	    /// <summary>
	    /// Each property below is read-only except UnicodeOptionSupported, and each is marked
	    /// Browsable(false) so it is hidden from property browsers.
	    /// </summary>
	    [Browsable(false)]
	    public string TypeName {
			get {
				string Result = default(string);
				Result = FTypeName;
				return Result;
			}
	    }

	    /// <summary>
	    /// Returns the raw numeric code given at construction, not the platform name that
	    /// GetDataType produces from it.
	    /// </summary>
	    [Browsable(false)]
	   	public int DbxDataType {
			get {
				int Result = default(int);
				Result = FDataType;
				return Result;
			}
	   	}

	   	[Browsable(false)]
	    public long ColumnSize {
			get {
				long Result = default(long);
				Result = FColumnSize;
				return Result;
			}
	    }

	    [Browsable(false)]
	    public string CreateFormat {
			get {
				string Result = default(string);
				Result = FCreateFormat;
				return Result;
			}
	    }

	    [Browsable(false)]
	   	public string CreateParameters {
			get {
				string Result = default(string);
				Result = FCreateParams;
				return Result;
			}
	   	}

	   	[Browsable(false)]
	    public bool AutoIncrementable {
			get {
				bool Result = default(bool);
				Result = IsAutoIncrementable();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool BestMatch {
			get {
				bool Result = default(bool);
				Result = IsBestMatch();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool CaseSensitive {
			get {
				bool Result = default(bool);
				Result = IsCaseSensitive();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool FixedLength {
			get {
				bool Result = default(bool);
				Result = IsFixedLength();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool FixedPrecisionScale {
			get {
				bool Result = default(bool);
				Result = IsFixedPrecisionScale();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool Long {
			get {
				bool Result = default(bool);
				Result = IsLong();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool Nullable {
			get {
				bool Result = default(bool);
				Result = IsNullable();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool Searchable {
			get {
				bool Result = default(bool);
				Result = IsSearchable();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool SearchableWithLike {
			get {
				bool Result = default(bool);
				Result = IsSearchableWithLike();
				return Result;
			}
	    }

	    /// <summary>
	    /// Forwards to IsUnsigned, and through it to the 512 bit; GetDataType reads this property
	    /// rather than calling IsUnsigned directly.
	    /// </summary>
	    [Browsable(false)]
	    public bool Unsigned {
			get {
				bool Result = default(bool);
				Result = IsUnsigned();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool Unicode {
			get {
				bool Result = default(bool);
				Result = IsUnicode();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool UnicodeOptionSupported {
			get {
				bool Result = default(bool);
				Result = IsUnicodeOptionSupported();
				return Result;
			}
	    	// Writing here changes FFlags in place, so later reads through IsFlagSet(8192) and any
	    	// copy made afterwards with the copy constructor see the new value.
	    	set { SetUnicodeOptionSupported(value); }
	    }

	    [Browsable(false)]
	    public bool UnsignedOptionSupported {
			get {
				bool Result = default(bool);
				Result = IsUnsignedOptionSupported();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool StringOptionSupported {
			get {
				bool Result = default(bool);
				Result = IsStringOptionSupported();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool LongOptionSupported {
			get {
				bool Result = default(bool);
				Result = IsLongOptionSupported();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public short MaximumScale {
			get {
				short Result = default(short);
				Result = GetMaximumScale();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public short MinimumScale {
			get {
				short Result = default(short);
				Result = GetMinimumScale();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool ConcurrencyType {
			get {
				bool Result = default(bool);
				Result = IsConcurrencyType();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public string MaximumVersion {
			get {
				string Result = default(string);
				Result = FMaxVersion;
				return Result;
			}
	    }

	    [Browsable(false)]
	    public string MinimumVersion {
			get {
				string Result = default(string);
				Result = FMinVersion;
				return Result;
			}
	    }

	    [Browsable(false)]
	    public bool LiteralSupported {
			get {
				bool Result = default(bool);
				Result = IsLiteralSupported();
				return Result;
			}
	    }

	    [Browsable(false)]
	    public string LiteralPrefix {
			get {
				string Result = default(string);
				Result = FLiteralPrefix;
				return Result;
			}
	    }

	    [Browsable(false)]
	    public string LiteralSuffix {
			get {
				string Result = default(string);
				Result = FLiteralSuffix;
				return Result;
			}
	    }

	    /// <summary>
	    /// Hands the instance to TObjectHelper.Free; what that does with it is decided there.
	    /// </summary>
	    public void Free() {
			TObjectHelper.Free(this);
	    }

	    [return: TAliasType(typeof(ClassReference))]
	    public ClassReference ClassType() {
			ClassReference Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
	    }

	    /// <summary>
	    /// These static members take their Self argument explicitly and pass it straight to the
	    /// TObjectHelper method of the same name, returning its result unchanged.
	    /// </summary>
	    [TMethod(4u)]
	    public static string ClassName(bp Self) {
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
	    }

	    [TMethod(4u)]
	    public static bool ClassNameIs(bp Self, [In] string Name) {
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
	    }

	    [TMethod(4u)]
	    [return: TAliasType(typeof(ClassReference))]
	    public static ClassReference ClassParent(bp Self) {
			ClassReference Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
	    }

	    [TMethod(4u)]
	    public static Type ClassInfo(bp Self) {
			Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
	    }

	    [TMethod(4u)]
	    public static bool InheritsFrom(bp Self, ClassReference AClass) {
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
	    }

	    [TMethod(4u)]
	    public static System.Reflection.MemberInfo MethodAddress(bp Self, [In] string AName) {
			System.Reflection.MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
	    }

	    [TMethod(4u)]
	    public static string MethodName(bp Self, System.Reflection.MemberInfo ACode) {
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
	    }

	    /// <summary>
	    /// Looks up a field by name through TObjectHelper, passing this instance; the result comes
	    /// back as a plain object.
	    /// </summary>
	    public object FieldAddress([In] string AName) {
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
	    }

	    /// <summary>
	    /// Passes the message by reference, so TObjectHelper.Dispatch can replace the caller's
	    /// object.
	    /// </summary>
	    public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
	    }


	}
}

/*
 * Provides the abstract base for typed database values, which read column or parameter data
 * through typed getters. The static CreateValue factory first lets the row supply a custom value,
 * and otherwise picks a concrete subclass from the value type's DataType and, for stream-like
 * types, its SubType. Reads flow from an AsX property to a virtual GetAsX and then to the
 * same-typed GetX, so a subclass can override GetAsX to add conversions. Each base GetX reports a
 * wrong-type access through TDBXValueType.InvalidTypeAccess, so a subclass only overrides the
 * getters its type supports. The value owns its TDBXValueType and releases it in Dispose.
 */
#pragma warning disable 1591

namespace ZaldeTix {
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using ZaldeTix;

	/// <summary>
	/// Subclasses must implement IsNull; all other members have base behaviour that either forwards
	/// to another member or reports an invalid access.
	/// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
	public abstract class TDBXValue : IDisposable
	{
		/// <summary>
		/// Describes the value's data type, subtype, size and context; owned by this value and
		/// released in Dispose.
		/// </summary>
		internal ZaldeTix.TDBXValueType FValueType;
		/// <summary>
		/// Starts at -1 in the constructor.
		/// </summary>
		internal int FGeneration;
		internal LongBool FIsNull;
		/// <summary>
		/// Row this value was created for, set by CreateValue; null when no row was given.
		/// </summary>
		protected internal TDBXRow FDbxRow;
		/// <summary>
		/// Guards Dispose so the value type is released at most once.
		/// </summary>
		protected internal bool Disposed_;
		public abstract bool IsNull();
		/// <summary>
		/// Base for operations a subclass does not support (CopyRowValue, GetAsDateTime,
		/// EqualsValue, Compare); reports error 27 through the value type's context rather than
		/// throwing directly.
		/// </summary>
		internal virtual void InvalidOperation()
		{
			this.ValueType.DBXContext.Error(27, ZaldeTix.Units.DBXCommonResStrs.SNotImplemented);
		}
		
		/// <summary>
		/// Reports a DataType that CreateValue has no case for: with a context the error goes
		/// through DBXContext.Error, without one a TDBXError is thrown here.
		/// </summary>
		internal static void UnsupportedFieldType(ZaldeTix.TDBXContext DBXContext, ZaldeTix.TDBXValueType ValueType)
		{
			string Msg;
			Msg = ZaldeTix.Units.DBXCommonResStrs.SUnexpectedDataType;
			// The numeric DataType is inserted into the message as decimal text, e.g. a DataType
			// of 40 becomes "40".
			Msg = SysUtils.Format(Msg, new Object[] {SysUtils.IntToStr(ValueType.DataType)});
			if((DBXContext != null))
			{
				DBXContext.Error(3, Msg);
			}
			else
			{
				throw new TDBXError(3, Msg);
			}
		}
		
		/// <summary>
		/// Copying from a row is unsupported unless a subclass overrides this.
		/// </summary>
		internal virtual void CopyRowValue(ZaldeTix.TDBXRow Row)
		{
			InvalidOperation();
		}
		/// <summary>
		/// Only the factory and subclasses construct values; the value type passed here becomes
		/// owned by the new value.
		/// </summary>
		protected internal TDBXValue(ZaldeTix.TDBXValueType ValueType) : base()
		{
			this.FValueType =  ValueType;
			this.FGeneration =  -1;
			// FIsNull starts from a cast of -1, not from zero.
			this.FIsNull =  (LongBool)(-1);
		}
		
		protected internal ZaldeTix.TDBXContext GetDbxContext()
		{
			ZaldeTix.TDBXContext Result;
			Result = this.FValueType.DBXContext;
			return Result;
		}
		
		protected internal ZaldeTix.TDBXContext DbxContext {
			get {
				ZaldeTix.TDBXContext Result = GetDbxContext();
				return Result;
			}
		}
		
		/// <summary>
		/// Returns this value itself; an override can return a different underlying value.
		/// </summary>
		protected internal virtual ZaldeTix.TDBXValue GetNonDelegate()
		{
			ZaldeTix.TDBXValue Result;
			Result = this;
			return Result;
		}
		
		/// <summary>
		/// The GetAsX methods below back the AsX properties; in the base each simply calls the
		/// same-typed GetX, so without an override an AsX read on the wrong type ends in
		/// InvalidTypeAccess.
		/// </summary>
		protected internal virtual bool GetAsBoolean()
		{
			bool Result;
			Result = GetBoolean();
			return Result;
		}
		
		protected internal virtual byte GetAsUInt8()
		{
			byte Result;
			Result = GetUInt8();
			return Result;
		}
		
		protected internal virtual SByte GetAsInt8()
		{
			SByte Result;
			Result = GetInt8();
			return Result;
		}
		
		protected internal virtual ushort GetAsUInt16()
		{
			ushort Result;
			Result = GetUInt16();
			return Result;
		}
		
		protected internal virtual Int16 GetAsInt16()
		{
			Int16 Result;
			Result = GetInt16();
			return Result;
		}
		
		protected internal virtual int GetAsInt32()
		{
			int Result;
			Result = GetInt32();
			return Result;
		}
		
		protected internal virtual long GetAsInt64()
		{
			long Result;
			Result = GetInt64();
			return Result;
		}
		
		/// <summary>
		/// String reads go through GetWideString, so overriding GetWideString covers AsString,
		/// GetString and GetWideString(default).
		/// </summary>
		protected internal virtual string GetAsString()
		{
			string Result;
			Result = GetWideString();
			return Result;
		}
		
		protected internal virtual float GetAsSingle()
		{
			float Result;
			Result = GetSingle();
			return Result;
		}
		
		protected internal virtual double GetAsDouble()
		{
			double Result;
			Result = GetDouble();
			return Result;
		}
		
		protected internal virtual TBcd GetAsBcd()
		{
			TBcd Result = default(TBcd);
			Result.__Initialize__();
			Result = GetBcd();
			Result.__nc8d204cec111633a37a5c28c();
			return Result;
		}
		
		[return:ZaldeTix.TDBXDate]
		protected internal virtual int GetAsDate()
		{
			int Result;
			Result = GetDate();
			return Result;
		}
		
		[return:ZaldeTix.TDBXTime]
		protected internal virtual int GetAsTime()
		{
			int Result;
			Result = GetTime();
			return Result;
		}
		
		protected internal virtual TSQLTimeStamp GetAsTimeStamp()
		{
			TSQLTimeStamp Result;
			Result = GetTimeStamp();
			return Result;
		}
		
		/// <summary>
		/// No base mapping to TDateTime exists; the call reports through InvalidOperation and
		/// returns zero.
		/// </summary>
		protected internal virtual TDateTime GetAsDateTime()
		{
			TDateTime Result;
			InvalidOperation();
			Result = (TDateTime)0;
			return Result;
		}
		
		/// <summary>
		/// Currency is derived from the BCD getter and converted with FMTBcd.BCDToCurr, so a
		/// subclass gains AsCurrency by implementing GetBcd alone.
		/// </summary>
		protected internal virtual Currency GetAsCurrency()
		{
			Currency Result;
			TBcd B = default(TBcd);
			B.__Initialize__();
			B = GetBcd();
			B.__nc8d204cec111633a37a5c28c();
			Result = (Currency)0m;
			FMTBcd.BCDToCurr( B, ref Result);
			return Result;
		}
		
		/// <summary>
		/// Passes true for AInstanceOwner, the same flag GetAsDBXReader passes.
		/// </summary>
		protected internal virtual TStream GetAsStream()
		{
			TStream Result;
			Result = GetStream(true);
			return Result;
		}
		
		protected internal virtual TDBXReader GetAsDBXReader()
		{
			TDBXReader Result;
			Result = GetDBXReader(true);
			return Result;
		}
		
		[Elrevia.Delphi.TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			// Skips the release on a second call.
			if((!Disposed_))
			{
				Object notimpl_FValueType;
				
				// The round trip through an object local lets FValueType be passed to FreeAndNil's
				// ref parameter; the as cast stores back whatever the call leaves there.
				notimpl_FValueType = FValueType;
				SysUtils.FreeAndNil( ref notimpl_FValueType);
				FValueType = notimpl_FValueType as TDBXValueType;
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Builds the value for a value type: optionally marks the type read-only, gives the row a
		/// chance to supply its own TDBXWritableValue, and otherwise picks a subclass by DataType.
		/// The chosen value and the value type are both linked to DbxRow.
		/// </summary>
		public static ZaldeTix.TDBXWritableValue CreateValue(ZaldeTix.TDBXContext DBXContext, ZaldeTix.TDBXValueType ValueType, ZaldeTix.TDBXRow DbxRow, bool ReadOnlyType)
		{
			ZaldeTix.TDBXWritableValue Self = null;
			if((ReadOnlyType))
			{
				// Runs before any value exists, so the type is read-only even when the row
				// supplies the value.
				ValueType.SetReadOnlyType();
			}
			Self = null;
			if((DbxRow != null))
			{
				// A row result that is not a TDBXWritableValue becomes null through the as cast
				// and falls through to the built-in switch.
				Self = DbxRow.CreateCustomValue(ValueType) as TDBXWritableValue;
			}
			if((Self == null))
			{
				switch(ValueType.DataType)
				{
				case 1:
						Self = new ZaldeTix.TDBXAnsiStringValue(ValueType);
						break;
					
				case 2:
						Self = new ZaldeTix.TDBXDateValue(ValueType);
						break;
					
				case 4:
						Self = new ZaldeTix.TDBXBooleanValue(ValueType);
						break;
					
				case 5:
						Self = new ZaldeTix.TDBXInt16Value(ValueType);
						break;
					
				case 6:
						Self = new ZaldeTix.TDBXInt32Value(ValueType);
						break;
					
				case 7:
						Self = new ZaldeTix.TDBXDoubleValue(ValueType);
						break;
					
				case 8:
						Self = new ZaldeTix.TDBXBcdValue(ValueType);
						break;
					
				// DataType 3 and 9, like 15, 20 and 21 below, choose by SubType: 22 and 33 give
				// TDBXAnsiMemoValue, 32 gives TDBXWideMemoValue, any other SubType gives
				// TDBXStreamValue. For example DataType 15 with SubType 32 yields a wide memo,
				// with SubType 5 a plain stream.
				case 3:
				case 9:
					switch(ValueType.SubType)
					{
					case 22:
						Self = new ZaldeTix.TDBXAnsiMemoValue(ValueType);
						break;
						
					case 32:
						Self = new ZaldeTix.TDBXWideMemoValue(ValueType);
						break;
						
					case 33:
						Self = new ZaldeTix.TDBXAnsiMemoValue(ValueType);
						break;
						
					default: 
						Self = new ZaldeTix.TDBXStreamValue(ValueType);
						break;
					}
					break;
					
				case 10:
						Self = new ZaldeTix.TDBXTimeValue(ValueType);
						break;
					
				case 11:
						Self = new ZaldeTix.TDBXTimeStampValue(ValueType);
						break;
					
				case 12:
						Self = new ZaldeTix.TDBXUInt16Value(ValueType);
						break;
					
				case 15:
					switch(ValueType.SubType)
					{
					case 22:
						Self = new ZaldeTix.TDBXAnsiMemoValue(ValueType);
						break;
						
					case 32:
						Self = new ZaldeTix.TDBXWideMemoValue(ValueType);
						break;
						
					case 33:
						Self = new ZaldeTix.TDBXAnsiMemoValue(ValueType);
						break;
						
					default: 
						Self = new ZaldeTix.TDBXStreamValue(ValueType);
						break;
					}
					break;
					
				case 17:
						Self = new ZaldeTix.TDBXCursorValue(ValueType);
						break;
					
				case 18:
						Self = new ZaldeTix.TDBXInt64Value(ValueType);
						break;
					
				case 20:
				case 21:
					switch(ValueType.SubType)
					{
					case 22:
						Self = new ZaldeTix.TDBXAnsiMemoValue(ValueType);
						break;
						
					case 32:
						Self = new ZaldeTix.TDBXWideMemoValue(ValueType);
						break;
						
					case 33:
						Self = new ZaldeTix.TDBXAnsiMemoValue(ValueType);
						break;
						
					default: 
						Self = new ZaldeTix.TDBXStreamValue(ValueType);
						break;
					}
					break;
					
				case 23:
						Self = new ZaldeTix.TDBXReaderValue(ValueType);
						break;
					
				case 24:
						Self = new ZaldeTix.TDBXTimeStampValue(ValueType);
						break;
					
				case 25:
						Self = new ZaldeTix.TDBXBcdValue(ValueType);
						break;
					
				case 26:
						Self = new ZaldeTix.TDBXStringValue(ValueType);
						break;
					
				case 27:
						Self = new ZaldeTix.TDBXSingleValue(ValueType);
						break;
					
				case 28:
						Self = new ZaldeTix.TDBXInt8Value(ValueType);
						break;
					
				case 29:
						Self = new ZaldeTix.TDBXUInt8Value(ValueType);
						break;
					
				case 33:
						Self = new ZaldeTix.TDBXStreamValue(ValueType);
						break;
					
				case 34:
						Self = new ZaldeTix.TDBXConnectionValue(ValueType);
						break;
					
				case 35:
						Self = new ZaldeTix.TDBXStreamValue(ValueType);
						break;
					
				case 36:
						Self = new ZaldeTix.TDBXTimeStampOffsetValue(ValueType);
						break;
					
				case 37:
						Self = new ZaldeTix.TDBXJSONValue(ValueType);
						break;
					
				case 38:
						Self = new ZaldeTix.TDBXCallbackValue(ValueType);
						break;
					
				// Unknown codes leave Self null and report through UnsupportedFieldType, which
				// throws when DBXContext is null.
				default: 
						Self = null;
						UnsupportedFieldType(DBXContext, ValueType);
						break;
					
				}
			}
			// Both the value type and the value record the row, even when it is null.
			ValueType.FDbxRow = DbxRow;
			Self.FDbxRow = DbxRow;
			return Self;
		}
		
		/// <summary>
		/// No context, no row and no read-only marking, so a custom row value is never used and an
		/// unsupported DataType throws TDBXError directly.
		/// </summary>
		public static ZaldeTix.TDBXWritableValue CreateValue(ZaldeTix.TDBXValueType ValueType)
		{
			ZaldeTix.TDBXWritableValue Result;
			Result = CreateValue(null, ValueType, null, false);
			return Result;
		}
		
		/// <summary>
		/// Size comes from the value type alone; subclasses can report an actual size instead.
		/// </summary>
		public virtual long GetValueSize()
		{
			long Result;
			Result = ValueType.Size;
			return Result;
		}
		
		/// <summary>
		/// Each base typed getter below passes the value's own DataType and the code of the
		/// requested type to InvalidTypeAccess, then returns a neutral result: zero, false, empty,
		/// null, NullBcd or a null timestamp.
		/// </summary>
		public virtual Elrevia.Delphi.AnsiString GetAnsiString()
		{
			Elrevia.Delphi.AnsiString Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 1);
			Result.Data = null;
			return Result;
		}
		
		[return:ZaldeTix.TDBXDate]
		public virtual int GetDate()
		{
			int Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 2);
			Result = 0;
			return Result;
		}
		
		public virtual bool GetBoolean()
		{
			bool Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 4);
			Result = false;
			return Result;
		}
		
		[return:ZaldeTix.TDBXTime]
		public virtual int GetTime()
		{
			int Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 10);
			Result = 0;
			return Result;
		}
		
		/// <summary>
		/// Uses code 26, the DataType that CreateValue maps to TDBXStringValue.
		/// </summary>
		public virtual string GetWideString()
		{
			string Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 26);
			Result = "";
			return Result;
		}
		
		/// <summary>
		/// Forwards to GetWideString rather than checking a type of its own.
		/// </summary>
		public virtual string GetString()
		{
			string Result;
			Result = GetWideString();
			return Result;
		}
		
		public virtual byte GetUInt8()
		{
			byte Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 29);
			Result = 0;
			return Result;
		}
		
		public virtual SByte GetInt8()
		{
			SByte Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 28);
			Result = 0;
			return Result;
		}
		
		public virtual ushort GetUInt16()
		{
			ushort Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 12);
			Result = 0;
			return Result;
		}
		
		public virtual Int16 GetInt16()
		{
			Int16 Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 5);
			Result = 0;
			return Result;
		}
		
		public virtual int GetInt32()
		{
			int Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 6);
			Result = 0;
			return Result;
		}
		
		public virtual long GetInt64()
		{
			long Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 18);
			Result = (long)0;
			return Result;
		}
		
		public virtual float GetSingle()
		{
			float Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 27);
			Result = (float)0;
			return Result;
		}
		
		public virtual double GetDouble()
		{
			double Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 7);
			Result = 0.0;
			return Result;
		}
		
		/// <summary>
		/// Byte and stream reads both report with code 9, one of the DataType codes CreateValue
		/// maps to the stream and memo family.
		/// </summary>
		public virtual long GetBytes(long Offset, [In()] byte[] Buffer, long BufferOffset, long Length)
		{
			long Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 9);
			Result = (long)0;
			return Result;
		}
		
		public virtual Elrevia.Vcl.TSQLTimeStamp GetTimeStamp()
		{
			Elrevia.Vcl.TSQLTimeStamp Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 24);
			Result = SqlTimSt.NullSQLTimeStamp();
			return Result;
		}
		
		public virtual Elrevia.Vcl.TSQLTimeStampOffset GetTimeStampOffset()
		{
			Elrevia.Vcl.TSQLTimeStampOffset Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 36);
			Result = SqlTimSt.NullSQLTimeStampOffset();
			return Result;
		}
		
		public virtual Elrevia.Vcl.TBcd GetBcd()
		{
			Elrevia.Vcl.TBcd Result = default(TBcd);
			Result.__Initialize__();
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 8);
			Result = FMTBcd.NullBcd();
			Result.__nc8d204cec111633a37a5c28c();
			return Result;
		}
		
		public virtual ZaldeTix.TDBXReader GetDBXReader(bool AInstanceOwner)
		{
			ZaldeTix.TDBXReader Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 23);
			Result = null;
			return Result;
		}
		
		public virtual ZaldeTix.TDBXReader GetDBXReader()
		{
			ZaldeTix.TDBXReader Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 23);
			Result = null;
			return Result;
		}
		
		public virtual ZaldeTix.TDBXConnection GetDBXConnection()
		{
			ZaldeTix.TDBXConnection Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 34);
			Result = null;
			return Result;
		}
		
		public virtual Elrevia.Vcl.Classes.TStream GetStream(bool AInstanceOwner)
		{
			Elrevia.Vcl.Classes.TStream Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 9);
			Result = null;
			return Result;
		}
		
		public virtual Elrevia.Vcl.Classes.TStream GetStream()
		{
			Elrevia.Vcl.Classes.TStream Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 9);
			Result = null;
			return Result;
		}
		
		public virtual ZaldeTix.TJSONValue GetJSONValue()
		{
			ZaldeTix.TJSONValue Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 37);
			Result = null;
			return Result;
		}
		
		public virtual ZaldeTix.TJSONValue GetJSONValue(bool AInstanceOwner)
		{
			ZaldeTix.TJSONValue Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 37);
			Result = null;
			return Result;
		}
		
		public virtual ZaldeTix.TDBXCallback GetCallbackValue()
		{
			ZaldeTix.TDBXCallback Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 38);
			Result = null;
			return Result;
		}
		
		/// <summary>
		/// Object reads report with code 37, the same code as the JSON getters.
		/// </summary>
		public virtual object GetObjectValue()
		{
			object Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 37);
			Result = null;
			return Result;
		}
		
		public virtual object GetObjectValue(bool AInstanceOwner)
		{
			object Result;
			TDBXValueType.InvalidTypeAccess(ValueType.DataType, 37);
			Result = null;
			return Result;
		}
		
		/// <summary>
		/// The defaulted overloads below check IsNull first, so a null value never reaches the
		/// typed getter; e.g. GetInt32(-1) on a null value returns -1, while on a non-null value it
		/// returns GetInt32().
		/// </summary>
		public virtual string GetWideString(string defaultValue)
		{
			string Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetWideString();
			}
			return Result;
		}
		
		public virtual bool GetBoolean(bool defaultValue)
		{
			bool Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetBoolean();
			}
			return Result;
		}
		
		public virtual byte GetUInt8(byte defaultValue)
		{
			byte Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetUInt8();
			}
			return Result;
		}
		
		public virtual SByte GetInt8(SByte defaultValue)
		{
			SByte Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetInt8();
			}
			return Result;
		}
		
		public virtual ushort GetUInt16(ushort defaultValue)
		{
			ushort Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetUInt16();
			}
			return Result;
		}
		
		public virtual Int16 GetInt16(Int16 defaultValue)
		{
			Int16 Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetInt16();
			}
			return Result;
		}
		
		public virtual int GetInt32(int defaultValue)
		{
			int Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetInt32();
			}
			return Result;
		}
		
		public virtual long GetInt64(long defaultValue)
		{
			long Result;
			if((IsNull()))
			{
				Result = defaultValue;
			}
			else
			{
				Result = GetInt64();
			}
			return Result;
		}
		
		/// <summary>
		/// Equality and ordering have no base implementation; both report through InvalidOperation
		/// and return false or zero.
		/// </summary>
		public virtual bool EqualsValue(ZaldeTix.TDBXValue Other)
		{
			bool Result;
			InvalidOperation();
			Result = false;
			return Result;
		}
		
		public virtual short Compare(ZaldeTix.TDBXValue Other)
		{
			short Result;
			InvalidOperation();
			Result = (short)0;
			return Result;
		}
		
		[Browsable(false)]
		public TDBXValueType ValueType {
			get {
				ZaldeTix.TDBXValueType Result = this.FValueType;
				return Result;
			}
		}
		
		[Browsable(false)]
		public string AsString {
			get {
				string Result = GetAsString();
				return Result;
			}
		}
		
		[Browsable(false)]
		public bool AsBoolean {
			get {
				bool Result = GetAsBoolean();
				return Result;
			}
		}
		
		[Browsable(false)]
		public byte AsUInt8 {
			get {
				byte Result = GetAsUInt8();
				return Result;
			}
		}
		
		[Browsable(false)]
		public SByte AsInt8 {
			get {
				SByte Result = GetAsInt8();
				return Result;
			}
		}
		
		[Browsable(false)]
		public ushort AsUInt16 {
			get {
				ushort Result = GetAsUInt16();
				return Result;
			}
		}
		
		[Browsable(false)]
		public Int16 AsInt16 {
			get {
				Int16 Result = GetAsInt16();
				return Result;
			}
		}
		
		[Browsable(false)]
		public int AsInt32 {
			get {
				int Result = GetAsInt32();
				return Result;
			}
		}
		
		[Browsable(false)]
		public long AsInt64 {
			get {
				long Result = GetAsInt64();
				return Result;
			}
		}
		
		[Browsable(false)]
		public float AsSingle {
			get {
				float Result = GetAsSingle();
				return Result;
			}
		}
		
		[Browsable(false)]
		public double AsDouble {
			get {
				double Result = GetAsDouble();
				return Result;
			}
		}
		
		[Browsable(false)]
		public TBcd AsBcd {
			get {
				TBcd Result = default(TBcd);
				Result.__Initialize__();
				Result = GetAsBcd();
				Result.__nc8d204cec111633a37a5c28c();
				return Result;
			}
		}
		
		[TDBXDate]
		[Browsable(false)]
		public int AsDate {
			[return:ZaldeTix.TDBXDate]
			get {
				int Result = GetAsDate();
				return Result;
			}
		}
		
		[Browsable(false)]
		[TDBXTime]
		public int AsTime {
			[return:ZaldeTix.TDBXTime]
			get {
				int Result = GetAsTime();
				return Result;
			}
		}
		
		[Browsable(false)]
		public TSQLTimeStamp AsTimeStamp {
			get {
				TSQLTimeStamp Result = GetAsTimeStamp();
				return Result;
			}
		}
		
		[Browsable(false)]
		public TDateTime AsDateTime {
			get {
				TDateTime Result = GetAsDateTime();
				return Result;
			}
		}
		
		[Browsable(false)]
		public TStream AsStream {
			get {
				TStream Result = GetAsStream();
				return Result;
			}
		}
		
		[Browsable(false)]
		public TDBXReader AsDBXReader {
			get {
				TDBXReader Result = GetAsDBXReader();
				return Result;
			}
		}
		
		/// <summary>
		/// Free, FieldAddress and Dispatch pass this value to TObjectHelper.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		public Object FieldAddress([In()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the DBXCommon unit's class constructor to run before the first use of TDBXValue,
		/// so unit-level setup is done before any value is created.
		/// </summary>
		static TDBXValue()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		}
	}
}

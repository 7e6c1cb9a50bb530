/*
 * Holds a typed value that can be written to and later flushed to its row. Most typed setters here
 * only report an invalid type access through TDBXValueType.InvalidTypeAccess, passing the value's
 * own DataType and the type the setter handles. Subclasses override the setters they support. Each
 * SetAsX wrapper forwards to its SetX method, so overriding SetX also changes the SetAsX path and
 * the AsX property setter. The AsX property getters read through base-class GetAsX methods. Writes
 * go through a pending state: SetNull or MarkAsPending set FSetPending, and SetPendingValue later
 * pushes either a null or the value into FDbxRow, or tells the row that no value was set.
 */
using System;

#pragma warning disable 1591

namespace ZaldeTix {
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/CSClass/*' />
	[TUnitName("ZaldeTix.DBXCommon")]
	abstract public class TDBXWritableValue : TDBXValue
	{
		/// <summary>
		/// Pending flag read by SetPendingValue; only MarkAsPending and SetNull set it, and nothing
		/// in this class ever clears it, so once set it stays true for the life of the object
		/// unless a subclass resets it.
		/// </summary>
		internal bool FSetPending;

		/// <summary>
		/// Empty in this class; calling it on a value whose subclass does not override it does
		/// nothing.
		/// </summary>
		internal virtual void UpdateType()
		{
		}
		
		/// <summary>
		/// Called from SetPendingValue when a pending value is not null; the base version calls
		/// InvalidOperation, so any subclass whose pending non-null values get flushed must
		/// override this to write into its row.
		/// </summary>
		internal virtual void SetRowValue()
		{
			this.InvalidOperation();
		}
		
		/// <summary>
		/// Always null in this class, so callers must handle a null reader unless the subclass
		/// overrides this.
		/// </summary>
		internal virtual TDBXStreamReader GetStreamReader()
		{
			TDBXStreamReader Result = null;
			return Result;
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/Create/*' />
		protected internal TDBXWritableValue(TDBXValueType ValueType) : base(ValueType)
		{
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetPendingValue/*' />
		protected internal virtual void SetPendingValue()
		{
			// Three outcomes: pending and null goes to FDbxRow.SetNull, pending and not null goes
			// to SetRowValue, and not pending goes to FDbxRow.ValueNotSet; FDbxRow is used without
			// a null check on every path here.
			if (FSetPending)
			{
				// FIsNull is a LongBool tested as an int, so any nonzero bit pattern counts as
				// null; for example SetNull stores -1, and a later SetPendingValue sees -1 != 0
				// and calls FDbxRow.SetNull(this).
				if ((int)FIsNull != 0)
					this.FDbxRow.SetNull(this);
				else
					this.SetRowValue();
			}
			else
				this.FDbxRow.ValueNotSet(this);
		}
		
		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsBoolean/*' />
		protected internal virtual void SetAsBoolean(bool Value)
		{
			// Each SetAsX wrapper just forwards to the matching virtual SetX, so a subclass that
			// overrides SetBoolean serves SetAsBoolean and the AsBoolean setter as well.
			SetBoolean(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsUInt8/*' />
		protected internal virtual void SetAsUInt8(byte Value)
		{
			// Forwards to SetUInt8, which in this class reports an invalid access for UInt8Type.
			SetUInt8(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsInt8/*' />
		protected internal virtual void SetAsInt8(sbyte Value)
		{
			SetInt8(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsUInt16/*' />
		protected internal virtual void SetAsUInt16(ushort Value)
		{
			SetUInt16(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsInt16/*' />
		protected internal virtual void SetAsInt16(short Value)
		{
			SetInt16(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsInt32/*' />
		protected internal virtual void SetAsInt32(int Value)
		{
			SetInt32(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsInt64/*' />
		protected internal virtual void SetAsInt64(long Value)
		{
			// Forwards to SetInt64; without an override that reports an invalid access for
			// Int64Type.
			SetInt64(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsString/*' />
		protected internal virtual void SetAsString(string Value)
		{
			// Goes to SetString, which in this class goes on to SetWideString, so two levels of
			// override can intercept a string write.
			SetString(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsSingle/*' />
		protected internal virtual void SetAsSingle(float Value)
		{
			SetSingle(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsDouble/*' />
		protected internal virtual void SetAsDouble(double Value)
		{
			SetDouble(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsBcd/*' />
		protected internal virtual void SetAsBcd(TBcd Value)
		{
			SetBcd(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsDate/*' />
		protected internal virtual void SetAsDate([TDBXDate] int Value)
		{
			SetDate(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsTime/*' />
		protected internal virtual void SetAsTime([TDBXTime] int Value)
		{
			SetTime(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsTimeStamp/*' />
		protected internal virtual void SetAsTimeStamp(TSQLTimeStamp Value)
		{
			SetTimeStamp(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsDateTime/*' />
		protected internal virtual void SetAsDateTime(TDateTime Value)
		{
			// Unlike the other SetAsX wrappers, this one forwards to no setter: unless overridden
			// it reports an invalid access naming TimeStampType as the requested type, whatever
			// Value holds.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.TimeStampType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsCurrency/*' />
		protected internal virtual void SetAsCurrency(Currency Value)
		{
			// Fixed conversion settings: precision 32 and 4 decimals are passed to
			// SetAsCurrencyValue.
			SetAsCurrencyValue(Value, 32, 4);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsCurrencyValue/*' />
		protected internal virtual void SetAsCurrencyValue(Currency Value, int Precision, int Decimals)
		{
			// Fresh BCD buffer that CurrToBCD fills through its ref parameter.
			TBcd TempBcd = new TBcd();
			// Converts Value with the Precision and Decimals given; with the defaults from
			// SetAsCurrency that is precision 32 and 4 decimals.
			Elrevia.Vcl.Units.FMTBcd.CurrToBCD(Value, ref TempBcd, Precision, Decimals);
			// Routes through SetAsBcd and then SetBcd, so a subclass that only overrides SetBcd
			// also accepts currency; otherwise the result is an invalid access for BcdType.
			this.SetAsBcd(TempBcd);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsStream/*' />
		protected internal virtual void SetAsStream(TStream Value)
		{
			// Always passes true for AInstanceOwner; a caller that needs false must call SetStream
			// directly.
			SetStream(Value, true);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAsDBXReader/*' />
		protected internal virtual void SetAsDBXReader(TDBXReader Value)
		{
			// Like SetAsStream, always passes true for AInstanceOwner to SetDBXReader.
			SetDBXReader(Value, true);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/Destroy/*' />
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			// The Disposed_ guard makes a second Dispose call a no-op, so base.Dispose runs at
			// most once.
			if(!(Disposed_))
			{
				base.Dispose();
				// Set only after base.Dispose returns, so if base.Dispose throws, the flag stays
				// false and a later call runs it again.
				Disposed_ = true;
			}
		}
		
		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/MarkAsPending/*' />
		public void MarkAsPending()
		{
			// Only raises the flag: FIsNull and the row are left alone, so a later SetPendingValue
			// acts on whatever FIsNull holds at that time.
			if (!FSetPending)
				FSetPending = true;
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetNull/*' />
		public virtual void SetNull()
		{
			// -1 is nonzero, so the test in SetPendingValue takes the null branch.
			FIsNull = (LongBool)(-1);
			FSetPending = true;
			// Without a row, only the local flags change; FGeneration is not refreshed and no row
			// is notified.
			if(FDbxRow != null)
			{
				// Copies the row's Generation before notifying, so the value carries the row's
				// generation when ValueSet runs.
				FGeneration = FDbxRow.Generation;
				FDbxRow.ValueSet(this);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetTimeStamp/*' />
		public virtual void SetTimeStamp(TSQLTimeStamp Value)
		{
			// Base setter pattern: report this value's DataType against the type this setter would
			// handle, here TimeStampType.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.TimeStampType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetTimeStampOffset/*' />
		public virtual void SetTimeStampOffset(TSQLTimeStampOffset Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.TimeStampOffsetType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetBcd/*' />
		public virtual void SetBcd(TBcd Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.BcdType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetAnsiString/*' />
		public virtual void SetAnsiString(AnsiString Value)
		{
			// AnsiString writes have their own setter and are not routed to SetString or
			// SetWideString.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.AnsiStringType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetBoolean/*' />
		public virtual void SetBoolean(bool Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.BooleanType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetDate/*' />
		public virtual void SetDate([TDBXDate] int Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.DateType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetTime/*' />
		public virtual void SetTime([TDBXTime] int Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.TimeType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetWideString/*' />
		public virtual void SetWideString(string Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.WideStringType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetString/*' />
		public virtual void SetString(string Value)
		{
			// The default SetString delegates to SetWideString, so a subclass that only overrides
			// SetWideString accepts SetString, SetAsString and the AsString setter.
			this.SetWideString(Value);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetUInt8/*' />
		public virtual void SetUInt8(byte Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.UInt8Type);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetInt8/*' />
		public virtual void SetInt8(sbyte Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.Int8Type);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetUInt16/*' />
		public virtual void SetUInt16(ushort Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.UInt16Type);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetInt16/*' />
		public virtual void SetInt16(short Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.Int16Type);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetInt32/*' />
		public virtual void SetInt32(int Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.Int32Type);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetInt64/*' />
		public virtual void SetInt64(long Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.Int64Type);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetSingle/*' />
		public virtual void SetSingle(float Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.SingleType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetDouble/*' />
		public virtual void SetDouble(double Value)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.DoubleType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetStaticBytes/*' />
		public virtual void SetStaticBytes(long Offset, byte[] Buffer, long BufferOffset, long Length)
		{
			// Both byte setters, and SetStream, report BytesType as the requested type.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.BytesType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetDynamicBytes/*' />
		public virtual void SetDynamicBytes(long Offset, byte[] Buffer, long BufferOffset, long Length)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.BytesType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetDBXReader/*' />
		public virtual void SetDBXReader(TDBXReader Value, bool AInstanceOwner)
		{
			// Reader writes are reported against TableType.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.TableType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetStream/*' />
		public virtual void SetStream(TStream Stream, bool AInstanceOwner)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.BytesType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetDBXConnection/*' />
		public virtual void SetDBXConnection(TDBXConnection Value)
		{
			// Passes the literal type code 34 where most other setters use a named TDBXDataTypes
			// constant.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, 34);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetJSONValue/*' />
		public virtual void SetJSONValue(TJSONValue Value, bool AInstanceOwner)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.JsonValueType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetObjectValue/*' />
		public virtual void SetObjectValue(Object Value, bool AInstanceOwner)
		{
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, TDBXDataTypes.JsonValueType);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetCallbackValue/*' />
		public virtual void SetCallbackValue(TDBXCallback Value)
		{
			// Passes the literal type code 38 as the requested type.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, 38);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/SetValue/*' />
		public virtual void SetValue(TDBXValue Value)
		{
			// Passes 0 as the requested type code.
			TDBXValueType.InvalidTypeAccess(((TDBXValueType)(ValueType)).DataType, 0);
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsString/*' />
		[System.ComponentModel.Browsable(false)]
		public string AsString
		{
			// Reads through the base GetAsString.
			get
			{
				string Result = GetAsString();
				return Result;
			}
			// Goes through SetAsString, then SetString, then SetWideString unless a subclass
			// overrides one of them.
			set
			{
				SetAsString(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsBoolean/*' />
		[System.ComponentModel.Browsable(false)]
		public bool AsBoolean
		{
			get
			{
				bool Result = GetAsBoolean();
				return Result;
			}
			set
			{
				SetAsBoolean(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsUInt8/*' />
		[System.ComponentModel.Browsable(false)]
		public byte AsUInt8
		{
			get
			{
				byte Result = GetAsUInt8();
				return Result;
			}
			set
			{
				SetAsUInt8(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsInt8/*' />
		[System.ComponentModel.Browsable(false)]
		public sbyte AsInt8
		{
			get
			{
				sbyte Result = GetAsInt8();
				return Result;
			}
			set
			{
				SetAsInt8(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsUInt16/*' />
		[System.ComponentModel.Browsable(false)]
		public ushort AsUInt16
		{
			get
			{
				ushort Result = GetAsUInt16();
				return Result;
			}
			set
			{
				SetAsUInt16(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsInt16/*' />
		[System.ComponentModel.Browsable(false)]
		public short AsInt16
		{
			get
			{
				short Result = GetAsInt16();
				return Result;
			}
			set
			{
				SetAsInt16(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsInt32/*' />
		[System.ComponentModel.Browsable(false)]
		public int AsInt32
		{
			get
			{
				int Result = GetAsInt32();
				return Result;
			}
			set
			{
				SetAsInt32(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsInt64/*' />
		[System.ComponentModel.Browsable(false)]
		public long AsInt64
		{
			get
			{
				long Result = GetAsInt64();
				return Result;
			}
			set
			{
				SetAsInt64(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsSingle/*' />
		[System.ComponentModel.Browsable(false)]
		public float AsSingle
		{
			get
			{
				float Result = GetAsSingle();
				return Result;
			}
			set
			{
				SetAsSingle(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsDouble/*' />
		[System.ComponentModel.Browsable(false)]
		public double AsDouble
		{
			get
			{
				double Result = GetAsDouble();
				return Result;
			}
			set
			{
				SetAsDouble(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsBcd/*' />
		[System.ComponentModel.Browsable(false)]
		public TBcd AsBcd
		{
			get
			{
				// The new TBcd is replaced at once by the result of GetAsBcd.
				TBcd Result = new TBcd();
				Result = GetAsBcd();
				// __nc8d204cec111633a37a5c28c is called on Result before it is returned.
				Result.__nc8d204cec111633a37a5c28c();
				return Result;
			}
			set
			{
				SetAsBcd(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsDate/*' />
		[System.ComponentModel.Browsable(false)]
		[TDBXDate]
		public int AsDate
		{
			// Dates travel as plain int values; the TDBXDate attribute marks the property, the
			// getter's return value and the setter's parameter.
			[return: TDBXDate]
			get
			{
				int Result = GetAsDate();
				return Result;
			}
			[param: TDBXDate]
			set
			{
				SetAsDate(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsTime/*' />
		[System.ComponentModel.Browsable(false)]
		[TDBXTime]
		public int AsTime
		{
			// Times are int values too, marked with TDBXTime on the property, the return value and
			// the parameter.
			[return: TDBXTime]
			get
			{
				int Result = GetAsTime();
				return Result;
			}
			[param: TDBXTime]
			set
			{
				SetAsTime(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsTimeStamp/*' />
		[System.ComponentModel.Browsable(false)]
		public TSQLTimeStamp AsTimeStamp
		{
			get
			{
				TSQLTimeStamp Result = GetAsTimeStamp();
				return Result;
			}
			set
			{
				// Goes through SetAsTimeStamp to SetTimeStamp, which reports an invalid access for
				// TimeStampType unless overridden.
				SetAsTimeStamp(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsDateTime/*' />
		[System.ComponentModel.Browsable(false)]
		public TDateTime AsDateTime
		{
			get
			{
				TDateTime Result = GetAsDateTime();
				return Result;
			}
			set
			{
				// Writes go to SetAsDateTime, which in this class reports an invalid access
				// without delegating, so this setter only works on subclasses that override
				// SetAsDateTime.
				SetAsDateTime(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsCurrency/*' />
		[System.ComponentModel.Browsable(false)]
		public Currency AsCurrency
		{
			get
			{
				Currency Result = GetAsCurrency();
				return Result;
			}
			set
			{
				// Converts to BCD with precision 32 and 4 decimals before reaching SetBcd.
				SetAsCurrency(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsStream/*' />
		[System.ComponentModel.Browsable(false)]
		public TStream AsStream
		{
			get
			{
				TStream Result = GetAsStream();
				return Result;
			}
			set
			{
				// Passes ownership true to SetStream through SetAsStream.
				SetAsStream(value);
			}
		}

		/// <include file='ZaldeTix.TDBXWritableValue.xml' path='ZaldeTix/TDBXWritableValue/AsDBXReader/*' />
		[System.ComponentModel.Browsable(false)]
		public TDBXReader AsDBXReader
		{
			get
			{
				TDBXReader Result = GetAsDBXReader();
				return Result;
			}
			set
			{
				// Passes ownership true to SetDBXReader through SetAsDBXReader.
				SetAsDBXReader(value);
			}
		}
	}
}

/*
 * Keeps column or parameter metadata and pending parameter values for a provider built on DBX
 * objects. TDBXProxyValueTypeList is a growable array of proxies, indexed by ordinal.
 * TDBXProxyValueType routes each metadata read to a wrapped TDBXValueType when one exists, and
 * otherwise to its own fields. TDBXProxyParameter wraps a TDBXParameter and carries a
 * TDBXProxyPendingValue, which records whether a value was written. Callbacks passed to
 * ResetParameter, SaveParameterValue and SetPendingValue receive the driver parameter and pending
 * value. Each class's static constructor first runs the static initializer of
 * ZaldeTix.Units.AdoDbxClientProvider.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;


namespace ZaldeTix
{
  [TUnitNameAttribute("ZaldeTix.AdoDbxClientProvider")]
  public partial class TDBXProxyValueTypeList : System.IDisposable
  {
    /// <summary>
    /// Entries in index order. Null and a zero-length array both mean no entries, so every size
    /// read tests for null first. Each Add, Insert or Remove resizes it by exactly one slot.
    /// </summary>
    private TDBXProxyValueType[] FValueTypeArray
      ;
    /// <summary>
    /// Set once Dispose has run, so a second Dispose call does not run Clear again.
    /// </summary>
    protected internal bool Disposed_;
    
    /// <summary>
    /// No check of its own: a null array or an out-of-range ordinal fails on the array access
    /// itself.
    /// </summary>
    internal TDBXProxyValueType GetValueType([In] int Ordinal)
    {
      TDBXProxyValueType Result;
      Result = FValueTypeArray[Ordinal];
      return Result;
    }
    
    internal int GetCount()
    {
      int Result;
      Result = FValueTypeArray != null ? FValueTypeArray.Length : 0;
      return Result;
    }
    
    /// <summary>
    /// Stamps the item's Ordinal with its new index before storing it, so appended items keep
    /// Ordinal equal to position. With 3 entries, the item gets Ordinal 3 and lands in slot 3 of a
    /// 4-slot array.
    /// </summary>
    internal void Add(TDBXProxyValueType ValueType)
    {
      int Ordinal;
      Ordinal = FValueTypeArray != null ? FValueTypeArray.Length : 0;
      ValueType.Ordinal = Ordinal;
      System.Array.Resize(ref FValueTypeArray, Ordinal + 1);
      FValueTypeArray[Ordinal] = ValueType;
    }
    
    /// <summary>
    /// Ordinal may equal the current count, which appends. The new item is not freed or stamped
    /// here, and this method writes no Ordinal property on the inserted or shifted entries.
    /// </summary>
    internal void Insert(int Ordinal, TDBXProxyValueType ValueType)
    {
      int I, Previous, OldCount;
      OldCount = FValueTypeArray != null ? FValueTypeArray.Length : 0;
      if (Ordinal < 0 || Ordinal > OldCount)
        throw new ERangeError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"));
      // Grows first so the top slot exists for the shift below.
      System.Array.Resize(ref FValueTypeArray, OldCount + 1);
      if (OldCount > 0)
      {
        // Walks down from the new last slot, copying each predecessor up one place. With 3 entries
        // and Ordinal 1: after the resize to 4, slot 3 gets slot 2, slot 2 gets slot 1, and the
        // loop stops at I = 1. Slot 1 then takes the new item.
        I = OldCount;
        Previous = I - 1;
        if (I > Ordinal)
        {
          do
          {
            FValueTypeArray[I] = FValueTypeArray[Previous];
            I--;
            Previous--;
          }
          while (I > Ordinal);
        }
      }
      FValueTypeArray[Ordinal] = ValueType;
    }
    
    /// <summary>
    /// Looks the item up by its own Ordinal, so it relies on that property matching the item's
    /// index. The assertion checks that the slot holds an object equal to the one passed in before
    /// removing by index.
    /// </summary>
    internal void Remove(TDBXProxyValueType ValueType)
    {
      if (!object.Equals(ValueType, FValueTypeArray[ValueType.Ordinal]))
        Elrevia.Delphi.Units.System._Assert("Assertion failure", "C:\\Builds\\TP\\database\\external\\src\\pas\\dbx\\driver\\ZaldeTix.AdoDbxClientProvider.pas", 5371);
      Remove(ValueType.Ordinal);
    }
    
    /// <summary>
    /// The removed entry is only dropped from the array, not freed.
    /// </summary>
    internal void Remove(int Ordinal)
    {
      int Count;
      int I, CurrentIndex;
      CurrentIndex = Ordinal;
      // Count here is the index just after the removed slot, where the copy-down starts.
      Count = Ordinal + 1;
      int OldCount = FValueTypeArray != null ? FValueTypeArray.Length : 0;
      if (Ordinal < 0 || Ordinal >= OldCount)
        throw new ERangeError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"));
      // Shifts every later entry down one slot. With 4 entries and Ordinal 1: slot 1 gets slot 2,
      // slot 2 gets slot 3, then the resize trims to 3. Removing the last entry skips the loop and
      // only trims.
      if (Count < OldCount)
      {
        I = Count;
        do
        {
          FValueTypeArray[CurrentIndex] = FValueTypeArray[I];
          CurrentIndex += 1;
          I += 1;
        }
        while (I < OldCount);
      }
      System.Array.Resize(ref FValueTypeArray, OldCount - 1);
    }
    
    /// <summary>
    /// Stamps the ordinal on the item, then overwrites the slot. The previous occupant is not
    /// freed, and an out-of-range ordinal fails on the array access.
    /// </summary>
    internal void SetValueType([In] int Ordinal, TDBXProxyValueType
      ValueType)
    {
      ValueType.Ordinal = Ordinal;
      FValueTypeArray[Ordinal] = ValueType;
    }
    
    /// <summary>
    /// Frees every entry, then shrinks the array to length 0. For a null or empty array Last is -1,
    /// so the loop is skipped.
    /// </summary>
    internal void Clear()
    {
      int I, Last;
      I = 0;
      Last = (FValueTypeArray != null ? FValueTypeArray.Length : 0)
        - 1;
      if (Last >= I)
      {
        // Turns Last into an exclusive bound so the loop test can use inequality. With 3 entries,
        // Last goes from 2 to 3 and entries 0 to 2 are freed.
        Last += 1;
        do
        {
          FValueTypeArray[I].Free();
          I += 1;
        }
        while (I != Last);
      }
      System.Array.Resize(ref FValueTypeArray, 0);
    }
    
    internal int Count
    {
      get
      {
        int Result = GetCount();
        return Result;
      }
    }
    
    /// <summary>
    /// Read-only indexer, exposed under the name Values. It goes through GetValueType, so it has
    /// the same range behavior.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Values")]
    internal TDBXProxyValueType this[[In] int Ordinal]
    {
      get
      {
        TDBXProxyValueType Result = GetValueType(Ordinal);
        return Result;
      }
    }
    
    /// <summary>
    /// Clear frees the entries, then the array reference is dropped. The flag makes later calls do
    /// nothing.
    /// </summary>
    [TIdentifierAttribute("Destroy")]
    public virtual void Dispose()
    {
      if (! Disposed_)
      {
        Clear();
        FValueTypeArray = null;
        Disposed_ = true;
      }
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType(
      )
    {
      TClass Result = TObjectHelper
        .ClassType(this);
      return Result;
    }
    
    /// <summary>
    /// These class-level helpers forward the metaclass argument to TObjectHelper unchanged. The
    /// same pattern repeats for the other helpers in each class here.
    /// </summary>
    [TMethodAttribute(4U)]
    public static string ClassName(TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList
      Self)
    {
      string Result = TObjectHelper.ClassName(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static bool ClassNameIs(TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList
      Self, [In] string Name)
    {
      bool Result = TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(
      TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList Self)
    {
      TClass Result = 
        TObjectHelper.ClassParent(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static System.Type ClassInfo(TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList
      Self)
    {
      System.Type Result = TObjectHelper.ClassInfo(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static bool InheritsFrom(TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList
      Self, TClass AClass)
    {
      bool Result = TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static System.Reflection.MemberInfo MethodAddress(
      TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList Self, [In] string
      AName)
    {
      System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self,
        AName);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static string MethodName(TDBXProxyValueTypeList.MetaTDBXProxyValueTypeList
      Self, System.Reflection.MemberInfo ACode)
    {
      string Result = TObjectHelper.MethodName(Self, ACode);
      return Result;
    }
    
    public object FieldAddress([In] string AName)
    {
      object Result = TObjectHelper.FieldAddress(this, AName);
      return Result;
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Forces the unit's static initializer to run before this type is first used.
    /// </summary>
    static TDBXProxyValueTypeList()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
  
  [TUnitNameAttribute("ZaldeTix.AdoDbxClientProvider")]
  public abstract partial class TDBXProxyValueType
  {
    /// <summary>
    /// Fallback metadata storage. Setters always write these fields, but getters read them only
    /// while GetValueType returns null.
    /// </summary>
    private string FName;
    private int FOrdinal;
    private int FDataType;
    private int FSubType;
    private long FSize;
    private long FPrecision;
    private int FScale;
    private int FParameterDirection;
    private bool FNullable;
    
    /// <summary>
    /// Returns the object that backs the metadata, or null when the proxy stands alone. Every
    /// getter and setter below tests this on each call.
    /// </summary>
    protected abstract TDBXValueType GetValueType();
    
    /// <summary>
    /// Prefers the wrapped object's value. The local field is used only when there is no wrapped
    /// object.
    /// </summary>
    private bool IsNullable()
    {
      bool Result;
      if (GetValueType() != null)
        Result = GetValueType().Nullable;
      else
        Result = FNullable;
      return Result;
    }
    
    /// <summary>
    /// Setters write through to the wrapped object when present and always update the local field
    /// too. The local copy therefore holds the last value written through this proxy. Values
    /// changed directly on the wrapped object are not reflected in it.
    /// </summary>
    private void SetParameterDirection([In] int ParameterDirection)
    {
      if (GetValueType() != null)
        GetValueType().ParameterDirection = ParameterDirection;
      FParameterDirection = ParameterDirection;
    }
    
    private void SetName([In] string Name)
    {
      if (GetValueType() != null)
        GetValueType().Name = Name;
      FName = Name;
    }
    
    private void SetOrdinal([In] int Ordinal)
    {
      if (GetValueType() != null)
        GetValueType().Ordinal = Ordinal;
      FOrdinal = Ordinal;
    }
    
    private void SetDataType([In] int DataType)
    {
      if (GetValueType() != null)
        GetValueType().DataType = DataType;
      FDataType = DataType;
    }
    
    private void SetSubType([In] int SubType)
    {
      if (GetValueType() != null)
        GetValueType().SubType = SubType;
      FSubType = SubType;
    }
    
    private void SetPrecision([In] long Precision)
    {
      if (GetValueType() != null)
        GetValueType().Precision = Precision;
      FPrecision = Precision;
    }
    
    private void SetScale([In] int Scale)
    {
      if (GetValueType() != null)
        GetValueType().Scale = Scale;
      FScale = Scale;
    }
    
    private void SetNullable([In] bool NullableValue)
    {
      if (GetValueType() != null)
        GetValueType().Nullable = NullableValue;
      FNullable = NullableValue;
    }
    
    private void SetSize([In] long Size)
    {
      if (GetValueType() != null)
        GetValueType().Size = Size;
      FSize = Size;
    }
    
    private int GetParameterDirection()
    {
      int Result;
      if (GetValueType() != null)
        Result = GetValueType().ParameterDirection;
      else
        Result = FParameterDirection;
      return Result;
    }
    
    private string GetName()
    {
      string Result;
      if (GetValueType() != null)
        Result = GetValueType().Name;
      else
        Result = FName;
      return Result;
    }
    
    private int GetOrdinal()
    {
      int Result;
      if (GetValueType() != null)
        Result = GetValueType().Ordinal;
      else
        Result = FOrdinal;
      return Result;
    }
    
    private int GetDataType()
    {
      int Result;
      if (GetValueType() != null)
        Result = GetValueType().DataType;
      else
        Result = FDataType;
      return Result;
    }
    
    private int GetSubType()
    {
      int Result;
      if (GetValueType() != null)
        Result = GetValueType().SubType;
      else
        Result = FSubType;
      return Result;
    }
    
    private long GetPrecision()
    {
      long Result;
      if (GetValueType() != null)
        Result = GetValueType().Precision;
      else
        Result = FPrecision;
      return Result;
    }
    
    private int GetScale()
    {
      int Result;
      if (GetValueType() != null)
        Result = GetValueType().Scale;
      else
        Result = FScale;
      return Result;
    }
    
    private long GetSize()
    {
      long Result;
      if (GetValueType() != null)
        Result = GetValueType().Size;
      else
        Result = FSize;
      return Result;
    }
    
    /// <summary>
    /// Internal constructor: instances come only from subclasses inside this assembly.
    /// </summary>
    internal TDBXProxyValueType()
    {
    }
    
    /// <summary>
    /// Each property forwards to the private getter and setter above, so reads and writes follow
    /// the same wrapped-first routing.
    /// </summary>
    internal string Name
    {
      get
      {
        string Result = GetName();
        return Result;
      }
      
      [param: In]
      set
      {
        SetName(value);
      }
    }
    
    internal int DataType
    {
      get
      {
        int Result = GetDataType();
        return Result;
      }
      
      [param: In]
      set
      {
        SetDataType(value);
      }
    }
    
    internal int Ordinal
    {
      get
      {
        int Result = GetOrdinal();
        return Result;
      }
      
      [param: In]
      set
      {
        SetOrdinal(value);
      }
    }
    
    internal int SubType
    {
      get
      {
        int Result = GetSubType();
        return Result;
      }
      
      [param: In]
      set
      {
        SetSubType(value);
      }
    }
    
    internal long Precision
    {
      get
      {
        long Result = GetPrecision();
        return Result;
      }
      
      [param: In]
      set
      {
        SetPrecision(value);
      }
    }
    
    internal int Scale
    {
      get
      {
        int Result = GetScale();
        return Result;
      }
      
      [param: In]
      set
      {
        SetScale(value);
      }
    }
    
    internal long Size
    {
      get
      {
        long Result = GetSize();
        return Result;
      }
      
      [param: In]
      set
      {
        SetSize(value);
      }
    }
    
    internal bool Nullable
    {
      get
      {
        bool Result = IsNullable();
        return Result;
      }
      
      [param: In]
      set
      {
        SetNullable(value);
      }
    }
    
    internal int ParameterDirection
    {
      get
      {
        int Result = GetParameterDirection();
        return Result;
      }
      
      [param: In]
      set
      {
        SetParameterDirection(value);
      }
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType()
    {
      TClass Result = TObjectHelper
        .ClassType(this);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static string ClassName(TDBXProxyValueType.MetaTDBXProxyValueType
      Self)
    {
      string Result = TObjectHelper.ClassName(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static bool ClassNameIs(TDBXProxyValueType.MetaTDBXProxyValueType
      Self, [In] string Name)
    {
      bool Result = TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(
      TDBXProxyValueType.MetaTDBXProxyValueType Self)
    {
      TClass Result = TObjectHelper
        .ClassParent(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static System.Type ClassInfo(TDBXProxyValueType.MetaTDBXProxyValueType
      Self)
    {
      System.Type Result = TObjectHelper.ClassInfo(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static bool InheritsFrom(TDBXProxyValueType.MetaTDBXProxyValueType
      Self, TClass AClass)
    {
      bool Result = TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static System.Reflection.MemberInfo MethodAddress(
      TDBXProxyValueType.MetaTDBXProxyValueType Self, [In] string
      AName)
    {
      System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self
        , AName);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static string MethodName(TDBXProxyValueType.MetaTDBXProxyValueType
      Self, System.Reflection.MemberInfo ACode)
    {
      string Result = TObjectHelper.MethodName(Self, ACode);
      return Result;
    }
    
    public object FieldAddress([In] string AName)
    {
      object Result = TObjectHelper.FieldAddress(this, AName);
      return Result;
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    static TDBXProxyValueType()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
  
  [TUnitNameAttribute("ZaldeTix.AdoDbxClientProvider")]
  public class TDBXProxyParameter : TDBXProxyValueType
  {
    /// <summary>
    /// Always non-null: both constructors create it.
    /// </summary>
    private TDBXProxyPendingValue FPendingValue;
    /// <summary>
    /// Null until supplied by the constructor or by ResetParameter. While it is null, all metadata
    /// lives in the inherited local fields.
    /// </summary>
    private TDBXParameter FDBXParameter;
    
    /// <summary>
    /// Copies through the properties, so each value goes to this proxy's driver parameter when it
    /// has one, as well as to the local fields. Ordinal is copied last.
    /// </summary>
    private void AssignType(TDBXProxyParameter Source)
    {
      Name = Source.Name;
      DataType = Source.DataType;
      SubType = Source.SubType;
      Size = Source.Size;
      Precision = Source.Precision;
      Scale = Source.Scale;
      ParameterDirection = Source.ParameterDirection;
      Nullable = Source.Nullable;
      Ordinal = Source.Ordinal;
    }
    
    /// <summary>
    /// Same copy as the overload above, but reading from a driver parameter.
    /// </summary>
    private void AssignType(TDBXParameter Source)
    {
      Name = Source.Name;
      DataType = Source.DataType;
      SubType = Source.SubType;
      Size = Source.Size;
      Precision = Source.Precision;
      Scale = Source.Scale;
      ParameterDirection = Source.ParameterDirection;
      Nullable = Source.Nullable;
      Ordinal = Source.Ordinal;
    }
    
    /// <summary>
    /// A fresh pending value holds null until it is first written, so this maps that case to
    /// DBNull.Value.
    /// </summary>
    private object GetObjectValue()
    {
      object Result;
      if (FPendingValue.Value != null)
        Result = FPendingValue.Value;
      else
        Result = System.DBNull.Value;
      return Result;
    }
    
    /// <summary>
    /// The same null-to-DBNull mapping happens again in the pending value's setter. Any write,
    /// including null, marks the pending value as modified.
    /// </summary>
    private void SetObjectValue(object Value)
    {
      if (Value == null)
        FPendingValue.Value = System.DBNull.Value;
      else
        FPendingValue.Value = Value;
    }
    
    /// <summary>
    /// Backs the routing in the base class: metadata follows FDBXParameter whenever it is set.
    /// </summary>
    protected override TDBXValueType GetValueType()
    {
      TDBXValueType Result = FDBXParameter;
      return Result;
    }
    
    /// <summary>
    /// Replaces the driver parameter with whatever the callback builds from this proxy. From then
    /// on all metadata reads and writes go through that new object; the earlier one is not freed
    /// here. The new one holds no value yet, so the pending value is no longer in use.
    /// </summary>
    internal TDBXParameter ResetParameter(TCreateParameterCallback
      Callback)
    {
      // The callback runs before the field is replaced. Any metadata it reads from this proxy
      // therefore still comes from the previous driver parameter, or from local fields if there
      // was none.
      FDBXParameter = Callback(this);
      FPendingValue.ValueInUse = false;
      TDBXParameter Result = FDBXParameter;
      return Result;
    }
    
    /// <summary>
    /// Hands the current driver parameter and the pending value to the callback. What gets copied,
    /// and in which direction, is decided by the callback.
    /// </summary>
    internal void SaveParameterValue(TSaveParameterValueCallback Callback)
    {
      Callback(FDBXParameter, FPendingValue);
    }
    
    /// <summary>
    /// Reads FDBXParameter.Value directly, so a driver parameter must already be set; otherwise the
    /// call throws NullReferenceException.
    /// </summary>
    internal void SetPendingValue(TAdoDbxConnection Connection,
      TSetPendingValueCallback Callback)
    {
      Callback(Connection, this, FDBXParameter.Value, FPendingValue);
    }
    
    /// <summary>
    /// Copies this proxy's effective metadata onto another driver parameter, in the same order as
    /// AssignType, with Ordinal last.
    /// </summary>
    internal void AssignToType(TDBXParameter Dest)
    {
      Dest.Name = Name;
      Dest.DataType = DataType;
      Dest.SubType = SubType;
      Dest.Size = Size;
      Dest.Precision = Precision;
      Dest.Scale = Scale;
      Dest.ParameterDirection = ParameterDirection;
      Dest.Nullable = Nullable;
      Dest.Ordinal = Ordinal;
    }
    
    /// <summary>
    /// With no driver parameter yet, this direction value is kept in the local field only.
    /// </summary>
    internal TDBXProxyParameter()
    {
      ParameterDirection = 1;
      FPendingValue = new TDBXProxyPendingValue();
    }
    
    /// <summary>
    /// FDBXParameter is set before AssignType runs, so each value is read from the driver parameter
    /// and written back to it. The net effect is to fill the local fields with a copy.
    /// </summary>
    internal TDBXProxyParameter(TDBXParameter ADbxParameter)
    {
      FPendingValue = new TDBXProxyPendingValue();
      FDBXParameter = ADbxParameter;
      AssignType(FDBXParameter);
    }
    
    /// <summary>
    /// The clone has no driver parameter, so the copied metadata lives only in its local fields.
    /// The pending value object is separate, but the value it holds is shared by reference.
    /// </summary>
    internal object Clone()
    {
      TDBXProxyParameter NewProxy = new TDBXProxyParameter();
      NewProxy.Assign(this);
      object Result = NewProxy;
      return Result;
    }
    
    /// <summary>
    /// Copies metadata and pending value, but not the driver parameter itself or the pending
    /// value's in-use flag.
    /// </summary>
    internal void Assign(TDBXProxyParameter Source)
    {
      AssignType(Source);
      FPendingValue.Assign(Source.FPendingValue);
    }
    
    internal object ObjectValue
    {
      get
      {
        object Result = GetObjectValue();
        return Result;
      }
      
      set
      {
        SetObjectValue(value);
      }
    }
    
    static TDBXProxyParameter()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
  
  [TUnitNameAttribute("ZaldeTix.AdoDbxClientProvider")]
  public partial class TDBXProxyPendingValue
  {
    /// <summary>
    /// Set on every Value write, even when the same value is written again. Assign copies it as it
    /// stands.
    /// </summary>
    private bool FValueModified;
    private object FValue;
    /// <summary>
    /// ResetParameter clears this. Assign does not copy it.
    /// </summary>
    private bool FValueInUse;
    
    /// <summary>
    /// Normalizes null to DBNull.Value. For example, setting null stores DBNull.Value and sets
    /// ValueModified to true.
    /// </summary>
    private void SetValue(object Value)
    {
      if (Value == null)
        FValue = System.DBNull.Value;
      else
        FValue = Value;
      ValueModified = true;
    }
    
    /// <summary>
    /// Writes the field directly rather than through SetValue, so the modified flag is copied as it
    /// stands instead of being forced to true.
    /// </summary>
    internal void Assign(TDBXProxyPendingValue Value)
    {
      FValue = Value.FValue;
      ValueModified = Value.FValueModified;
    }
    
    internal object Value
    {
      get
      {
        object Result = FValue;
        return Result;
      }
      
      set
      {
        SetValue(value);
      }
    }
    
    internal bool ValueModified
    {
      get
      {
        bool Result = FValueModified;
        return Result;
      }
      
      set
      {
        FValueModified = value;
      }
    }
    
    internal bool ValueInUse
    {
      get
      {
        bool Result = FValueInUse;
        return Result;
      }
      
      set
      {
        FValueInUse = value;
      }
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType(
      )
    {
      TClass Result = 
        TObjectHelper.ClassType(this);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static string ClassName(TDBXProxyPendingValue.MetaTDBXProxyPendingValue
      Self)
    {
      string Result = TObjectHelper.ClassName(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static bool ClassNameIs(TDBXProxyPendingValue.MetaTDBXProxyPendingValue
      Self, [In] string Name)
    {
      bool Result = TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(
      TDBXProxyPendingValue.MetaTDBXProxyPendingValue Self)
    {
      TClass Result = 
        TObjectHelper.ClassParent(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static System.Type ClassInfo(TDBXProxyPendingValue.MetaTDBXProxyPendingValue
      Self)
    {
      System.Type Result = TObjectHelper.ClassInfo(Self);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static bool InheritsFrom(TDBXProxyPendingValue.MetaTDBXProxyPendingValue
      Self, TClass AClass)
    {
      bool Result = TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static System.Reflection.MemberInfo MethodAddress(
      TDBXProxyPendingValue.MetaTDBXProxyPendingValue Self, [In] string
      AName)
    {
      System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self
        , AName);
      return Result;
    }
    
    [TMethodAttribute(4U)]
    public static string MethodName(TDBXProxyPendingValue.MetaTDBXProxyPendingValue
      Self, System.Reflection.MemberInfo ACode)
    {
      string Result = TObjectHelper.MethodName(Self, ACode);
      return Result;
    }
    
    public object FieldAddress([In] string AName)
    {
      object Result = TObjectHelper.FieldAddress(this, AName);
      return Result;
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Runs the unit's static initializer before this type is used, like the other classes here.
    /// </summary>
    static TDBXProxyPendingValue()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
}

/*
 * Keeps the ordered column values for a reader or value list and resolves them by ordinal or by
 * case-insensitive name. GetValue is bounded by FValueCount, whose negative states make every
 * ordinal fail with a "new" or "closed" error. GetValueType and GetColumnCount use the array
 * length instead. Name lookup resumes at the last match and wraps to the front, so reading columns
 * by name in their own order stays cheap. The remaining members forward object-model calls to
 * TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace ZaldeTix
{
    using TClass = Elrevia.Delphi.ClassReference;
  [TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public partial class TDBXValueList : IDisposable
  {
    /// <summary>
    /// Slots may be null, and every loop over them checks for this.
    /// </summary>
    internal TDBXWritableValue[] FValues;
    /// <summary>
    /// -1 means not started, -2 means closed, and otherwise it is the number of ordinals GetValue
    /// accepts.
    /// </summary>
    internal int FValueCount;
    /// <summary>
    /// Ordinal of the last successful name match, which is where the next search starts.
    /// </summary>
    internal int FLastOrdinal;
    internal bool FClosed;
    protected TDBXContext FDBXContext;
    protected internal bool Disposed_;

    /// <summary>
    /// Scans the half-open range [StartOrdinal, EndOrdinal), skips null slots and matches names
    /// with CompareText, which ignores case.
    /// </summary>
    internal virtual int FindOrdinal([In] string Name, [In] int StartOrdinal, [In] int EndOrdinal)
    {
      for (int ordinal = StartOrdinal; ordinal < EndOrdinal; ordinal++)
      {
        if (FValues[ordinal] != null)
          if (SysUtils.CompareText(FValues[ordinal].ValueType.Name, Name) == 0)
          {
            FLastOrdinal = ordinal;
            return ordinal;
          }
      }
      return -1;
    }
    internal void InvalidOrdinal([In] int Ordinal)
    {
      // If Error returns, control falls through and a TDBXError with code 8 for an invalid ordinal
      // is still thrown.
      if (FValueCount == -2)
        FDBXContext.Error(100, ZaldeTix.Units.DBXCommonResStrs.SReaderClosed);
      if (FValueCount == -1)
        FDBXContext.Error(100, ZaldeTix.Units.DBXCommonResStrs.SReaderNew);
      throw new TDBXError(8, SysUtils.Format(ZaldeTix.Units.DBXCommonResStrs.SInvalidOrdinal, new object[] { Ordinal }));
    }
    internal void InvalidName([In] string Name, [In] int Ordinal)
    {
      // The message is built from Ordinal, which is -1 when this is called from GetOrdinal.
      throw new TDBXError(8, SysUtils.Format(ZaldeTix.Units.DBXCommonResStrs.SInvalidOrdinal, new object[] { Ordinal }));
    }
    protected void FailIfClosed()
    {
      if (FClosed)
        FDBXContext.Error(100, ZaldeTix.Units.DBXCommonResStrs.SReaderClosed);
    }
    protected TDBXContext DBXContext
    {
      get
      {
        TDBXContext result = FDBXContext;
        return result;
      }
    }
    protected internal void ClearValues()
    {
      // Frees each non-null value and then leaves an empty array rather than null, so later length
      // checks see 0.
      int count = FValues != null ? FValues.Length : 0;
      for (int ordinal = 0; ordinal < count; ordinal++)
        if (FValues[ordinal] != null)
          FValues[ordinal].Free();
      FValues = new TDBXWritableValue[0];
    }
    protected internal virtual void SetValues([In] TDBXValue[] Values)
    {
      // A null Values yields an empty array, and entries that are not TDBXWritableValue become
      // null slots through the as cast.
      int count = Values != null ? Values.Length : 0;
      TDBXWritableValue[] newValues = new TDBXWritableValue[count];
      if (FValues != null)
        Array.Copy(FValues, newValues, Math.Min(FValues.Length, count));
      FValues = newValues;
      for (int index = 0; index < count; index++)
        FValues[index] = Values[index] as TDBXWritableValue;
    }
    protected internal virtual void SetValues([In] TDBXWritableValue[] Values)
    {
      // Stores the caller's array itself and leaves FValueCount unchanged.
      FValues = Values;
    }
    protected internal virtual void SetValues([In] TDBXWritableValue[] Values, [In] int Count)
    {
      FValues = Values;
      FValueCount = Count;
    }
    protected internal virtual TDBXValue GetValue([In] int Ordinal)
    {
      // Before the first Next (-1) or after a close (-2), every non-negative ordinal fails this
      // test.
      if (Ordinal < 0 || Ordinal >= FValueCount)
        InvalidOrdinal(Ordinal);
      return FValues[Ordinal];
    }
    protected internal virtual TDBXValue GetValueByName([In] string Name)
    {
      // GetOrdinal throws when the name is missing, so the index is always a found ordinal.
      int ordinal = GetOrdinal(Name);
      return FValues[ordinal];
    }
    protected internal virtual TDBXValueType GetValueType([In] int Ordinal)
    {
      FailIfClosed();
      // Bounded by the array length, so column types can be read before the first Next.
      if (Ordinal < 0 || Ordinal >= (FValues != null ? FValues.Length : 0))
        InvalidOrdinal(Ordinal);
      return FValues[Ordinal].FValueType;
    }
    protected internal virtual int GetColumnCount()
    {
      int result = FValues != null ? FValues.Length : 0;
      return result;
    }
    public TDBXValueList(TDBXContext DBXContext)
    {
      FDBXContext = DBXContext;
    }
    [TIdentifierAttribute("Destroy")]
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Frees the held values once, and Disposed_ blocks a second pass.
        ClearValues();
        Disposed_ = true;
      }
    }
    [Browsable(false)]
    public bool Closed
    {
      get
      {
        return FClosed;
      }
    }
    public virtual int GetOrdinal([In] string Name)
    {
      // A stale start past the end is reset, while a start equal to the length is kept and left to
      // the wrap-around search.
      if (FLastOrdinal > (FValues != null ? FValues.Length : 0))
        FLastOrdinal = 0;
      int ordinal = FindOrdinal(Name, FLastOrdinal, FValues != null ? FValues.Length : 0);
      if (ordinal < 0)
      {
        // Example with columns A, B and C and a last match at 2: the search over [2,3) misses B,
        // and the wrap over [0,2) finds it at 1.
        if (FLastOrdinal > 0)
          ordinal = FindOrdinal(Name, 0, FLastOrdinal);
        if (ordinal < 0)
          InvalidName(Name, ordinal);
      }
      return ordinal;
    }
    [Browsable(false)]
    public int ColumnCount
    {
      get
      {
        int result = GetColumnCount();
        return result;
      }
    }
    [IndexerName("ValueType"), Browsable(false)]
    public TDBXValueType this[[In] int Ordinal]
    {
      get
      {
        TDBXValueType result = GetValueType(Ordinal);
        return result;
      }
    }
    [Browsable(false)]
    public TDBXWritableValue[] Values
    {
      get
      {
        TDBXWritableValue[] result = FValues;
        return result;
      }
    }
    public void Free()
    {
      // Free and the members below forward to TObjectHelper. The static ones receive the class
      // explicitly as Self.
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    [TMethodAttribute(4u)]
    public static string ClassName(MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(MetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethodAttribute(4u)]
    public static Type ClassInfo(MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(MetaClass Self, TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4u)]
    public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    static TDBXValueList()
    {
      // Forces the DBXCommon unit's class initializer to run before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}

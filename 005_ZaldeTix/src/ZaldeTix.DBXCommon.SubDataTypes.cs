/*
 * Groups byte constants naming column sub data types together with class-level helpers. The
 * constants are compile-time values, so callers compare against them directly without creating an
 * instance. The static helpers take a Self argument, cast it to ClassReference and forward to the
 * matching TObjectHelper method, giving class-name lookups, parent and inheritance checks and
 * method lookup by name. The instance helpers forward this to TObjectHelper for field lookup,
 * message dispatch, class type and Free. The static constructor runs the DBXCommon unit's class
 * constructor first.
 */
namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public partial class TDBXSubDataTypes : System.Object
  {
    
    /// <summary>
    /// These values are not sequential: FixedSubType is 31 while AutoIncSubType is 29, so ranges
    /// must not be assumed from declaration order.
    /// </summary>
    public const byte MoneySubType = 21;
    public const byte MemoSubType = 22;
    public const byte BinarySubType = 23;
    public const byte WideMemoSubType = 32;
    public const byte HMemoSubType = 33;
    public const byte HBinarySubType = 34;
    public const byte BFileSubType = 36;
    public const byte FixedSubType = 31;
    public const byte AutoIncSubType = 29;
    public const byte AdtNestedTableSubType = 35;
    public const byte AdtDateSubType = 37;
    public const byte OracleTimeStampSubType = 38;
    public const byte OracleIntervalSubType = 39;
    public const byte UserSubType = 40;
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TDBXSubDataTypes.dp Self)
    {
      // Self must be convertible to ClassReference; the cast here is the only conversion before
      // TObjectHelper answers.
      return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TDBXSubDataTypes.dp Self, [System.Runtime.InteropServices.In]string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public static Elrevia.Delphi.ClassReference ClassParent(TDBXSubDataTypes.dp Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TDBXSubDataTypes.dp Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TDBXSubDataTypes.dp Self, Elrevia.Delphi.ClassReference AClass)
    {
      // Answers through TObjectHelper using the class reference, so no instance is needed.
      return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TDBXSubDataTypes.dp Self, [System.Runtime.InteropServices.In]string AName)
    {
      // Looks up a member by name on the class reference; the result type is MemberInfo rather
      // than an address.
      return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TDBXSubDataTypes.dp Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In]string AName)
    {
      // Unlike the static helpers, this and the following methods act on the current instance.
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    static TDBXSubDataTypes()
    {
      // Forces the DBXCommon unit's static setup before any member of this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}

/*
 * Lists the framework's numeric error codes as byte constants and gives the class the object
 * helpers its runtime expects, each one a thin call into TObjectHelper. Common codes fill 0 to 37.
 * NoData and MaxCommonErrors share 100, and the vendor and server codes come after that. The
 * class-level helpers take the class reference as Self and cast it before delegating, while
 * FieldAddress, Dispatch, ClassType and Free pass the instance itself. For example, a command that
 * cannot be built raises an error carrying NotSupported, code 5.
 */
namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public partial class TDBXErrorCodes : System.Object
  {
    
    /// <summary>
    /// Error codes held as bytes, so every code must stay at or below 255. Because they are const,
    /// callers inline the numbers, and renumbering requires rebuilding dependents. Codes 0 to 37
    /// are contiguous.
    /// </summary>
    public const byte None = 0;
    /// <summary>
    /// Being byte constants, these widen implicitly when compared with an int code, so no cast is
    /// needed at the comparison.
    /// </summary>
    public const byte Warning = 1;
    public const byte NoMemory = 2;
    public const byte UnsupportedFieldType = 3;
    public const byte InvalidHandle = 4;
    public const byte NotSupported = 5;
    public const byte InvalidTime = 6;
    public const byte InvalidType = 7;
    public const byte InvalidOrdinal = 8;
    public const byte InvalidParameter = 9;
    public const byte EoF = 10;
    public const byte ParameterNotSet = 11;
    public const byte InvalidUserOrPassword = 12;
    public const byte InvalidPrecision = 13;
    public const byte InvalidLength = 14;
    public const byte InvalidIsolationLevel = 15;
    public const byte InvalidTransactionId = 16;
    public const byte DuplicateTransactionId = 17;
    public const byte DriverRestricted = 18;
    public const byte TransactionActive = 19;
    public const byte MultipleTransactionNotEnabled = 20;
    public const byte ConnectionFailed = 21;
    public const byte DriverInitFailed = 22;
    public const byte OptimisticLockFailed = 23;
    public const byte InvalidReference = 24;
    public const byte NoTable = 25;
    public const byte MissingParameterMarker = 26;
    public const byte NotImplemented = 27;
    public const byte DriverIncompatible = 28;
    public const byte InvalidArgument = 29;
    public const byte InvalidOperation = 30;
    public const byte UnrecognizedCommandType = 31;
    public const byte CallbackError = 32;
    public const byte SchemaNameUnspecified = 33;
    public const byte DatabaseUnspecified = 34;
    public const byte LibraryNameUnspecified = 35;
    public const byte GetDriverFuncUnspecified = 36;
    public const byte VendorLibUnspecified = 37;
    /// <summary>
    /// NoData and MaxCommonErrors are both 100. A switch cannot list both as cases, because C#
    /// rejects duplicate case labels.
    /// </summary>
    public const byte NoData = 100;
    /// <summary>
    /// With MaxCommonErrors at 100, a test such as code &lt; MaxCommonErrors accepts 0 to 37 but
    /// rejects NoData and every vendor or server code.
    /// </summary>
    public const byte MaxCommonErrors = 100;
    /// <summary>
    /// Codes above 100 are the vendor code and the server-side codes.
    /// </summary>
    public const byte VendorError = 101;
    public const byte ServerClassExists = 102;
    public const byte ServerMethodExists = 103;
    public const byte ServerClassMissing = 104;
    public const byte ServerMethodMissing = 105;
    /// <summary>
    /// 106 to 111 are not assigned.
    /// </summary>
    public const byte ServerMethodFailed = 112;
    public const byte AuthorizationFailed = 113;
    /// <summary>
    /// Static forwarders that take the class reference as Self and delegate to TObjectHelper.
    /// </summary>
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TDBXErrorCodes.dr Self)
    {
      // The cast turns Self into the ClassReference that TObjectHelper takes; every static
      // forwarder below begins with the same cast.
      return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TDBXErrorCodes.dr Self, [System.Runtime.InteropServices.In]string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public static Elrevia.Delphi.ClassReference ClassParent(TDBXErrorCodes.dr Self)
    {
      // The parent comes back as a ClassReference, matching the alias attribute on the return
      // value.
      return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TDBXErrorCodes.dr Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TDBXErrorCodes.dr Self, Elrevia.Delphi.ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TDBXErrorCodes.dr Self, [System.Runtime.InteropServices.In]string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TDBXErrorCodes.dr Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In]string AName)
    {
      // Instance forwarders pass this rather than a class reference, so they need an object of the
      // class to call them.
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      // Message is passed by ref, so any replacement the helper makes is seen by the caller.
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    public void Free()
    {
      // Free hands the object to the helper; this class adds no release steps of its own.
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    /// <summary>
    /// Runs the DBXCommon unit's class constructor before this class is used.
    /// </summary>
    static TDBXErrorCodes()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}

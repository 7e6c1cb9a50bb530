/*
 * Declares two marker types that stand for System.String and an exception type for the help
 * system. Its members forward to ExceptionHelper and TObjectHelper and hold no logic or state of
 * their own. Class-level functions receive the class reference as an explicit Self argument, and
 * instance methods pass this. A static constructor makes sure the HelpIntfs unit is initialised
 * before the exception type is used.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl
{
  /// <summary>
  /// TMaskedText holds no data. The attribute and GetImplType both name System.String as the type
  /// it stands for.
  /// </summary>
  [TAliasAttribute(typeof(System.String))]
  public class TMaskedText: TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(System.String);
    }

    public TMaskedText()
    {
    }
  }

  /// <summary>
  /// TEditMask has the same shape as TMaskedText but is its own class, so the two are different
  /// types that name the same implementation type.
  /// </summary>
  [TAliasAttribute(typeof(System.String))]
  public class TEditMask: TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(System.String);
    }

    public TEditMask()
    {
    }
  }

  [TUnitName("Elrevia.Vcl.HelpIntfs")]
  public partial class EHelpSystemException: System.Exception
  {
    /// <summary>
    /// Members marked mkClassFunction take the class reference as Self, so the caller passes the
    /// class to build. The result is typed as System.Exception and needs a cast to reach
    /// EHelpSystemException members.
    /// </summary>
    [TMethod(TMethodKind.mkClassFunction)]
    public static System.Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static System.Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext)
    {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// Args is not params here, because a params array must come last and AHelpContext follows it.
    /// Callers have to build the array explicitly.
    /// </summary>
    [TMethod(TMethodKind.mkClassFunction)]
    public static System.Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
      return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static System.Exception CreateRes(MetaClass Self, [In] string Msg)
    {
      return ExceptionHelper.CreateRes(Self, Msg);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static System.Exception CreateResFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateResFmt(Self, Msg, Args);
    }

    /// <summary>
    /// Free, ClassType, FieldAddress and Dispatch act on this instance, while the class functions
    /// take Self. All of them forward to TObjectHelper.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static String ClassName(MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static bool ClassNameIs(MetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static Type ClassInfo(MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static bool InheritsFrom(MetaClass Self, TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(TMethodKind.mkClassFunction)]
    public static String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by ref, so any replacement that TObjectHelper.Dispatch assigns is seen by
    /// the caller.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Running the HelpIntfs class constructor here means that unit's static setup has happened
    /// before any member of this exception runs.
    /// </summary>
    static EHelpSystemException()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HelpIntfs).TypeHandle);
    }

    public EHelpSystemException()
    {
    }

    /// <summary>
    /// These constructors pass message and innerException straight to System.Exception without
    /// adding anything.
    /// </summary>
    public EHelpSystemException(string message)
      : base(message)
    {
    }

    public EHelpSystemException(string message, System.Exception innerException)
      : base(message, innerException)
    {
    }
  }
}

/*
 * Declares one class of public string constants. Each constant is tagged with TResourceKeyString
 * and names a lookup key for an error message, a month name or a day name. Apart from the
 * constants, the class has only a static constructor and an empty public static method, agi.
 * Reading a constant never runs code in this class. A call to agi, or creating an instance, does:
 * it triggers the static constructor, which first makes sure the type initializer of
 * Elrevia.Delphi.Units.System has run and then calls agi.
 */
namespace Elrevia.Vcl.SysConst
{
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

/// <summary>
/// Holds only lookup keys, not message text; localized text is fetched elsewhere by key. Every
/// value follows one rule: the namespace "Elrevia.Vcl.SysConst", a colon, then the field name
/// exactly as spelled, case included. For example, SDiskFull maps to
/// "Elrevia.Vcl.SysConst:SDiskFull". Because these are const, each caller gets its own copy of the
/// string at build time. Changing a value, or renaming a field and its key together, therefore has
/// no effect on assemblies that are not rebuilt. Those assemblies keep asking for the old key.
/// Adding a new key is harmless to existing callers.
/// </summary>
public class Unit {
  /// <summary>
  /// Every field from here on has the same shape: the attribute, then a public const string whose
  /// value is the key built by the rule in the summary. Nothing in this class reads the attribute,
  /// and reading any of these fields is a compile-time constant load that runs no initializer.
  /// </summary>
  [TResourceKeyString]
  public const string SUnknown = "Elrevia.Vcl.SysConst:SUnknown";
  [TResourceKeyString]
  public const string SInvalidInteger = "Elrevia.Vcl.SysConst:SInvalidInteger";
  [TResourceKeyString]
  public const string SInvalidFloat = "Elrevia.Vcl.SysConst:SInvalidFloat";
  [TResourceKeyString]
  public const string SInvalidCurrency = "Elrevia.Vcl.SysConst:SInvalidCurrency";
  [TResourceKeyString]
  public const string SInvalidDate = "Elrevia.Vcl.SysConst:SInvalidDate";
  [TResourceKeyString]
  public const string SInvalidTime = "Elrevia.Vcl.SysConst:SInvalidTime";
  [TResourceKeyString]
  public const string SInvalidDateTime = "Elrevia.Vcl.SysConst:SInvalidDateTime";
  [TResourceKeyString]
  public const string SInvalidDateTimeFloat = "Elrevia.Vcl.SysConst:SInvalidDateTimeFloat";
  [TResourceKeyString]
  public const string SInvalidTimeStamp = "Elrevia.Vcl.SysConst:SInvalidTimeStamp";
  [TResourceKeyString]
  public const string SInvalidGUID = "Elrevia.Vcl.SysConst:SInvalidGUID";
  [TResourceKeyString]
  public const string SInvalidBoolean = "Elrevia.Vcl.SysConst:SInvalidBoolean";
  [TResourceKeyString]
  public const string STimeEncodeError = "Elrevia.Vcl.SysConst:STimeEncodeError";
  [TResourceKeyString]
  public const string SDateEncodeError = "Elrevia.Vcl.SysConst:SDateEncodeError";
  [TResourceKeyString]
  public const string SOutOfMemory = "Elrevia.Vcl.SysConst:SOutOfMemory";
  [TResourceKeyString]
  public const string SInOutError = "Elrevia.Vcl.SysConst:SInOutError";
  [TResourceKeyString]
  public const string SFileNotFound = "Elrevia.Vcl.SysConst:SFileNotFound";
  [TResourceKeyString]
  public const string SInvalidFilename = "Elrevia.Vcl.SysConst:SInvalidFilename";
  [TResourceKeyString]
  public const string STooManyOpenFiles = "Elrevia.Vcl.SysConst:STooManyOpenFiles";
  [TResourceKeyString]
  public const string SAccessDenied = "Elrevia.Vcl.SysConst:SAccessDenied";
  [TResourceKeyString]
  public const string SEndOfFile = "Elrevia.Vcl.SysConst:SEndOfFile";
  [TResourceKeyString]
  public const string SDiskFull = "Elrevia.Vcl.SysConst:SDiskFull";
  [TResourceKeyString]
  public const string SInvalidInput = "Elrevia.Vcl.SysConst:SInvalidInput";
  /// <summary>
  /// SDivByZero here and SZeroDivide further down are two separate keys with two different values.
  /// A caller that uses one instead of the other looks up a different string, even though both
  /// names mention division by zero.
  /// </summary>
  [TResourceKeyString]
  public const string SDivByZero = "Elrevia.Vcl.SysConst:SDivByZero";
  [TResourceKeyString]
  public const string SRangeError = "Elrevia.Vcl.SysConst:SRangeError";
  [TResourceKeyString]
  public const string SIntOverflow = "Elrevia.Vcl.SysConst:SIntOverflow";
  [TResourceKeyString]
  public const string SInvalidOp = "Elrevia.Vcl.SysConst:SInvalidOp";
  [TResourceKeyString]
  public const string SZeroDivide = "Elrevia.Vcl.SysConst:SZeroDivide";
  [TResourceKeyString]
  public const string SOverflow = "Elrevia.Vcl.SysConst:SOverflow";
  [TResourceKeyString]
  public const string SUnderflow = "Elrevia.Vcl.SysConst:SUnderflow";
  [TResourceKeyString]
  public const string SInvalidPointer = "Elrevia.Vcl.SysConst:SInvalidPointer";
  [TResourceKeyString]
  public const string SInvalidCast = "Elrevia.Vcl.SysConst:SInvalidCast";
  /// <summary>
  /// The suffixes Arg3 and NoArg are just part of the names and so part of the keys. These two
  /// fields are unrelated strings as far as this class is concerned:
  /// "Elrevia.Vcl.SysConst:SAccessViolationArg3" versus
  /// "Elrevia.Vcl.SysConst:SAccessViolationNoArg".
  /// </summary>
  [TResourceKeyString]
  public const string SAccessViolationArg3 = "Elrevia.Vcl.SysConst:SAccessViolationArg3";
  [TResourceKeyString]
  public const string SAccessViolationNoArg = "Elrevia.Vcl.SysConst:SAccessViolationNoArg";
  [TResourceKeyString]
  public const string SStackOverflow = "Elrevia.Vcl.SysConst:SStackOverflow";
  [TResourceKeyString]
  public const string SControlC = "Elrevia.Vcl.SysConst:SControlC";
  [TResourceKeyString]
  public const string SQuit = "Elrevia.Vcl.SysConst:SQuit";
  [TResourceKeyString]
  public const string SPrivilege = "Elrevia.Vcl.SysConst:SPrivilege";
  [TResourceKeyString]
  public const string SOperationAborted = "Elrevia.Vcl.SysConst:SOperationAborted";
  [TResourceKeyString]
  public const string SException = "Elrevia.Vcl.SysConst:SException";
  [TResourceKeyString]
  public const string SExceptTitle = "Elrevia.Vcl.SysConst:SExceptTitle";
  [TResourceKeyString]
  public const string SInvalidFormat = "Elrevia.Vcl.SysConst:SInvalidFormat";
  [TResourceKeyString]
  public const string SArgumentMissing = "Elrevia.Vcl.SysConst:SArgumentMissing";
  [TResourceKeyString]
  public const string SDispatchError = "Elrevia.Vcl.SysConst:SDispatchError";
  [TResourceKeyString]
  public const string SReadAccess = "Elrevia.Vcl.SysConst:SReadAccess";
  [TResourceKeyString]
  public const string SWriteAccess = "Elrevia.Vcl.SysConst:SWriteAccess";
  [TResourceKeyString]
  public const string SResultTooLong = "Elrevia.Vcl.SysConst:SResultTooLong";
  [TResourceKeyString]
  public const string SFormatTooLong = "Elrevia.Vcl.SysConst:SFormatTooLong";
  [TResourceKeyString]
  public const string SVarArrayCreate = "Elrevia.Vcl.SysConst:SVarArrayCreate";
  [TResourceKeyString]
  public const string SVarArrayBounds = "Elrevia.Vcl.SysConst:SVarArrayBounds";
  [TResourceKeyString]
  public const string SVarArrayLocked = "Elrevia.Vcl.SysConst:SVarArrayLocked";
  [TResourceKeyString]
  public const string SVarArrayWithHResult = "Elrevia.Vcl.SysConst:SVarArrayWithHResult";
  /// <summary>
  /// The trailing digits belong to the key as well. SVariantInvalidOpOn1 yields
  /// "Elrevia.Vcl.SysConst:SVariantInvalidOpOn1", which differs from the On2 key only in its last
  /// character, so swapping the two constants silently swaps the looked-up text.
  /// </summary>
  [TResourceKeyString]
  public const string SVariantInvalidOpOn1 = "Elrevia.Vcl.SysConst:SVariantInvalidOpOn1";
  [TResourceKeyString]
  public const string SVariantInvalidOpOn2 = "Elrevia.Vcl.SysConst:SVariantInvalidOpOn2";
  [TResourceKeyString]
  public const string SVariantInvalidOpXOn1 = "Elrevia.Vcl.SysConst:SVariantInvalidOpXOn1";
  [TResourceKeyString]
  public const string SVariantInvalidOpXOn2 = "Elrevia.Vcl.SysConst:SVariantInvalidOpXOn2";
  [TResourceKeyString]
  public const string SVariantInvalidInvoke = "Elrevia.Vcl.SysConst:SVariantInvalidInvoke";
  [TResourceKeyString]
  public const string SVariantInvalidVarType = "Elrevia.Vcl.SysConst:SVariantInvalidVarType";
  [TResourceKeyString]
  public const string SVariantTypeCastOn = "Elrevia.Vcl.SysConst:SVariantTypeCastOn";
  [TResourceKeyString]
  public const string SVariantTypeCastTo = "Elrevia.Vcl.SysConst:SVariantTypeCastTo";
  /// <summary>
  /// There is no length limit or truncation. The prefix "Elrevia.Vcl.SysConst:" is 21 characters
  /// and this name is 37, so the key is the full 58-character string shown.
  /// </summary>
  [TResourceKeyString]
  public const string SVariantArrayCreateErrorIllegalBounds = "Elrevia.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds";
  [TResourceKeyString]
  public const string SVariantArrayInvalidDim = "Elrevia.Vcl.SysConst:SVariantArrayInvalidDim";
  [TResourceKeyString]
  public const string SInvalidVarCast = "Elrevia.Vcl.SysConst:SInvalidVarCast";
  [TResourceKeyString]
  public const string SInvalidVarOp = "Elrevia.Vcl.SysConst:SInvalidVarOp";
  [TResourceKeyString]
  public const string SInvalidVarNullOp = "Elrevia.Vcl.SysConst:SInvalidVarNullOp";
  [TResourceKeyString]
  public const string SVarTypeRangeCheck1 = "Elrevia.Vcl.SysConst:SVarTypeRangeCheck1";
  [TResourceKeyString]
  public const string SVarTypeRangeCheck2 = "Elrevia.Vcl.SysConst:SVarTypeRangeCheck2";
  [TResourceKeyString]
  public const string SVarTypeTooManyCustomTypes = "Elrevia.Vcl.SysConst:SVarTypeTooManyCustomTypes";
  [TResourceKeyString]
  public const string SVarTypeCouldNotConvert = "Elrevia.Vcl.SysConst:SVarTypeCouldNotConvert";
  [TResourceKeyString]
  public const string SVarTypeConvertOverflow1 = "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow1";
  [TResourceKeyString]
  public const string SVarTypeConvertOverflow2 = "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow2";
  [TResourceKeyString]
  public const string SVarOverflow = "Elrevia.Vcl.SysConst:SVarOverflow";
  [TResourceKeyString]
  public const string SVarInvalid = "Elrevia.Vcl.SysConst:SVarInvalid";
  [TResourceKeyString]
  public const string SVarBadType = "Elrevia.Vcl.SysConst:SVarBadType";
  [TResourceKeyString]
  public const string SVarNotImplemented = "Elrevia.Vcl.SysConst:SVarNotImplemented";
  [TResourceKeyString]
  public const string SVarOutOfMemory = "Elrevia.Vcl.SysConst:SVarOutOfMemory";
  [TResourceKeyString]
  public const string SVarUnexpected = "Elrevia.Vcl.SysConst:SVarUnexpected";
  /// <summary>
  /// These five Recursing keys differ only in the middle word of the name. Each remains its own
  /// key, so renaming one affects only that one.
  /// </summary>
  [TResourceKeyString]
  public const string SVarDataClearRecursing = "Elrevia.Vcl.SysConst:SVarDataClearRecursing";
  [TResourceKeyString]
  public const string SVarDataCopyRecursing = "Elrevia.Vcl.SysConst:SVarDataCopyRecursing";
  [TResourceKeyString]
  public const string SVarDataCopyNoIndRecursing = "Elrevia.Vcl.SysConst:SVarDataCopyNoIndRecursing";
  [TResourceKeyString]
  public const string SVarDataInitRecursing = "Elrevia.Vcl.SysConst:SVarDataInitRecursing";
  [TResourceKeyString]
  public const string SVarDataCastToRecursing = "Elrevia.Vcl.SysConst:SVarDataCastToRecursing";
  [TResourceKeyString]
  public const string SVarIsEmpty = "Elrevia.Vcl.SysConst:SVarIsEmpty";
  /// <summary>
  /// The WithPrefix ending is kept verbatim in the key, like every other part of the name, for all
  /// four fields in this group.
  /// </summary>
  [TResourceKeyString]
  public const string SInvalidVarOpWithHResultWithPrefix = "Elrevia.Vcl.SysConst:SInvalidVarOpWithHResultWithPrefix";
  [TResourceKeyString]
  public const string SVarTypeOutOfRangeWithPrefix = "Elrevia.Vcl.SysConst:SVarTypeOutOfRangeWithPrefix";
  [TResourceKeyString]
  public const string SVarTypeAlreadyUsedWithPrefix = "Elrevia.Vcl.SysConst:SVarTypeAlreadyUsedWithPrefix";
  [TResourceKeyString]
  public const string SVarTypeNotUsableWithPrefix = "Elrevia.Vcl.SysConst:SVarTypeNotUsableWithPrefix";
  /// <summary>
  /// This name starts with a lowercase s, and the key keeps it:
  /// "Elrevia.Vcl.SysConst:sUnknownFromType". A caller that writes the key out by hand with an
  /// uppercase S produces a different string from this constant. The same holds for sUnknownToType
  /// and sErrorLoadingPackage.
  /// </summary>
  [TResourceKeyString]
  public const string sUnknownFromType = "Elrevia.Vcl.SysConst:sUnknownFromType";
  [TResourceKeyString]
  public const string sUnknownToType = "Elrevia.Vcl.SysConst:sUnknownToType";
  [TResourceKeyString]
  public const string SExternalException = "Elrevia.Vcl.SysConst:SExternalException";
  [TResourceKeyString]
  public const string SAssertionFailed = "Elrevia.Vcl.SysConst:SAssertionFailed";
  [TResourceKeyString]
  public const string SIntfCastError = "Elrevia.Vcl.SysConst:SIntfCastError";
  [TResourceKeyString]
  public const string SSafecallException = "Elrevia.Vcl.SysConst:SSafecallException";
  [TResourceKeyString]
  public const string SAssertError = "Elrevia.Vcl.SysConst:SAssertError";
  [TResourceKeyString]
  public const string SAbstractError = "Elrevia.Vcl.SysConst:SAbstractError";
  [TResourceKeyString]
  public const string SModuleAccessViolation = "Elrevia.Vcl.SysConst:SModuleAccessViolation";
  [TResourceKeyString]
  public const string SCannotReadPackageInfo = "Elrevia.Vcl.SysConst:SCannotReadPackageInfo";
  [TResourceKeyString]
  public const string sErrorLoadingPackage = "Elrevia.Vcl.SysConst:sErrorLoadingPackage";
  [TResourceKeyString]
  public const string SInvalidPackageFile = "Elrevia.Vcl.SysConst:SInvalidPackageFile";
  [TResourceKeyString]
  public const string SInvalidPackageHandle = "Elrevia.Vcl.SysConst:SInvalidPackageHandle";
  [TResourceKeyString]
  public const string SDuplicatePackageUnit = "Elrevia.Vcl.SysConst:SDuplicatePackageUnit";
  /// <summary>
  /// Four neighbouring keys for operating-system errors, with and without the Unk part. Each is a
  /// separate string, so the one a caller references decides which key it looks up.
  /// </summary>
  [TResourceKeyString]
  public const string SOSError = "Elrevia.Vcl.SysConst:SOSError";
  [TResourceKeyString]
  public const string SUnkOSError = "Elrevia.Vcl.SysConst:SUnkOSError";
  [TResourceKeyString]
  public const string SWin32Error = "Elrevia.Vcl.SysConst:SWin32Error";
  [TResourceKeyString]
  public const string SUnkWin32Error = "Elrevia.Vcl.SysConst:SUnkWin32Error";
  [TResourceKeyString]
  public const string SNL = "Elrevia.Vcl.SysConst:SNL";
  /// <summary>
  /// Twelve short month-name keys follow, one per month from Jan to Dec in calendar order. The
  /// suffix in each name is a three-letter English abbreviation, which becomes the end of the key.
  /// </summary>
  [TResourceKeyString]
  public const string SShortMonthNameJan = "Elrevia.Vcl.SysConst:SShortMonthNameJan";
  [TResourceKeyString]
  public const string SShortMonthNameFeb = "Elrevia.Vcl.SysConst:SShortMonthNameFeb";
  [TResourceKeyString]
  public const string SShortMonthNameMar = "Elrevia.Vcl.SysConst:SShortMonthNameMar";
  [TResourceKeyString]
  public const string SShortMonthNameApr = "Elrevia.Vcl.SysConst:SShortMonthNameApr";
  [TResourceKeyString]
  public const string SShortMonthNameMay = "Elrevia.Vcl.SysConst:SShortMonthNameMay";
  [TResourceKeyString]
  public const string SShortMonthNameJun = "Elrevia.Vcl.SysConst:SShortMonthNameJun";
  [TResourceKeyString]
  public const string SShortMonthNameJul = "Elrevia.Vcl.SysConst:SShortMonthNameJul";
  [TResourceKeyString]
  public const string SShortMonthNameAug = "Elrevia.Vcl.SysConst:SShortMonthNameAug";
  [TResourceKeyString]
  public const string SShortMonthNameSep = "Elrevia.Vcl.SysConst:SShortMonthNameSep";
  [TResourceKeyString]
  public const string SShortMonthNameOct = "Elrevia.Vcl.SysConst:SShortMonthNameOct";
  [TResourceKeyString]
  public const string SShortMonthNameNov = "Elrevia.Vcl.SysConst:SShortMonthNameNov";
  [TResourceKeyString]
  public const string SShortMonthNameDec = "Elrevia.Vcl.SysConst:SShortMonthNameDec";
  /// <summary>
  /// The long month-name keys use the same twelve suffixes in the same order as the short set, with
  /// Long in place of Short. For example, SLongMonthNameMar becomes
  /// "Elrevia.Vcl.SysConst:SLongMonthNameMar".
  /// </summary>
  [TResourceKeyString]
  public const string SLongMonthNameJan = "Elrevia.Vcl.SysConst:SLongMonthNameJan";
  [TResourceKeyString]
  public const string SLongMonthNameFeb = "Elrevia.Vcl.SysConst:SLongMonthNameFeb";
  [TResourceKeyString]
  public const string SLongMonthNameMar = "Elrevia.Vcl.SysConst:SLongMonthNameMar";
  [TResourceKeyString]
  public const string SLongMonthNameApr = "Elrevia.Vcl.SysConst:SLongMonthNameApr";
  [TResourceKeyString]
  public const string SLongMonthNameMay = "Elrevia.Vcl.SysConst:SLongMonthNameMay";
  [TResourceKeyString]
  public const string SLongMonthNameJun = "Elrevia.Vcl.SysConst:SLongMonthNameJun";
  [TResourceKeyString]
  public const string SLongMonthNameJul = "Elrevia.Vcl.SysConst:SLongMonthNameJul";
  [TResourceKeyString]
  public const string SLongMonthNameAug = "Elrevia.Vcl.SysConst:SLongMonthNameAug";
  [TResourceKeyString]
  public const string SLongMonthNameSep = "Elrevia.Vcl.SysConst:SLongMonthNameSep";
  [TResourceKeyString]
  public const string SLongMonthNameOct = "Elrevia.Vcl.SysConst:SLongMonthNameOct";
  [TResourceKeyString]
  public const string SLongMonthNameNov = "Elrevia.Vcl.SysConst:SLongMonthNameNov";
  [TResourceKeyString]
  public const string SLongMonthNameDec = "Elrevia.Vcl.SysConst:SLongMonthNameDec";
  /// <summary>
  /// Seven short day-name keys, declared from Sun through Sat, so Sunday comes first here, not
  /// Monday.
  /// </summary>
  [TResourceKeyString]
  public const string SShortDayNameSun = "Elrevia.Vcl.SysConst:SShortDayNameSun";
  [TResourceKeyString]
  public const string SShortDayNameMon = "Elrevia.Vcl.SysConst:SShortDayNameMon";
  [TResourceKeyString]
  public const string SShortDayNameTue = "Elrevia.Vcl.SysConst:SShortDayNameTue";
  [TResourceKeyString]
  public const string SShortDayNameWed = "Elrevia.Vcl.SysConst:SShortDayNameWed";
  [TResourceKeyString]
  public const string SShortDayNameThu = "Elrevia.Vcl.SysConst:SShortDayNameThu";
  [TResourceKeyString]
  public const string SShortDayNameFri = "Elrevia.Vcl.SysConst:SShortDayNameFri";
  [TResourceKeyString]
  public const string SShortDayNameSat = "Elrevia.Vcl.SysConst:SShortDayNameSat";
  /// <summary>
  /// The long day-name keys repeat the seven suffixes of the short set in the same Sun-to-Sat
  /// order.
  /// </summary>
  [TResourceKeyString]
  public const string SLongDayNameSun = "Elrevia.Vcl.SysConst:SLongDayNameSun";
  [TResourceKeyString]
  public const string SLongDayNameMon = "Elrevia.Vcl.SysConst:SLongDayNameMon";
  [TResourceKeyString]
  public const string SLongDayNameTue = "Elrevia.Vcl.SysConst:SLongDayNameTue";
  [TResourceKeyString]
  public const string SLongDayNameWed = "Elrevia.Vcl.SysConst:SLongDayNameWed";
  [TResourceKeyString]
  public const string SLongDayNameThu = "Elrevia.Vcl.SysConst:SLongDayNameThu";
  [TResourceKeyString]
  public const string SLongDayNameFri = "Elrevia.Vcl.SysConst:SLongDayNameFri";
  [TResourceKeyString]
  public const string SLongDayNameSat = "Elrevia.Vcl.SysConst:SLongDayNameSat";
  /// <summary>
  /// The remaining keys follow the same rule. New keys can be added anywhere in the class, because
  /// callers refer to them by name rather than by position.
  /// </summary>
  [TResourceKeyString]
  public const string SCannotCreateDir = "Elrevia.Vcl.SysConst:SCannotCreateDir";
  [TResourceKeyString]
  public const string SCodesetConversionError = "Elrevia.Vcl.SysConst:SCodesetConversionError";
  [TResourceKeyString]
  public const string SThreadingModel = "Elrevia.Vcl.SysConst:SThreadingModel";
  [TResourceKeyString]
  public const string SNonstandardException = "Elrevia.Vcl.SysConst:SNonstandardException";
  [TResourceKeyString]
  public const string SInvalidTypeConversion = "Elrevia.Vcl.SysConst:SInvalidTypeConversion";

  /// <summary>
  /// Because the class declares an explicit static constructor, the runtime runs it exactly once,
  /// just before the first static method call or instance creation. Here that means the first call
  /// to agi or the first new Unit(). Reading one of the constants above does not count as such an
  /// access. If this constructor throws, the runtime marks the type as failed, and every later call
  /// to agi throws TypeInitializationException.
  /// </summary>
  static Unit() {
    // RunClassConstructor runs the System unit type's static initializer if it has not run yet,
    // and does nothing if it already has. It is placed first so that type is initialized before
    // agi is called on the next line. If that initializer throws, the exception propagates out of
    // this constructor and leaves this class unusable.
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    // This call does not recurse. The runtime is already running this type's initializer on the
    // current thread, so it does not start it again, and the empty body returns at once.
    agi();
  }

  /// <summary>
  /// The body is empty. What matters is the call itself, which forces the static constructor above
  /// to finish first. Another unit can call Elrevia.Vcl.SysConst.Unit.agi() to make sure this
  /// class, and through it Elrevia.Delphi.Units.System, is initialized. Any later call costs only
  /// an empty method call, because the static constructor does not run twice.
  /// </summary>
  public static void agi() {
  }
}

}

/*
 * Declares one public string constant per key, each tagged with TResourceKeyStringAttribute. Each
 * value is the dotted prefix, a colon and the field's own name. No code here turns a key into
 * text; the class carries only the keys and a static constructor. That constructor makes
 * Elrevia.Delphi.Units.System finish its type initializer, then calls ari, whose body is empty.
 * Reading a constant never runs the constructor, because its value is compiled into the reading
 * code; calling ari or creating an instance does. System.Runtime.CompilerServices is imported for
 * RuntimeHelpers.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

#region consts
namespace Elrevia.Vcl.Units {
/// <summary>
/// Holds the lookup keys, not the message text. Each value is the namespace prefix
/// "Elrevia.Vcl.RTLConsts", a colon, then the field's own name, so the text after the colon always
/// matches the identifier. Every value is a C# const, so the compiler copies it into each caller at
/// build time. Changing a value, or renaming a field and its key together, takes effect in other
/// assemblies only after they are rebuilt. A mismatch there makes a caller look up a key that no
/// longer exists.
/// </summary>
public sealed class RTLConsts {
    /// <summary>
    /// The attribute is stored in this field's metadata and has no effect on the value. The prefix
    /// is 21 characters long, so the colon always sits at index 21 and the name starts at index 22.
    /// Worked example: SAncestorNotFound has 17 characters, which gives a key of 39 characters.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SAncestorNotFound = "Elrevia.Vcl.RTLConsts:SAncestorNotFound";
    /// <summary>
    /// No field name here and no part of the dotted prefix contains a colon, so each value holds
    /// exactly one colon. Splitting at that colon gives the prefix and the field name, which for
    /// this entry are "Elrevia.Vcl.RTLConsts" and "SAssignError".
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SAssignError = "Elrevia.Vcl.RTLConsts:SAssignError";
    /// <summary>
    /// No two entries share a value. Each value ends with its own field name, and C# forbids two
    /// fields with one name in a class. Keys stay unique only as long as new entries keep that
    /// suffix rule.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SBitsIndexError = "Elrevia.Vcl.RTLConsts:SBitsIndexError";
    [TResourceKeyStringAttribute]
    public const string SBucketListLocked = "Elrevia.Vcl.RTLConsts:SBucketListLocked";
    /// <summary>
    /// Each value is a compile-time constant, so it can serve as a switch case label or an
    /// attribute argument. All values differ, so a switch that names several of these keys compiles
    /// without a duplicate-label error.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SCantWriteResourceStreamError = "Elrevia.Vcl.RTLConsts:SCantWriteResourceStreamError";
    [TResourceKeyStringAttribute]
    public const string SCharExpected = "Elrevia.Vcl.RTLConsts:SCharExpected";
    [TResourceKeyStringAttribute]
    public const string SCheckSynchronizeError = "Elrevia.Vcl.RTLConsts:SCheckSynchronizeError";
    [TResourceKeyStringAttribute]
    public const string SClassNotFound = "Elrevia.Vcl.RTLConsts:SClassNotFound";
    [TResourceKeyStringAttribute]
    public const string SDelimiterQuoteCharError = "Elrevia.Vcl.RTLConsts:SDelimiterQuoteCharError";
    [TResourceKeyStringAttribute]
    public const string SDuplicateClass = "Elrevia.Vcl.RTLConsts:SDuplicateClass";
    /// <summary>
    /// SDuplicateClass, SDuplicateItem, SDuplicateName and SDuplicateString share the SDuplicate
    /// stem, yet none of their names is a prefix of another. Prefix matching and full comparison
    /// both keep them apart.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SDuplicateItem = "Elrevia.Vcl.RTLConsts:SDuplicateItem";
    [TResourceKeyStringAttribute]
    public const string SDuplicateName = "Elrevia.Vcl.RTLConsts:SDuplicateName";
    [TResourceKeyStringAttribute]
    public const string SDuplicateString = "Elrevia.Vcl.RTLConsts:SDuplicateString";
    /// <summary>
    /// SFCreateErrorEx is the same value with "Ex" added, so a StartsWith test on this key would
    /// also accept that one. Only whole-string equality tells the two apart.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SFCreateError = "Elrevia.Vcl.RTLConsts:SFCreateError";
    [TResourceKeyStringAttribute]
    public const string SFCreateErrorEx = "Elrevia.Vcl.RTLConsts:SFCreateErrorEx";
    [TResourceKeyStringAttribute]
    public const string SFixedColTooBig = "Elrevia.Vcl.RTLConsts:SFixedColTooBig";
    [TResourceKeyStringAttribute]
    public const string SFixedRowTooBig = "Elrevia.Vcl.RTLConsts:SFixedRowTooBig";
    /// <summary>
    /// The pairing is the same as with SFCreateError. SFOpenErrorEx is its own entry, and changing
    /// or removing one of the two leaves the other as it is.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SFOpenError = "Elrevia.Vcl.RTLConsts:SFOpenError";
    [TResourceKeyStringAttribute]
    public const string SFOpenErrorEx = "Elrevia.Vcl.RTLConsts:SFOpenErrorEx";
    [TResourceKeyStringAttribute]
    public const string SGridTooLarge = "Elrevia.Vcl.RTLConsts:SGridTooLarge";
    [TResourceKeyStringAttribute]
    public const string SIdentifierExpected = "Elrevia.Vcl.RTLConsts:SIdentifierExpected";
    [TResourceKeyStringAttribute]
    public const string SIndexOutOfRange = "Elrevia.Vcl.RTLConsts:SIndexOutOfRange";
    [TResourceKeyStringAttribute]
    public const string SIniFileWriteError = "Elrevia.Vcl.RTLConsts:SIniFileWriteError";
    /// <summary>
    /// The four SInvalidAction entries all begin with the same 36-character head,
    /// "Elrevia.Vcl.RTLConsts:SInvalidAction". They differ only after it, and none of them is a
    /// prefix of another.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SInvalidActionCreation = "Elrevia.Vcl.RTLConsts:SInvalidActionCreation";
    [TResourceKeyStringAttribute]
    public const string SInvalidActionEnumeration = "Elrevia.Vcl.RTLConsts:SInvalidActionEnumeration";
    [TResourceKeyStringAttribute]
    public const string SInvalidActionRegistration = "Elrevia.Vcl.RTLConsts:SInvalidActionRegistration";
    [TResourceKeyStringAttribute]
    public const string SInvalidActionUnregistration = "Elrevia.Vcl.RTLConsts:SInvalidActionUnregistration";
    [TResourceKeyStringAttribute]
    public const string SInvalidBinary = "Elrevia.Vcl.RTLConsts:SInvalidBinary";
    [TResourceKeyStringAttribute]
    public const string SInvalidFileName = "Elrevia.Vcl.RTLConsts:SInvalidFileName";
    [TResourceKeyStringAttribute]
    public const string SInvalidImage = "Elrevia.Vcl.RTLConsts:SInvalidImage";
    [TResourceKeyStringAttribute]
    public const string SInvalidMask = "Elrevia.Vcl.RTLConsts:SInvalidMask";
    [TResourceKeyStringAttribute]
    public const string SInvalidName = "Elrevia.Vcl.RTLConsts:SInvalidName";
    /// <summary>
    /// This value is a prefix of the four keys that follow, for Element, Path, Type and Value. For
    /// example, "Elrevia.Vcl.RTLConsts:SInvalidProperty" has 38 characters and the Path key has 42.
    /// Match with whole-string equality, not StartsWith.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SInvalidProperty = "Elrevia.Vcl.RTLConsts:SInvalidProperty";
    [TResourceKeyStringAttribute]
    public const string SInvalidPropertyElement = "Elrevia.Vcl.RTLConsts:SInvalidPropertyElement";
    [TResourceKeyStringAttribute]
    public const string SInvalidPropertyPath = "Elrevia.Vcl.RTLConsts:SInvalidPropertyPath";
    [TResourceKeyStringAttribute]
    public const string SInvalidPropertyType = "Elrevia.Vcl.RTLConsts:SInvalidPropertyType";
    [TResourceKeyStringAttribute]
    public const string SInvalidPropertyValue = "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue";
    [TResourceKeyStringAttribute]
    public const string SInvalidMethodPropertyDelegate = "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyDelegate";
    [TResourceKeyStringAttribute]
    public const string SInvalidMethodPropertyAccessor = "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor";
    /// <summary>
    /// Entries are not in alphabetical order: SMethodNotFoundError sits between the method-property
    /// entries and SInvalidRegType. Declaration order has no effect on any value. Reflection does
    /// not promise any order for the fields it returns, so code must not depend on position.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SMethodNotFoundError = "Elrevia.Vcl.RTLConsts:SMethodNotFoundError";
    [TResourceKeyStringAttribute]
    public const string SInvalidRegType = "Elrevia.Vcl.RTLConsts:SInvalidRegType";
    [TResourceKeyStringAttribute]
    public const string SInvalidString = "Elrevia.Vcl.RTLConsts:SInvalidString";
    [TResourceKeyStringAttribute]
    public const string SInvalidStringGridOp = "Elrevia.Vcl.RTLConsts:SInvalidStringGridOp";
    [TResourceKeyStringAttribute]
    public const string SItemNotFound = "Elrevia.Vcl.RTLConsts:SItemNotFound";
    [TResourceKeyStringAttribute]
    public const string SLineTooLong = "Elrevia.Vcl.RTLConsts:SLineTooLong";
    /// <summary>
    /// SListCapacityError, SListCountError and SListIndexError share the SList head and the Error
    /// tail. Only the middle word differs, so prefix or suffix tests on those shared parts would
    /// match all three, while full comparison does not.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SListCapacityError = "Elrevia.Vcl.RTLConsts:SListCapacityError";
    [TResourceKeyStringAttribute]
    public const string SListCountError = "Elrevia.Vcl.RTLConsts:SListCountError";
    [TResourceKeyStringAttribute]
    public const string SListIndexError = "Elrevia.Vcl.RTLConsts:SListIndexError";
    /// <summary>
    /// SMaskErr is not a prefix of SMaskEditErr. After the shared "SMask" the first continues with
    /// "Err" and the second with "Edit", so even prefix matching keeps them apart.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SMaskErr = "Elrevia.Vcl.RTLConsts:SMaskErr";
    [TResourceKeyStringAttribute]
    public const string SMaskEditErr = "Elrevia.Vcl.RTLConsts:SMaskEditErr";
    [TResourceKeyStringAttribute]
    public const string SMemoryStreamError = "Elrevia.Vcl.RTLConsts:SMemoryStreamError";
    [TResourceKeyStringAttribute]
    public const string SNoComSupport = "Elrevia.Vcl.RTLConsts:SNoComSupport";
    [TResourceKeyStringAttribute]
    public const string SNotPrinting = "Elrevia.Vcl.RTLConsts:SNotPrinting";
    [TResourceKeyStringAttribute]
    public const string SNumberExpected = "Elrevia.Vcl.RTLConsts:SNumberExpected";
    /// <summary>
    /// The digit 8 belongs to the identifier and therefore to the key. The part after the colon has
    /// to repeat every character of the name, digits and letter case included.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SAnsiUTF8Expected = "Elrevia.Vcl.RTLConsts:SAnsiUTF8Expected";
    [TResourceKeyStringAttribute]
    public const string SParseError = "Elrevia.Vcl.RTLConsts:SParseError";
    [TResourceKeyStringAttribute]
    public const string SComponentNameTooLong = "Elrevia.Vcl.RTLConsts:SComponentNameTooLong";
    [TResourceKeyStringAttribute]
    public const string SPropertyException = "Elrevia.Vcl.RTLConsts:SPropertyException";
    [TResourceKeyStringAttribute]
    public const string SPrinting = "Elrevia.Vcl.RTLConsts:SPrinting";
    /// <summary>
    /// Worked example of the layout: 21 characters of prefix, 1 colon and the 10 characters of
    /// "SReadError" give a key 32 characters long.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SReadError = "Elrevia.Vcl.RTLConsts:SReadError";
    [TResourceKeyStringAttribute]
    public const string SReadOnlyProperty = "Elrevia.Vcl.RTLConsts:SReadOnlyProperty";
    /// <summary>
    /// SRegCreateFailed, SRegGetDataFailed and SRegSetDataFailed share the Reg head and the Failed
    /// tail. SRegisterError, placed among them, begins with the same "SReg" letters, so a prefix
    /// test on those letters would catch all four.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SRegCreateFailed = "Elrevia.Vcl.RTLConsts:SRegCreateFailed";
    [TResourceKeyStringAttribute]
    public const string SRegGetDataFailed = "Elrevia.Vcl.RTLConsts:SRegGetDataFailed";
    [TResourceKeyStringAttribute]
    public const string SRegisterError = "Elrevia.Vcl.RTLConsts:SRegisterError";
    [TResourceKeyStringAttribute]
    public const string SRegSetDataFailed = "Elrevia.Vcl.RTLConsts:SRegSetDataFailed";
    /// <summary>
    /// Reading one of these constants compiles to a literal. Other code can therefore use it in its
    /// own const expressions, such as a concatenation, or in static field initializers, without
    /// ever running this class's static constructor.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SResNotFound = "Elrevia.Vcl.RTLConsts:SResNotFound";
    [TResourceKeyStringAttribute]
    public const string SSeekNotImplemented = "Elrevia.Vcl.RTLConsts:SSeekNotImplemented";
    [TResourceKeyStringAttribute]
    public const string SSortedListError = "Elrevia.Vcl.RTLConsts:SSortedListError";
    [TResourceKeyStringAttribute]
    public const string SStringExpected = "Elrevia.Vcl.RTLConsts:SStringExpected";
    [TResourceKeyStringAttribute]
    public const string SSymbolExpected = "Elrevia.Vcl.RTLConsts:SSymbolExpected";
    [TResourceKeyStringAttribute]
    public const string STooManyDeleted = "Elrevia.Vcl.RTLConsts:STooManyDeleted";
    [TResourceKeyStringAttribute]
    public const string SUnknownGroup = "Elrevia.Vcl.RTLConsts:SUnknownGroup";
    [TResourceKeyStringAttribute]
    public const string SUnknownProperty = "Elrevia.Vcl.RTLConsts:SUnknownProperty";
    /// <summary>
    /// SReadError and SWriteError are separate keys. The attribute applies to one declaration only,
    /// so each field needs its own attribute line, and a field declared without one carries none of
    /// this metadata.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SWriteError = "Elrevia.Vcl.RTLConsts:SWriteError";
    [TResourceKeyStringAttribute]
    public const string SStreamSetSize = "Elrevia.Vcl.RTLConsts:SStreamSetSize";
    /// <summary>
    /// SThreadCreateError and SThreadError split right after "SThread", at "C" against "E". Neither
    /// is a prefix of the other.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SThreadCreateError = "Elrevia.Vcl.RTLConsts:SThreadCreateError";
    [TResourceKeyStringAttribute]
    public const string SThreadError = "Elrevia.Vcl.RTLConsts:SThreadError";
    [TResourceKeyStringAttribute]
    public const string SInvalidDateDay = "Elrevia.Vcl.RTLConsts:SInvalidDateDay";
    [TResourceKeyStringAttribute]
    public const string SInvalidDateWeek = "Elrevia.Vcl.RTLConsts:SInvalidDateWeek";
    /// <summary>
    /// SInvalidDateMonthWeek does not extend SInvalidDateWeek. The two part after "SInvalidDate",
    /// at "M" against "W", so a prefix test keeps them apart, unlike the SInvalidProperty family.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SInvalidDateMonthWeek = "Elrevia.Vcl.RTLConsts:SInvalidDateMonthWeek";
    [TResourceKeyStringAttribute]
    public const string SInvalidDayOfWeekInMonth = "Elrevia.Vcl.RTLConsts:SInvalidDayOfWeekInMonth";
    [TResourceKeyStringAttribute]
    public const string SInvalidJulianDate = "Elrevia.Vcl.RTLConsts:SInvalidJulianDate";
    [TResourceKeyStringAttribute]
    public const string SMissingDateTimeField = "Elrevia.Vcl.RTLConsts:SMissingDateTimeField";
    /// <summary>
    /// The trailing 2, like the 3 and 4 on the next two entries, is part of the identifier and so
    /// of the key. These three values differ only in their last character.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SConvIncompatibleTypes2 = "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2";
    [TResourceKeyStringAttribute]
    public const string SConvIncompatibleTypes3 = "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes3";
    [TResourceKeyStringAttribute]
    public const string SConvIncompatibleTypes4 = "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes4";
    [TResourceKeyStringAttribute]
    public const string SConvUnknownType = "Elrevia.Vcl.RTLConsts:SConvUnknownType";
    [TResourceKeyStringAttribute]
    public const string SConvDuplicateType = "Elrevia.Vcl.RTLConsts:SConvDuplicateType";
    [TResourceKeyStringAttribute]
    public const string SConvUnknownFamily = "Elrevia.Vcl.RTLConsts:SConvUnknownFamily";
    [TResourceKeyStringAttribute]
    public const string SConvDuplicateFamily = "Elrevia.Vcl.RTLConsts:SConvDuplicateFamily";
    /// <summary>
    /// This value is a prefix of the next key, which adds "WithPrefix". The same holds for
    /// SItemNotFound and SItemNotFoundWithPrefix further down, so those pairs need whole-string
    /// comparison.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SConvUnknownDescription = "Elrevia.Vcl.RTLConsts:SConvUnknownDescription";
    [TResourceKeyStringAttribute]
    public const string SConvUnknownDescriptionWithPrefix = "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix";
    [TResourceKeyStringAttribute]
    public const string SConvIllegalType = "Elrevia.Vcl.RTLConsts:SConvIllegalType";
    [TResourceKeyStringAttribute]
    public const string SConvIllegalFamily = "Elrevia.Vcl.RTLConsts:SConvIllegalFamily";
    [TResourceKeyStringAttribute]
    public const string SConvFactorZero = "Elrevia.Vcl.RTLConsts:SConvFactorZero";
    [TResourceKeyStringAttribute]
    public const string SConvStrParseError = "Elrevia.Vcl.RTLConsts:SConvStrParseError";
    [TResourceKeyStringAttribute]
    public const string SFailedToCallConstructor = "Elrevia.Vcl.RTLConsts:SFailedToCallConstructor";
    /// <summary>
    /// The socket entries start with a lowercase s, and the key keeps that letter unchanged. Under
    /// ordinal comparison, "Elrevia.Vcl.RTLConsts:sWindowsSocketError" and the same text with a
    /// capital S are different strings.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string sWindowsSocketError = "Elrevia.Vcl.RTLConsts:sWindowsSocketError";
    [TResourceKeyStringAttribute]
    public const string sAsyncSocketError = "Elrevia.Vcl.RTLConsts:sAsyncSocketError";
    [TResourceKeyStringAttribute]
    public const string sNoAddress = "Elrevia.Vcl.RTLConsts:sNoAddress";
    [TResourceKeyStringAttribute]
    public const string sCannotListenOnOpen = "Elrevia.Vcl.RTLConsts:sCannotListenOnOpen";
    [TResourceKeyStringAttribute]
    public const string sCannotCreateSocket = "Elrevia.Vcl.RTLConsts:sCannotCreateSocket";
    [TResourceKeyStringAttribute]
    public const string sSocketAlreadyOpen = "Elrevia.Vcl.RTLConsts:sSocketAlreadyOpen";
    [TResourceKeyStringAttribute]
    public const string sCantChangeWhileActive = "Elrevia.Vcl.RTLConsts:sCantChangeWhileActive";
    [TResourceKeyStringAttribute]
    public const string sSocketMustBeBlocking = "Elrevia.Vcl.RTLConsts:sSocketMustBeBlocking";
    [TResourceKeyStringAttribute]
    public const string sSocketIOError = "Elrevia.Vcl.RTLConsts:sSocketIOError";
    /// <summary>
    /// sSocketRead and sSocketWrite differ in their last word only. Neither is a prefix of the
    /// other, and both keep the lowercase first letter in their keys.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string sSocketRead = "Elrevia.Vcl.RTLConsts:sSocketRead";
    [TResourceKeyStringAttribute]
    public const string sSocketWrite = "Elrevia.Vcl.RTLConsts:sSocketWrite";
    /// <summary>
    /// The SCmplx entries and the later SCouldNotParse, SUnexpectedChars and SErrorSuffix entries
    /// share word endings but are separate keys. Editing one group has no effect on the other.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SCmplxCouldNotParseImaginary = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParseImaginary";
    [TResourceKeyStringAttribute]
    public const string SCmplxCouldNotParseSymbol = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParseSymbol";
    [TResourceKeyStringAttribute]
    public const string SCmplxCouldNotParsePlus = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParsePlus";
    [TResourceKeyStringAttribute]
    public const string SCmplxCouldNotParseReal = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParseReal";
    [TResourceKeyStringAttribute]
    public const string SCmplxUnexpectedEOS = "Elrevia.Vcl.RTLConsts:SCmplxUnexpectedEOS";
    [TResourceKeyStringAttribute]
    public const string SCmplxUnexpectedChars = "Elrevia.Vcl.RTLConsts:SCmplxUnexpectedChars";
    [TResourceKeyStringAttribute]
    public const string SCmplxErrorSuffix = "Elrevia.Vcl.RTLConsts:SCmplxErrorSuffix";
    /// <summary>
    /// The entries starting with a lowercase h follow the same layout. As with the socket entries,
    /// the lowercase letter is copied into the key exactly.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string hNoIndex = "Elrevia.Vcl.RTLConsts:hNoIndex";
    [TResourceKeyStringAttribute]
    public const string hNoSearch = "Elrevia.Vcl.RTLConsts:hNoSearch";
    [TResourceKeyStringAttribute]
    public const string hNoSystem = "Elrevia.Vcl.RTLConsts:hNoSystem";
    [TResourceKeyStringAttribute]
    public const string hNoTopics = "Elrevia.Vcl.RTLConsts:hNoTopics";
    [TResourceKeyStringAttribute]
    public const string hNoContext = "Elrevia.Vcl.RTLConsts:hNoContext";
    /// <summary>
    /// hNoContext, just before this entry, is a prefix of this key, so only whole-string comparison
    /// separates the two.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string hNoContextFound = "Elrevia.Vcl.RTLConsts:hNoContextFound";
    [TResourceKeyStringAttribute]
    public const string hNothingFound = "Elrevia.Vcl.RTLConsts:hNothingFound";
    [TResourceKeyStringAttribute]
    public const string hNoTableOfContents = "Elrevia.Vcl.RTLConsts:hNoTableOfContents";
    [TResourceKeyStringAttribute]
    public const string hNoFilterViewer = "Elrevia.Vcl.RTLConsts:hNoFilterViewer";
    /// <summary>
    /// From here, names end in Description, and that suffix is part of each key. For example,
    /// SMetersDescription has 18 characters, so its key is 22 + 18 = 40 characters long and does
    /// not end at "SMeters".
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SDistanceDescription = "Elrevia.Vcl.RTLConsts:SDistanceDescription";
    [TResourceKeyStringAttribute]
    public const string SMicromicronsDescription = "Elrevia.Vcl.RTLConsts:SMicromicronsDescription";
    [TResourceKeyStringAttribute]
    public const string SAngstromsDescription = "Elrevia.Vcl.RTLConsts:SAngstromsDescription";
    [TResourceKeyStringAttribute]
    public const string SMillimicronsDescription = "Elrevia.Vcl.RTLConsts:SMillimicronsDescription";
    [TResourceKeyStringAttribute]
    public const string SMicronsDescription = "Elrevia.Vcl.RTLConsts:SMicronsDescription";
    [TResourceKeyStringAttribute]
    public const string SMillimetersDescription = "Elrevia.Vcl.RTLConsts:SMillimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SCentimetersDescription = "Elrevia.Vcl.RTLConsts:SCentimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SDecimetersDescription = "Elrevia.Vcl.RTLConsts:SDecimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SMetersDescription = "Elrevia.Vcl.RTLConsts:SMetersDescription";
    [TResourceKeyStringAttribute]
    public const string SDecametersDescription = "Elrevia.Vcl.RTLConsts:SDecametersDescription";
    [TResourceKeyStringAttribute]
    public const string SHectometersDescription = "Elrevia.Vcl.RTLConsts:SHectometersDescription";
    [TResourceKeyStringAttribute]
    public const string SKilometersDescription = "Elrevia.Vcl.RTLConsts:SKilometersDescription";
    [TResourceKeyStringAttribute]
    public const string SMegametersDescription = "Elrevia.Vcl.RTLConsts:SMegametersDescription";
    [TResourceKeyStringAttribute]
    public const string SGigametersDescription = "Elrevia.Vcl.RTLConsts:SGigametersDescription";
    [TResourceKeyStringAttribute]
    public const string SInchesDescription = "Elrevia.Vcl.RTLConsts:SInchesDescription";
    [TResourceKeyStringAttribute]
    public const string SFeetDescription = "Elrevia.Vcl.RTLConsts:SFeetDescription";
    [TResourceKeyStringAttribute]
    public const string SYardsDescription = "Elrevia.Vcl.RTLConsts:SYardsDescription";
    [TResourceKeyStringAttribute]
    public const string SMilesDescription = "Elrevia.Vcl.RTLConsts:SMilesDescription";
    [TResourceKeyStringAttribute]
    public const string SNauticalMilesDescription = "Elrevia.Vcl.RTLConsts:SNauticalMilesDescription";
    [TResourceKeyStringAttribute]
    public const string SAstronomicalUnitsDescription = "Elrevia.Vcl.RTLConsts:SAstronomicalUnitsDescription";
    [TResourceKeyStringAttribute]
    public const string SLightYearsDescription = "Elrevia.Vcl.RTLConsts:SLightYearsDescription";
    [TResourceKeyStringAttribute]
    public const string SParsecsDescription = "Elrevia.Vcl.RTLConsts:SParsecsDescription";
    [TResourceKeyStringAttribute]
    public const string SCubitsDescription = "Elrevia.Vcl.RTLConsts:SCubitsDescription";
    [TResourceKeyStringAttribute]
    public const string SFathomsDescription = "Elrevia.Vcl.RTLConsts:SFathomsDescription";
    [TResourceKeyStringAttribute]
    public const string SFurlongsDescription = "Elrevia.Vcl.RTLConsts:SFurlongsDescription";
    [TResourceKeyStringAttribute]
    public const string SHandsDescription = "Elrevia.Vcl.RTLConsts:SHandsDescription";
    [TResourceKeyStringAttribute]
    public const string SPacesDescription = "Elrevia.Vcl.RTLConsts:SPacesDescription";
    [TResourceKeyStringAttribute]
    public const string SRodsDescription = "Elrevia.Vcl.RTLConsts:SRodsDescription";
    [TResourceKeyStringAttribute]
    public const string SChainsDescription = "Elrevia.Vcl.RTLConsts:SChainsDescription";
    [TResourceKeyStringAttribute]
    public const string SLinksDescription = "Elrevia.Vcl.RTLConsts:SLinksDescription";
    [TResourceKeyStringAttribute]
    public const string SPicasDescription = "Elrevia.Vcl.RTLConsts:SPicasDescription";
    [TResourceKeyStringAttribute]
    public const string SPointsDescription = "Elrevia.Vcl.RTLConsts:SPointsDescription";
    /// <summary>
    /// Nothing in the code links this entry to the entries that follow it. Any grouping exists only
    /// in declaration order, which has no effect on the values.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SAreaDescription = "Elrevia.Vcl.RTLConsts:SAreaDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareMillimetersDescription = "Elrevia.Vcl.RTLConsts:SSquareMillimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareCentimetersDescription = "Elrevia.Vcl.RTLConsts:SSquareCentimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareDecimetersDescription = "Elrevia.Vcl.RTLConsts:SSquareDecimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareMetersDescription = "Elrevia.Vcl.RTLConsts:SSquareMetersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareDecametersDescription = "Elrevia.Vcl.RTLConsts:SSquareDecametersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareHectometersDescription = "Elrevia.Vcl.RTLConsts:SSquareHectometersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareKilometersDescription = "Elrevia.Vcl.RTLConsts:SSquareKilometersDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareInchesDescription = "Elrevia.Vcl.RTLConsts:SSquareInchesDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareFeetDescription = "Elrevia.Vcl.RTLConsts:SSquareFeetDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareYardsDescription = "Elrevia.Vcl.RTLConsts:SSquareYardsDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareMilesDescription = "Elrevia.Vcl.RTLConsts:SSquareMilesDescription";
    [TResourceKeyStringAttribute]
    public const string SAcresDescription = "Elrevia.Vcl.RTLConsts:SAcresDescription";
    [TResourceKeyStringAttribute]
    public const string SCentaresDescription = "Elrevia.Vcl.RTLConsts:SCentaresDescription";
    [TResourceKeyStringAttribute]
    public const string SAresDescription = "Elrevia.Vcl.RTLConsts:SAresDescription";
    [TResourceKeyStringAttribute]
    public const string SHectaresDescription = "Elrevia.Vcl.RTLConsts:SHectaresDescription";
    [TResourceKeyStringAttribute]
    public const string SSquareRodsDescription = "Elrevia.Vcl.RTLConsts:SSquareRodsDescription";
    /// <summary>
    /// Like SDistanceDescription and SAreaDescription, this entry has the same layout as its
    /// neighbours. Only its name sets its key apart.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SVolumeDescription = "Elrevia.Vcl.RTLConsts:SVolumeDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicMillimetersDescription = "Elrevia.Vcl.RTLConsts:SCubicMillimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicCentimetersDescription = "Elrevia.Vcl.RTLConsts:SCubicCentimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicDecimetersDescription = "Elrevia.Vcl.RTLConsts:SCubicDecimetersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicMetersDescription = "Elrevia.Vcl.RTLConsts:SCubicMetersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicDecametersDescription = "Elrevia.Vcl.RTLConsts:SCubicDecametersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicHectometersDescription = "Elrevia.Vcl.RTLConsts:SCubicHectometersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicKilometersDescription = "Elrevia.Vcl.RTLConsts:SCubicKilometersDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicInchesDescription = "Elrevia.Vcl.RTLConsts:SCubicInchesDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicFeetDescription = "Elrevia.Vcl.RTLConsts:SCubicFeetDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicYardsDescription = "Elrevia.Vcl.RTLConsts:SCubicYardsDescription";
    [TResourceKeyStringAttribute]
    public const string SCubicMilesDescription = "Elrevia.Vcl.RTLConsts:SCubicMilesDescription";
    /// <summary>
    /// Capitals inside names are kept exactly. SMilliLitersDescription has a capital L while
    /// SMillimetersDescription does not, and each key repeats its own spelling.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SMilliLitersDescription = "Elrevia.Vcl.RTLConsts:SMilliLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SCentiLitersDescription = "Elrevia.Vcl.RTLConsts:SCentiLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SDeciLitersDescription = "Elrevia.Vcl.RTLConsts:SDeciLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SLitersDescription = "Elrevia.Vcl.RTLConsts:SLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SDecaLitersDescription = "Elrevia.Vcl.RTLConsts:SDecaLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SHectoLitersDescription = "Elrevia.Vcl.RTLConsts:SHectoLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SKiloLitersDescription = "Elrevia.Vcl.RTLConsts:SKiloLitersDescription";
    [TResourceKeyStringAttribute]
    public const string SAcreFeetDescription = "Elrevia.Vcl.RTLConsts:SAcreFeetDescription";
    [TResourceKeyStringAttribute]
    public const string SAcreInchesDescription = "Elrevia.Vcl.RTLConsts:SAcreInchesDescription";
    [TResourceKeyStringAttribute]
    public const string SCordsDescription = "Elrevia.Vcl.RTLConsts:SCordsDescription";
    [TResourceKeyStringAttribute]
    public const string SCordFeetDescription = "Elrevia.Vcl.RTLConsts:SCordFeetDescription";
    [TResourceKeyStringAttribute]
    public const string SDecisteresDescription = "Elrevia.Vcl.RTLConsts:SDecisteresDescription";
    [TResourceKeyStringAttribute]
    public const string SSteresDescription = "Elrevia.Vcl.RTLConsts:SSteresDescription";
    [TResourceKeyStringAttribute]
    public const string SDecasteresDescription = "Elrevia.Vcl.RTLConsts:SDecasteresDescription";
    /// <summary>
    /// SFluidGallonsDescription, SDryGallonsDescription and SUKGallonsDescription differ only in
    /// the word before "Gallons". All three share the "GallonsDescription" tail, so an EndsWith
    /// test on that tail would match each of them.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SFluidGallonsDescription = "Elrevia.Vcl.RTLConsts:SFluidGallonsDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidQuartsDescription = "Elrevia.Vcl.RTLConsts:SFluidQuartsDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidPintsDescription = "Elrevia.Vcl.RTLConsts:SFluidPintsDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidCupsDescription = "Elrevia.Vcl.RTLConsts:SFluidCupsDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidGillsDescription = "Elrevia.Vcl.RTLConsts:SFluidGillsDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidOuncesDescription = "Elrevia.Vcl.RTLConsts:SFluidOuncesDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidTablespoonsDescription = "Elrevia.Vcl.RTLConsts:SFluidTablespoonsDescription";
    [TResourceKeyStringAttribute]
    public const string SFluidTeaspoonsDescription = "Elrevia.Vcl.RTLConsts:SFluidTeaspoonsDescription";
    [TResourceKeyStringAttribute]
    public const string SDryGallonsDescription = "Elrevia.Vcl.RTLConsts:SDryGallonsDescription";
    [TResourceKeyStringAttribute]
    public const string SDryQuartsDescription = "Elrevia.Vcl.RTLConsts:SDryQuartsDescription";
    [TResourceKeyStringAttribute]
    public const string SDryPintsDescription = "Elrevia.Vcl.RTLConsts:SDryPintsDescription";
    [TResourceKeyStringAttribute]
    public const string SDryPecksDescription = "Elrevia.Vcl.RTLConsts:SDryPecksDescription";
    [TResourceKeyStringAttribute]
    public const string SDryBucketsDescription = "Elrevia.Vcl.RTLConsts:SDryBucketsDescription";
    [TResourceKeyStringAttribute]
    public const string SDryBushelsDescription = "Elrevia.Vcl.RTLConsts:SDryBushelsDescription";
    /// <summary>
    /// The two capitals of "UK" are copied into this key and into every SUK key that follows, so a
    /// lookup spelled with "Uk" is a different string.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SUKGallonsDescription = "Elrevia.Vcl.RTLConsts:SUKGallonsDescription";
    [TResourceKeyStringAttribute]
    public const string SUKPottlesDescription = "Elrevia.Vcl.RTLConsts:SUKPottlesDescription";
    [TResourceKeyStringAttribute]
    public const string SUKQuartsDescription = "Elrevia.Vcl.RTLConsts:SUKQuartsDescription";
    [TResourceKeyStringAttribute]
    public const string SUKPintsDescription = "Elrevia.Vcl.RTLConsts:SUKPintsDescription";
    [TResourceKeyStringAttribute]
    public const string SUKGillsDescription = "Elrevia.Vcl.RTLConsts:SUKGillsDescription";
    [TResourceKeyStringAttribute]
    public const string SUKOuncesDescription = "Elrevia.Vcl.RTLConsts:SUKOuncesDescription";
    [TResourceKeyStringAttribute]
    public const string SUKPecksDescription = "Elrevia.Vcl.RTLConsts:SUKPecksDescription";
    [TResourceKeyStringAttribute]
    public const string SUKBucketsDescription = "Elrevia.Vcl.RTLConsts:SUKBucketsDescription";
    [TResourceKeyStringAttribute]
    public const string SUKBushelsDescription = "Elrevia.Vcl.RTLConsts:SUKBushelsDescription";
    /// <summary>
    /// The entries with a mass-unit-like name start here. Their order, like all order in this
    /// class, only affects how the file reads.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SMassDescription = "Elrevia.Vcl.RTLConsts:SMassDescription";
    [TResourceKeyStringAttribute]
    public const string SNanogramsDescription = "Elrevia.Vcl.RTLConsts:SNanogramsDescription";
    [TResourceKeyStringAttribute]
    public const string SMicrogramsDescription = "Elrevia.Vcl.RTLConsts:SMicrogramsDescription";
    [TResourceKeyStringAttribute]
    public const string SMilligramsDescription = "Elrevia.Vcl.RTLConsts:SMilligramsDescription";
    [TResourceKeyStringAttribute]
    public const string SCentigramsDescription = "Elrevia.Vcl.RTLConsts:SCentigramsDescription";
    [TResourceKeyStringAttribute]
    public const string SDecigramsDescription = "Elrevia.Vcl.RTLConsts:SDecigramsDescription";
    [TResourceKeyStringAttribute]
    public const string SGramsDescription = "Elrevia.Vcl.RTLConsts:SGramsDescription";
    [TResourceKeyStringAttribute]
    public const string SDecagramsDescription = "Elrevia.Vcl.RTLConsts:SDecagramsDescription";
    [TResourceKeyStringAttribute]
    public const string SHectogramsDescription = "Elrevia.Vcl.RTLConsts:SHectogramsDescription";
    [TResourceKeyStringAttribute]
    public const string SKilogramsDescription = "Elrevia.Vcl.RTLConsts:SKilogramsDescription";
    /// <summary>
    /// SMetricTonsDescription, STonsDescription and SLongTonsDescription all end in
    /// "TonsDescription". Each key is still unique, because the full name always follows the colon.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SMetricTonsDescription = "Elrevia.Vcl.RTLConsts:SMetricTonsDescription";
    [TResourceKeyStringAttribute]
    public const string SDramsDescription = "Elrevia.Vcl.RTLConsts:SDramsDescription";
    [TResourceKeyStringAttribute]
    public const string SGrainsDescription = "Elrevia.Vcl.RTLConsts:SGrainsDescription";
    [TResourceKeyStringAttribute]
    public const string STonsDescription = "Elrevia.Vcl.RTLConsts:STonsDescription";
    [TResourceKeyStringAttribute]
    public const string SLongTonsDescription = "Elrevia.Vcl.RTLConsts:SLongTonsDescription";
    [TResourceKeyStringAttribute]
    public const string SOuncesDescription = "Elrevia.Vcl.RTLConsts:SOuncesDescription";
    [TResourceKeyStringAttribute]
    public const string SPoundsDescription = "Elrevia.Vcl.RTLConsts:SPoundsDescription";
    [TResourceKeyStringAttribute]
    public const string SStonesDescription = "Elrevia.Vcl.RTLConsts:SStonesDescription";
    /// <summary>
    /// Nothing in this class links this entry and the unit-like entries after it. Any code that
    /// needs them grouped has to name them itself.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string STemperatureDescription = "Elrevia.Vcl.RTLConsts:STemperatureDescription";
    [TResourceKeyStringAttribute]
    public const string SCelsiusDescription = "Elrevia.Vcl.RTLConsts:SCelsiusDescription";
    [TResourceKeyStringAttribute]
    public const string SKelvinDescription = "Elrevia.Vcl.RTLConsts:SKelvinDescription";
    [TResourceKeyStringAttribute]
    public const string SFahrenheitDescription = "Elrevia.Vcl.RTLConsts:SFahrenheitDescription";
    [TResourceKeyStringAttribute]
    public const string SRankineDescription = "Elrevia.Vcl.RTLConsts:SRankineDescription";
    [TResourceKeyStringAttribute]
    public const string SReaumurDescription = "Elrevia.Vcl.RTLConsts:SReaumurDescription";
    /// <summary>
    /// Same layout as the other Description entries. The key is the prefix, a colon and
    /// "STimeDescription", 38 characters in all.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string STimeDescription = "Elrevia.Vcl.RTLConsts:STimeDescription";
    [TResourceKeyStringAttribute]
    public const string SMilliSecondsDescription = "Elrevia.Vcl.RTLConsts:SMilliSecondsDescription";
    [TResourceKeyStringAttribute]
    public const string SSecondsDescription = "Elrevia.Vcl.RTLConsts:SSecondsDescription";
    [TResourceKeyStringAttribute]
    public const string SMinutesDescription = "Elrevia.Vcl.RTLConsts:SMinutesDescription";
    [TResourceKeyStringAttribute]
    public const string SHoursDescription = "Elrevia.Vcl.RTLConsts:SHoursDescription";
    [TResourceKeyStringAttribute]
    public const string SDaysDescription = "Elrevia.Vcl.RTLConsts:SDaysDescription";
    [TResourceKeyStringAttribute]
    public const string SWeeksDescription = "Elrevia.Vcl.RTLConsts:SWeeksDescription";
    [TResourceKeyStringAttribute]
    public const string SFortnightsDescription = "Elrevia.Vcl.RTLConsts:SFortnightsDescription";
    [TResourceKeyStringAttribute]
    public const string SMonthsDescription = "Elrevia.Vcl.RTLConsts:SMonthsDescription";
    [TResourceKeyStringAttribute]
    public const string SYearsDescription = "Elrevia.Vcl.RTLConsts:SYearsDescription";
    [TResourceKeyStringAttribute]
    public const string SDecadesDescription = "Elrevia.Vcl.RTLConsts:SDecadesDescription";
    [TResourceKeyStringAttribute]
    public const string SCenturiesDescription = "Elrevia.Vcl.RTLConsts:SCenturiesDescription";
    [TResourceKeyStringAttribute]
    public const string SMillenniaDescription = "Elrevia.Vcl.RTLConsts:SMillenniaDescription";
    [TResourceKeyStringAttribute]
    public const string SDateTimeDescription = "Elrevia.Vcl.RTLConsts:SDateTimeDescription";
    /// <summary>
    /// SJulianDateDescription and SModifiedJulianDateDescription share the "JulianDateDescription"
    /// tail, so an EndsWith test on that tail matches both. Their full values differ.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SJulianDateDescription = "Elrevia.Vcl.RTLConsts:SJulianDateDescription";
    [TResourceKeyStringAttribute]
    public const string SModifiedJulianDateDescription = "Elrevia.Vcl.RTLConsts:SModifiedJulianDateDescription";
    /// <summary>
    /// SCouldNotParseImaginary has 23 characters and SCmplxCouldNotParseImaginary has 28, which
    /// makes keys of 45 and 50 characters. The shorter name is a suffix of the longer one, so
    /// suffix matching would confuse them; equality does not.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SCouldNotParseImaginary = "Elrevia.Vcl.RTLConsts:SCouldNotParseImaginary";
    [TResourceKeyStringAttribute]
    public const string SCouldNotParseSymbol = "Elrevia.Vcl.RTLConsts:SCouldNotParseSymbol";
    [TResourceKeyStringAttribute]
    public const string SCouldNotParsePlus = "Elrevia.Vcl.RTLConsts:SCouldNotParsePlus";
    [TResourceKeyStringAttribute]
    public const string SCouldNotParseReal = "Elrevia.Vcl.RTLConsts:SCouldNotParseReal";
    [TResourceKeyStringAttribute]
    public const string SUnexpectedChars = "Elrevia.Vcl.RTLConsts:SUnexpectedChars";
    [TResourceKeyStringAttribute]
    public const string SErrorSuffix = "Elrevia.Vcl.RTLConsts:SErrorSuffix";
    [TResourceKeyStringAttribute]
    public const string SImaginaryNotZero = "Elrevia.Vcl.RTLConsts:SImaginaryNotZero";
    /// <summary>
    /// SUnknownEnumName and SUnknownEnumValue differ only in their last word, and neither is a
    /// prefix of the other.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SUnknownEnumName = "Elrevia.Vcl.RTLConsts:SUnknownEnumName";
    [TResourceKeyStringAttribute]
    public const string SUnknownEnumValue = "Elrevia.Vcl.RTLConsts:SUnknownEnumValue";
    [TResourceKeyStringAttribute]
    public const string SInvalidPropInfoType = "Elrevia.Vcl.RTLConsts:SInvalidPropInfoType";
    [TResourceKeyStringAttribute]
    public const string SInvalidTypeInfoType = "Elrevia.Vcl.RTLConsts:SInvalidTypeInfoType";
    [TResourceKeyStringAttribute]
    public const string SNoConstructorFound = "Elrevia.Vcl.RTLConsts:SNoConstructorFound";
    /// <summary>
    /// SItemNotFound, declared much earlier, is a prefix of this value. How far apart they are in
    /// the file makes no difference; only the string contents matter.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SItemNotFoundWithPrefix = "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix";
    /// <summary>
    /// A new key needs its own attribute line and a value made of the prefix, a colon and the exact
    /// field name, with the same case and digits. Where it is placed in the list has no effect.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SNotAConversionString = "Elrevia.Vcl.RTLConsts:SNotAConversionString";

    /// <summary>
    /// The class has an explicit static constructor, so the runtime runs it once, just before the
    /// first static method call or the first instance creation. The class is sealed but not static,
    /// so new RTLConsts() also triggers it. Reading the constants does not, because no field is
    /// read at run time.
    /// </summary>
    static RTLConsts() {
        // This asks the runtime to run this same type's initializer while that initializer is
        // already running. On the initializing thread the runtime sees the work in progress and
        // returns without starting it again.
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.RTLConsts).TypeHandle);
        // Makes Elrevia.Delphi.Units.System finish its type initializer before the rest of this
        // one runs, so its static state exists before ari is called. If that type is already
        // initialized, the call returns at once. If it throws, this constructor fails with a
        // TypeInitializationException, and the static methods of this class keep failing in that
        // app domain.
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        // Runs last, after both initializer calls. The body of ari is empty, so this step adds
        // nothing to what the constructor does.
        ari();
    }
    /// <summary>
    /// Calling this public static method from outside triggers the static constructor, which
    /// touching the constants never does; the method itself does nothing. When the constructor
    /// itself calls it, the constructor does not run again.
    /// </summary>
    public static void ari() {
    }
}
}                                   //Elrevia.Vcl.Units namespace 
#endregion consts

/*
 * Supplies a fixed table of string keys that other code hands to a resource lookup, along with a
 * static constructor that orders runtime start-up. No member here reads, formats or builds a
 * message: callers receive only the key text and resolve it somewhere else. The static constructor
 * forces the class constructor of Elrevia.Delphi.Units.System to run, then calls aho, which has an
 * empty body. The only state involved is the runtime's record of which class constructors have
 * already run.
 */
namespace Elrevia.Vcl.RTLConsts
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    /// <summary>
    /// Holds only lookup keys, not message texts. Each constant's value has the form
    /// "Elrevia.Vcl.RTLConsts:" plus the constant's own name, with the name's case kept as
    /// written. For example, SListIndexError maps to "Elrevia.Vcl.RTLConsts:SListIndexError" and
    /// sWindowsSocketError keeps its lower-case "s". The localized text is resolved from this key
    /// elsewhere. Because these are C# const fields, every assembly that reads one has the string
    /// compiled into it. If a value changes, all callers must be rebuilt, or they keep looking up
    /// the old key.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// A C# class cannot hold two fields with the same name, and every key is the shared prefix
        /// plus a field name. So as long as new fields follow that pattern, no two keys here can be
        /// equal. Declaration order has no effect on callers, because each caller holds the copied
        /// string and not a position. Fields can be moved or regrouped without changing any lookup.
        /// </summary>
        [TResourceKeyString] public const string SAncestorNotFound = "Elrevia.Vcl.RTLConsts:SAncestorNotFound";
        /// <summary>
        /// Because each key is const, it can go anywhere C# needs a compile-time constant, such as
        /// a case label, an attribute argument or the default value of an optional parameter.
        /// </summary>
        [TResourceKeyString] public const string SAssignError = "Elrevia.Vcl.RTLConsts:SAssignError";
        [TResourceKeyString] public const string SBitsIndexError = "Elrevia.Vcl.RTLConsts:SBitsIndexError";
        [TResourceKeyString] public const string SBucketListLocked = "Elrevia.Vcl.RTLConsts:SBucketListLocked";
        /// <summary>
        /// The name spells Cant without an apostrophe, since a C# identifier cannot contain one,
        /// and the key copies that spelling exactly:
        /// "Elrevia.Vcl.RTLConsts:SCantWriteResourceStreamError".
        /// </summary>
        [TResourceKeyString] public const string SCantWriteResourceStreamError = "Elrevia.Vcl.RTLConsts:SCantWriteResourceStreamError";
        [TResourceKeyString] public const string SCharExpected = "Elrevia.Vcl.RTLConsts:SCharExpected";
        [TResourceKeyString] public const string SCheckSynchronizeError = "Elrevia.Vcl.RTLConsts:SCheckSynchronizeError";
        [TResourceKeyString] public const string SClassNotFound = "Elrevia.Vcl.RTLConsts:SClassNotFound";
        [TResourceKeyString] public const string SDelimiterQuoteCharError = "Elrevia.Vcl.RTLConsts:SDelimiterQuoteCharError";
        [TResourceKeyString] public const string SDuplicateClass = "Elrevia.Vcl.RTLConsts:SDuplicateClass";
        /// <summary>
        /// SDuplicateClass, SDuplicateItem, SDuplicateName and SDuplicateString share a stem but
        /// are four separate strings. Nothing in this class links them, so a caller that uses one
        /// gets only that key.
        /// </summary>
        [TResourceKeyString] public const string SDuplicateItem = "Elrevia.Vcl.RTLConsts:SDuplicateItem";
        [TResourceKeyString] public const string SDuplicateName = "Elrevia.Vcl.RTLConsts:SDuplicateName";
        [TResourceKeyString] public const string SDuplicateString = "Elrevia.Vcl.RTLConsts:SDuplicateString";
        /// <summary>
        /// SFCreateError and SFCreateErrorEx differ only by the Ex suffix, as do SFOpenError and
        /// SFOpenErrorEx below. The suffix is carried into the key, so
        /// "Elrevia.Vcl.RTLConsts:SFCreateError" and "Elrevia.Vcl.RTLConsts:SFCreateErrorEx" are
        /// different strings, and choosing one constant over the other picks a different entry.
        /// </summary>
        [TResourceKeyString] public const string SFCreateError = "Elrevia.Vcl.RTLConsts:SFCreateError";
        [TResourceKeyString] public const string SFCreateErrorEx = "Elrevia.Vcl.RTLConsts:SFCreateErrorEx";
        [TResourceKeyString] public const string SFixedColTooBig = "Elrevia.Vcl.RTLConsts:SFixedColTooBig";
        [TResourceKeyString] public const string SFixedRowTooBig = "Elrevia.Vcl.RTLConsts:SFixedRowTooBig";
        [TResourceKeyString] public const string SFOpenError = "Elrevia.Vcl.RTLConsts:SFOpenError";
        [TResourceKeyString] public const string SFOpenErrorEx = "Elrevia.Vcl.RTLConsts:SFOpenErrorEx";
        [TResourceKeyString] public const string SGridTooLarge = "Elrevia.Vcl.RTLConsts:SGridTooLarge";
        [TResourceKeyString] public const string SIdentifierExpected = "Elrevia.Vcl.RTLConsts:SIdentifierExpected";
        [TResourceKeyString] public const string SIndexOutOfRange = "Elrevia.Vcl.RTLConsts:SIndexOutOfRange";
        [TResourceKeyString] public const string SIniFileWriteError = "Elrevia.Vcl.RTLConsts:SIniFileWriteError";
        [TResourceKeyString] public const string SInvalidActionCreation = "Elrevia.Vcl.RTLConsts:SInvalidActionCreation";
        [TResourceKeyString] public const string SInvalidActionEnumeration = "Elrevia.Vcl.RTLConsts:SInvalidActionEnumeration";
        [TResourceKeyString] public const string SInvalidActionRegistration = "Elrevia.Vcl.RTLConsts:SInvalidActionRegistration";
        [TResourceKeyString] public const string SInvalidActionUnregistration = "Elrevia.Vcl.RTLConsts:SInvalidActionUnregistration";
        [TResourceKeyString] public const string SInvalidBinary = "Elrevia.Vcl.RTLConsts:SInvalidBinary";
        [TResourceKeyString] public const string SInvalidFileName = "Elrevia.Vcl.RTLConsts:SInvalidFileName";
        [TResourceKeyString] public const string SInvalidImage = "Elrevia.Vcl.RTLConsts:SInvalidImage";
        [TResourceKeyString] public const string SInvalidMask = "Elrevia.Vcl.RTLConsts:SInvalidMask";
        [TResourceKeyString] public const string SInvalidName = "Elrevia.Vcl.RTLConsts:SInvalidName";
        [TResourceKeyString] public const string SInvalidProperty = "Elrevia.Vcl.RTLConsts:SInvalidProperty";
        [TResourceKeyString] public const string SInvalidPropertyElement = "Elrevia.Vcl.RTLConsts:SInvalidPropertyElement";
        [TResourceKeyString] public const string SInvalidPropertyPath = "Elrevia.Vcl.RTLConsts:SInvalidPropertyPath";
        [TResourceKeyString] public const string SInvalidPropertyType = "Elrevia.Vcl.RTLConsts:SInvalidPropertyType";
        [TResourceKeyString] public const string SInvalidPropertyValue = "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue";
        /// <summary>
        /// SInvalidMethodPropertyDelegate and SInvalidMethodPropertyAccessor share every character
        /// up to their last word, but the keys end differently and are never equal.
        /// </summary>
        [TResourceKeyString] public const string SInvalidMethodPropertyDelegate = "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyDelegate";
        [TResourceKeyString] public const string SInvalidMethodPropertyAccessor = "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor";
        /// <summary>
        /// SMethodNotFoundError interrupts the run of SInvalid names. SComponentNameTooLong further
        /// down also sits out of alphabetical order. Keys go by their text and not their position,
        /// so these placements matter only to a reader scanning the list.
        /// </summary>
        [TResourceKeyString] public const string SMethodNotFoundError = "Elrevia.Vcl.RTLConsts:SMethodNotFoundError";
        [TResourceKeyString] public const string SInvalidRegType = "Elrevia.Vcl.RTLConsts:SInvalidRegType";
        [TResourceKeyString] public const string SInvalidString = "Elrevia.Vcl.RTLConsts:SInvalidString";
        [TResourceKeyString] public const string SInvalidStringGridOp = "Elrevia.Vcl.RTLConsts:SInvalidStringGridOp";
        [TResourceKeyString] public const string SItemNotFound = "Elrevia.Vcl.RTLConsts:SItemNotFound";
        [TResourceKeyString] public const string SLineTooLong = "Elrevia.Vcl.RTLConsts:SLineTooLong";
        [TResourceKeyString] public const string SListCapacityError = "Elrevia.Vcl.RTLConsts:SListCapacityError";
        [TResourceKeyString] public const string SListCountError = "Elrevia.Vcl.RTLConsts:SListCountError";
        [TResourceKeyString] public const string SListIndexError = "Elrevia.Vcl.RTLConsts:SListIndexError";
        /// <summary>
        /// SMaskErr and SMaskEditErr end in Err, not Error, and the key copies that spelling. A
        /// string ending in SMaskError is therefore not one of the keys this class defines.
        /// </summary>
        [TResourceKeyString] public const string SMaskErr = "Elrevia.Vcl.RTLConsts:SMaskErr";
        [TResourceKeyString] public const string SMaskEditErr = "Elrevia.Vcl.RTLConsts:SMaskEditErr";
        [TResourceKeyString] public const string SMemoryStreamError = "Elrevia.Vcl.RTLConsts:SMemoryStreamError";
        [TResourceKeyString] public const string SNoComSupport = "Elrevia.Vcl.RTLConsts:SNoComSupport";
        [TResourceKeyString] public const string SNotPrinting = "Elrevia.Vcl.RTLConsts:SNotPrinting";
        [TResourceKeyString] public const string SNumberExpected = "Elrevia.Vcl.RTLConsts:SNumberExpected";
        [TResourceKeyString] public const string SParseError = "Elrevia.Vcl.RTLConsts:SParseError";
        [TResourceKeyString] public const string SComponentNameTooLong = "Elrevia.Vcl.RTLConsts:SComponentNameTooLong";
        [TResourceKeyString] public const string SPropertyException = "Elrevia.Vcl.RTLConsts:SPropertyException";
        [TResourceKeyString] public const string SPrinting = "Elrevia.Vcl.RTLConsts:SPrinting";
        [TResourceKeyString] public const string SReadError = "Elrevia.Vcl.RTLConsts:SReadError";
        [TResourceKeyString] public const string SReadOnlyProperty = "Elrevia.Vcl.RTLConsts:SReadOnlyProperty";
        /// <summary>
        /// SRegisterError sits among the three SReg keys ending in Failed only because of
        /// alphabetical order. All four remain independent strings.
        /// </summary>
        [TResourceKeyString] public const string SRegCreateFailed = "Elrevia.Vcl.RTLConsts:SRegCreateFailed";
        [TResourceKeyString] public const string SRegGetDataFailed = "Elrevia.Vcl.RTLConsts:SRegGetDataFailed";
        [TResourceKeyString] public const string SRegisterError = "Elrevia.Vcl.RTLConsts:SRegisterError";
        [TResourceKeyString] public const string SRegSetDataFailed = "Elrevia.Vcl.RTLConsts:SRegSetDataFailed";
        [TResourceKeyString] public const string SResNotFound = "Elrevia.Vcl.RTLConsts:SResNotFound";
        [TResourceKeyString] public const string SSeekNotImplemented = "Elrevia.Vcl.RTLConsts:SSeekNotImplemented";
        [TResourceKeyString] public const string SSortedListError = "Elrevia.Vcl.RTLConsts:SSortedListError";
        [TResourceKeyString] public const string SStringExpected = "Elrevia.Vcl.RTLConsts:SStringExpected";
        [TResourceKeyString] public const string SSymbolExpected = "Elrevia.Vcl.RTLConsts:SSymbolExpected";
        [TResourceKeyString] public const string STooManyDeleted = "Elrevia.Vcl.RTLConsts:STooManyDeleted";
        [TResourceKeyString] public const string SUnknownGroup = "Elrevia.Vcl.RTLConsts:SUnknownGroup";
        [TResourceKeyString] public const string SUnknownProperty = "Elrevia.Vcl.RTLConsts:SUnknownProperty";
        [TResourceKeyString] public const string SWriteError = "Elrevia.Vcl.RTLConsts:SWriteError";
        /// <summary>
        /// SStreamSetSize has no Error suffix, unlike its neighbours, and its key has none either:
        /// "Elrevia.Vcl.RTLConsts:SStreamSetSize".
        /// </summary>
        [TResourceKeyString] public const string SStreamSetSize = "Elrevia.Vcl.RTLConsts:SStreamSetSize";
        [TResourceKeyString] public const string SThreadCreateError = "Elrevia.Vcl.RTLConsts:SThreadCreateError";
        [TResourceKeyString] public const string SThreadError = "Elrevia.Vcl.RTLConsts:SThreadError";
        [TResourceKeyString] public const string SInvalidDateDay = "Elrevia.Vcl.RTLConsts:SInvalidDateDay";
        [TResourceKeyString] public const string SInvalidDateWeek = "Elrevia.Vcl.RTLConsts:SInvalidDateWeek";
        [TResourceKeyString] public const string SInvalidDateMonthWeek = "Elrevia.Vcl.RTLConsts:SInvalidDateMonthWeek";
        [TResourceKeyString] public const string SInvalidDayOfWeekInMonth = "Elrevia.Vcl.RTLConsts:SInvalidDayOfWeekInMonth";
        [TResourceKeyString] public const string SInvalidJulianDate = "Elrevia.Vcl.RTLConsts:SInvalidJulianDate";
        [TResourceKeyString] public const string SMissingDateTimeField = "Elrevia.Vcl.RTLConsts:SMissingDateTimeField";
        /// <summary>
        /// The trailing digit belongs to both the field name and the key. SConvIncompatibleTypes2,
        /// SConvIncompatibleTypes3 and SConvIncompatibleTypes4 therefore give three distinct
        /// strings; the middle one is "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes3". This class
        /// has no SConvIncompatibleTypes1 and no plain SConvIncompatibleTypes key.
        /// </summary>
        [TResourceKeyString] public const string SConvIncompatibleTypes2 = "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2";
        [TResourceKeyString] public const string SConvIncompatibleTypes3 = "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes3";
        [TResourceKeyString] public const string SConvIncompatibleTypes4 = "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes4";
        [TResourceKeyString] public const string SConvUnknownType = "Elrevia.Vcl.RTLConsts:SConvUnknownType";
        [TResourceKeyString] public const string SConvDuplicateType = "Elrevia.Vcl.RTLConsts:SConvDuplicateType";
        [TResourceKeyString] public const string SConvUnknownFamily = "Elrevia.Vcl.RTLConsts:SConvUnknownFamily";
        [TResourceKeyString] public const string SConvDuplicateFamily = "Elrevia.Vcl.RTLConsts:SConvDuplicateFamily";
        /// <summary>
        /// The WithPrefix suffix is spelled out in the key, giving
        /// "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix". Swapping between this
        /// constant and SConvUnknownDescription above changes which key a caller passes.
        /// </summary>
        [TResourceKeyString] public const string SConvUnknownDescription = "Elrevia.Vcl.RTLConsts:SConvUnknownDescription";
        [TResourceKeyString] public const string SConvUnknownDescriptionWithPrefix = "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix";
        [TResourceKeyString] public const string SConvIllegalType = "Elrevia.Vcl.RTLConsts:SConvIllegalType";
        [TResourceKeyString] public const string SConvIllegalFamily = "Elrevia.Vcl.RTLConsts:SConvIllegalFamily";
        [TResourceKeyString] public const string SConvFactorZero = "Elrevia.Vcl.RTLConsts:SConvFactorZero";
        [TResourceKeyString] public const string SConvStrParseError = "Elrevia.Vcl.RTLConsts:SConvStrParseError";
        /// <summary>
        /// SFailedToCallConstructor and SNoConstructorFound, declared near the end, both mention
        /// constructors but are separate keys with nothing shared beyond the prefix.
        /// </summary>
        [TResourceKeyString] public const string SFailedToCallConstructor = "Elrevia.Vcl.RTLConsts:SFailedToCallConstructor";
        /// <summary>
        /// The names from here through sSocketWrite start with a lower-case s, and each key keeps
        /// that letter. So "Elrevia.Vcl.RTLConsts:sSocketRead" and the same text with a capital S
        /// are different strings under ordinal comparison. Code that refers to the constant gets
        /// the right case automatically; anything that writes a key out by hand must match it.
        /// </summary>
        [TResourceKeyString] public const string sWindowsSocketError = "Elrevia.Vcl.RTLConsts:sWindowsSocketError";
        [TResourceKeyString] public const string sAsyncSocketError = "Elrevia.Vcl.RTLConsts:sAsyncSocketError";
        [TResourceKeyString] public const string sNoAddress = "Elrevia.Vcl.RTLConsts:sNoAddress";
        [TResourceKeyString] public const string sCannotListenOnOpen = "Elrevia.Vcl.RTLConsts:sCannotListenOnOpen";
        [TResourceKeyString] public const string sCannotCreateSocket = "Elrevia.Vcl.RTLConsts:sCannotCreateSocket";
        [TResourceKeyString] public const string sSocketAlreadyOpen = "Elrevia.Vcl.RTLConsts:sSocketAlreadyOpen";
        [TResourceKeyString] public const string sCantChangeWhileActive = "Elrevia.Vcl.RTLConsts:sCantChangeWhileActive";
        [TResourceKeyString] public const string sSocketMustBeBlocking = "Elrevia.Vcl.RTLConsts:sSocketMustBeBlocking";
        [TResourceKeyString] public const string sSocketIOError = "Elrevia.Vcl.RTLConsts:sSocketIOError";
        [TResourceKeyString] public const string sSocketRead = "Elrevia.Vcl.RTLConsts:sSocketRead";
        [TResourceKeyString] public const string sSocketWrite = "Elrevia.Vcl.RTLConsts:sSocketWrite";
        /// <summary>
        /// The seven SCmplx keys parallel the SCouldNotParse run further down, but the two sets
        /// cannot stand in for each other. For example, SCmplxErrorSuffix gives
        /// "Elrevia.Vcl.RTLConsts:SCmplxErrorSuffix" while SErrorSuffix gives
        /// "Elrevia.Vcl.RTLConsts:SErrorSuffix". The sets are also not one-to-one: only this run
        /// has an UnexpectedEOS key, and only the later run has SImaginaryNotZero.
        /// </summary>
        [TResourceKeyString] public const string SCmplxCouldNotParseImaginary = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParseImaginary";
        [TResourceKeyString] public const string SCmplxCouldNotParseSymbol = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParseSymbol";
        [TResourceKeyString] public const string SCmplxCouldNotParsePlus = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParsePlus";
        [TResourceKeyString] public const string SCmplxCouldNotParseReal = "Elrevia.Vcl.RTLConsts:SCmplxCouldNotParseReal";
        [TResourceKeyString] public const string SCmplxUnexpectedEOS = "Elrevia.Vcl.RTLConsts:SCmplxUnexpectedEOS";
        [TResourceKeyString] public const string SCmplxUnexpectedChars = "Elrevia.Vcl.RTLConsts:SCmplxUnexpectedChars";
        [TResourceKeyString] public const string SCmplxErrorSuffix = "Elrevia.Vcl.RTLConsts:SCmplxErrorSuffix";
        /// <summary>
        /// These six names begin with a lower-case h instead of S or s, and the key keeps it, as in
        /// "Elrevia.Vcl.RTLConsts:hNoTopics". Like the lower-case s run above, a hand-written key
        /// has to match that letter exactly.
        /// </summary>
        [TResourceKeyString] public const string hNoSystem = "Elrevia.Vcl.RTLConsts:hNoSystem";
        [TResourceKeyString] public const string hNoTopics = "Elrevia.Vcl.RTLConsts:hNoTopics";
        [TResourceKeyString] public const string hNoContext = "Elrevia.Vcl.RTLConsts:hNoContext";
        [TResourceKeyString] public const string hNoContextFound = "Elrevia.Vcl.RTLConsts:hNoContextFound";
        [TResourceKeyString] public const string hNothingFound = "Elrevia.Vcl.RTLConsts:hNothingFound";
        [TResourceKeyString] public const string hNoTableOfContents = "Elrevia.Vcl.RTLConsts:hNoTableOfContents";
        /// <summary>
        /// From here the Description keys come in runs, each opened by a name that holds only a
        /// category word. The runs open with SDistanceDescription, SAreaDescription,
        /// SVolumeDescription, SMassDescription, STemperatureDescription and STimeDescription. The
        /// grouping exists only in declaration order; nothing in this class ties a member key to
        /// the key that opens its run.
        /// </summary>
        [TResourceKeyString] public const string SDistanceDescription = "Elrevia.Vcl.RTLConsts:SDistanceDescription";
        /// <summary>
        /// Every key in these runs keeps the Description suffix. SMetersDescription, for example,
        /// gives "Elrevia.Vcl.RTLConsts:SMetersDescription", not a key ending in SMeters, so
        /// dropping the suffix when writing a key by hand names an entry this class does not
        /// define.
        /// </summary>
        [TResourceKeyString] public const string SMicromicronsDescription = "Elrevia.Vcl.RTLConsts:SMicromicronsDescription";
        [TResourceKeyString] public const string SAngstromsDescription = "Elrevia.Vcl.RTLConsts:SAngstromsDescription";
        [TResourceKeyString] public const string SMillimicronsDescription = "Elrevia.Vcl.RTLConsts:SMillimicronsDescription";
        [TResourceKeyString] public const string SMicronsDescription = "Elrevia.Vcl.RTLConsts:SMicronsDescription";
        [TResourceKeyString] public const string SMillimetersDescription = "Elrevia.Vcl.RTLConsts:SMillimetersDescription";
        [TResourceKeyString] public const string SCentimetersDescription = "Elrevia.Vcl.RTLConsts:SCentimetersDescription";
        [TResourceKeyString] public const string SDecimetersDescription = "Elrevia.Vcl.RTLConsts:SDecimetersDescription";
        [TResourceKeyString] public const string SMetersDescription = "Elrevia.Vcl.RTLConsts:SMetersDescription";
        [TResourceKeyString] public const string SDecametersDescription = "Elrevia.Vcl.RTLConsts:SDecametersDescription";
        [TResourceKeyString] public const string SHectometersDescription = "Elrevia.Vcl.RTLConsts:SHectometersDescription";
        [TResourceKeyString] public const string SKilometersDescription = "Elrevia.Vcl.RTLConsts:SKilometersDescription";
        [TResourceKeyString] public const string SMegametersDescription = "Elrevia.Vcl.RTLConsts:SMegametersDescription";
        [TResourceKeyString] public const string SGigametersDescription = "Elrevia.Vcl.RTLConsts:SGigametersDescription";
        [TResourceKeyString] public const string SInchesDescription = "Elrevia.Vcl.RTLConsts:SInchesDescription";
        [TResourceKeyString] public const string SFeetDescription = "Elrevia.Vcl.RTLConsts:SFeetDescription";
        [TResourceKeyString] public const string SYardsDescription = "Elrevia.Vcl.RTLConsts:SYardsDescription";
        [TResourceKeyString] public const string SMilesDescription = "Elrevia.Vcl.RTLConsts:SMilesDescription";
        [TResourceKeyString] public const string SNauticalMilesDescription = "Elrevia.Vcl.RTLConsts:SNauticalMilesDescription";
        [TResourceKeyString] public const string SAstronomicalUnitsDescription = "Elrevia.Vcl.RTLConsts:SAstronomicalUnitsDescription";
        [TResourceKeyString] public const string SLightYearsDescription = "Elrevia.Vcl.RTLConsts:SLightYearsDescription";
        [TResourceKeyString] public const string SParsecsDescription = "Elrevia.Vcl.RTLConsts:SParsecsDescription";
        /// <summary>
        /// SCubitsDescription through SPointsDescription come after SParsecsDescription in the same
        /// run, so the run is not sorted by name. Nothing here depends on its order.
        /// </summary>
        [TResourceKeyString] public const string SCubitsDescription = "Elrevia.Vcl.RTLConsts:SCubitsDescription";
        [TResourceKeyString] public const string SFathomsDescription = "Elrevia.Vcl.RTLConsts:SFathomsDescription";
        [TResourceKeyString] public const string SFurlongsDescription = "Elrevia.Vcl.RTLConsts:SFurlongsDescription";
        [TResourceKeyString] public const string SHandsDescription = "Elrevia.Vcl.RTLConsts:SHandsDescription";
        [TResourceKeyString] public const string SPacesDescription = "Elrevia.Vcl.RTLConsts:SPacesDescription";
        [TResourceKeyString] public const string SRodsDescription = "Elrevia.Vcl.RTLConsts:SRodsDescription";
        [TResourceKeyString] public const string SChainsDescription = "Elrevia.Vcl.RTLConsts:SChainsDescription";
        [TResourceKeyString] public const string SLinksDescription = "Elrevia.Vcl.RTLConsts:SLinksDescription";
        [TResourceKeyString] public const string SPicasDescription = "Elrevia.Vcl.RTLConsts:SPicasDescription";
        [TResourceKeyString] public const string SPointsDescription = "Elrevia.Vcl.RTLConsts:SPointsDescription";
        /// <summary>
        /// In this run most names carry a Square prefix that the key keeps, such as
        /// SSquareMetersDescription. SAcresDescription, SCentaresDescription, SAresDescription and
        /// SHectaresDescription have no prefix, and SSquareRodsDescription closes the run with it.
        /// </summary>
        [TResourceKeyString] public const string SAreaDescription = "Elrevia.Vcl.RTLConsts:SAreaDescription";
        [TResourceKeyString] public const string SSquareMillimetersDescription = "Elrevia.Vcl.RTLConsts:SSquareMillimetersDescription";
        [TResourceKeyString] public const string SSquareCentimetersDescription = "Elrevia.Vcl.RTLConsts:SSquareCentimetersDescription";
        [TResourceKeyString] public const string SSquareDecimetersDescription = "Elrevia.Vcl.RTLConsts:SSquareDecimetersDescription";
        [TResourceKeyString] public const string SSquareMetersDescription = "Elrevia.Vcl.RTLConsts:SSquareMetersDescription";
        [TResourceKeyString] public const string SSquareDecametersDescription = "Elrevia.Vcl.RTLConsts:SSquareDecametersDescription";
        [TResourceKeyString] public const string SSquareHectometersDescription = "Elrevia.Vcl.RTLConsts:SSquareHectometersDescription";
        [TResourceKeyString] public const string SSquareKilometersDescription = "Elrevia.Vcl.RTLConsts:SSquareKilometersDescription";
        [TResourceKeyString] public const string SSquareInchesDescription = "Elrevia.Vcl.RTLConsts:SSquareInchesDescription";
        [TResourceKeyString] public const string SSquareFeetDescription = "Elrevia.Vcl.RTLConsts:SSquareFeetDescription";
        [TResourceKeyString] public const string SSquareYardsDescription = "Elrevia.Vcl.RTLConsts:SSquareYardsDescription";
        [TResourceKeyString] public const string SSquareMilesDescription = "Elrevia.Vcl.RTLConsts:SSquareMilesDescription";
        [TResourceKeyString] public const string SAcresDescription = "Elrevia.Vcl.RTLConsts:SAcresDescription";
        [TResourceKeyString] public const string SCentaresDescription = "Elrevia.Vcl.RTLConsts:SCentaresDescription";
        [TResourceKeyString] public const string SAresDescription = "Elrevia.Vcl.RTLConsts:SAresDescription";
        [TResourceKeyString] public const string SHectaresDescription = "Elrevia.Vcl.RTLConsts:SHectaresDescription";
        [TResourceKeyString] public const string SSquareRodsDescription = "Elrevia.Vcl.RTLConsts:SSquareRodsDescription";
        /// <summary>
        /// This run is the longest and reaches down to SUKBushelsDescription. Its Cubic, Liters,
        /// Fluid, Dry and UK sub-runs are marked only by the words in each field name, not by any
        /// separate structure.
        /// </summary>
        [TResourceKeyString] public const string SVolumeDescription = "Elrevia.Vcl.RTLConsts:SVolumeDescription";
        [TResourceKeyString] public const string SCubicMillimetersDescription = "Elrevia.Vcl.RTLConsts:SCubicMillimetersDescription";
        [TResourceKeyString] public const string SCubicCentimetersDescription = "Elrevia.Vcl.RTLConsts:SCubicCentimetersDescription";
        [TResourceKeyString] public const string SCubicDecimetersDescription = "Elrevia.Vcl.RTLConsts:SCubicDecimetersDescription";
        [TResourceKeyString] public const string SCubicMetersDescription = "Elrevia.Vcl.RTLConsts:SCubicMetersDescription";
        [TResourceKeyString] public const string SCubicDecametersDescription = "Elrevia.Vcl.RTLConsts:SCubicDecametersDescription";
        [TResourceKeyString] public const string SCubicHectometersDescription = "Elrevia.Vcl.RTLConsts:SCubicHectometersDescription";
        [TResourceKeyString] public const string SCubicKilometersDescription = "Elrevia.Vcl.RTLConsts:SCubicKilometersDescription";
        [TResourceKeyString] public const string SCubicInchesDescription = "Elrevia.Vcl.RTLConsts:SCubicInchesDescription";
        [TResourceKeyString] public const string SCubicFeetDescription = "Elrevia.Vcl.RTLConsts:SCubicFeetDescription";
        [TResourceKeyString] public const string SCubicYardsDescription = "Elrevia.Vcl.RTLConsts:SCubicYardsDescription";
        [TResourceKeyString] public const string SCubicMilesDescription = "Elrevia.Vcl.RTLConsts:SCubicMilesDescription";
        /// <summary>
        /// The litre names capitalise Liters inside the word, as in SMilliLitersDescription, and
        /// the key copies that case. A key written with lower-case liters is a different string.
        /// </summary>
        [TResourceKeyString] public const string SMilliLitersDescription = "Elrevia.Vcl.RTLConsts:SMilliLitersDescription";
        [TResourceKeyString] public const string SCentiLitersDescription = "Elrevia.Vcl.RTLConsts:SCentiLitersDescription";
        [TResourceKeyString] public const string SDeciLitersDescription = "Elrevia.Vcl.RTLConsts:SDeciLitersDescription";
        [TResourceKeyString] public const string SLitersDescription = "Elrevia.Vcl.RTLConsts:SLitersDescription";
        [TResourceKeyString] public const string SDecaLitersDescription = "Elrevia.Vcl.RTLConsts:SDecaLitersDescription";
        [TResourceKeyString] public const string SHectoLitersDescription = "Elrevia.Vcl.RTLConsts:SHectoLitersDescription";
        [TResourceKeyString] public const string SKiloLitersDescription = "Elrevia.Vcl.RTLConsts:SKiloLitersDescription";
        [TResourceKeyString] public const string SAcreFeetDescription = "Elrevia.Vcl.RTLConsts:SAcreFeetDescription";
        [TResourceKeyString] public const string SAcreInchesDescription = "Elrevia.Vcl.RTLConsts:SAcreInchesDescription";
        [TResourceKeyString] public const string SCordsDescription = "Elrevia.Vcl.RTLConsts:SCordsDescription";
        [TResourceKeyString] public const string SCordFeetDescription = "Elrevia.Vcl.RTLConsts:SCordFeetDescription";
        [TResourceKeyString] public const string SDecisteresDescription = "Elrevia.Vcl.RTLConsts:SDecisteresDescription";
        [TResourceKeyString] public const string SSteresDescription = "Elrevia.Vcl.RTLConsts:SSteresDescription";
        [TResourceKeyString] public const string SDecasteresDescription = "Elrevia.Vcl.RTLConsts:SDecasteresDescription";
        /// <summary>
        /// The Fluid, Dry and UK sub-runs reuse the same unit words under different prefixes.
        /// SFluidQuartsDescription, SDryQuartsDescription and SUKQuartsDescription give three
        /// distinct keys, so a caller must use the prefixed name of the one it needs.
        /// </summary>
        [TResourceKeyString] public const string SFluidGallonsDescription = "Elrevia.Vcl.RTLConsts:SFluidGallonsDescription";
        [TResourceKeyString] public const string SFluidQuartsDescription = "Elrevia.Vcl.RTLConsts:SFluidQuartsDescription";
        [TResourceKeyString] public const string SFluidPintsDescription = "Elrevia.Vcl.RTLConsts:SFluidPintsDescription";
        [TResourceKeyString] public const string SFluidCupsDescription = "Elrevia.Vcl.RTLConsts:SFluidCupsDescription";
        [TResourceKeyString] public const string SFluidGillsDescription = "Elrevia.Vcl.RTLConsts:SFluidGillsDescription";
        [TResourceKeyString] public const string SFluidOuncesDescription = "Elrevia.Vcl.RTLConsts:SFluidOuncesDescription";
        [TResourceKeyString] public const string SFluidTablespoonsDescription = "Elrevia.Vcl.RTLConsts:SFluidTablespoonsDescription";
        [TResourceKeyString] public const string SFluidTeaspoonsDescription = "Elrevia.Vcl.RTLConsts:SFluidTeaspoonsDescription";
        [TResourceKeyString] public const string SDryGallonsDescription = "Elrevia.Vcl.RTLConsts:SDryGallonsDescription";
        [TResourceKeyString] public const string SDryQuartsDescription = "Elrevia.Vcl.RTLConsts:SDryQuartsDescription";
        [TResourceKeyString] public const string SDryPintsDescription = "Elrevia.Vcl.RTLConsts:SDryPintsDescription";
        [TResourceKeyString] public const string SDryPecksDescription = "Elrevia.Vcl.RTLConsts:SDryPecksDescription";
        [TResourceKeyString] public const string SDryBucketsDescription = "Elrevia.Vcl.RTLConsts:SDryBucketsDescription";
        [TResourceKeyString] public const string SDryBushelsDescription = "Elrevia.Vcl.RTLConsts:SDryBushelsDescription";
        [TResourceKeyString] public const string SUKGallonsDescription = "Elrevia.Vcl.RTLConsts:SUKGallonsDescription";
        [TResourceKeyString] public const string SUKPottlesDescription = "Elrevia.Vcl.RTLConsts:SUKPottlesDescription";
        [TResourceKeyString] public const string SUKQuartsDescription = "Elrevia.Vcl.RTLConsts:SUKQuartsDescription";
        [TResourceKeyString] public const string SUKPintsDescription = "Elrevia.Vcl.RTLConsts:SUKPintsDescription";
        [TResourceKeyString] public const string SUKGillsDescription = "Elrevia.Vcl.RTLConsts:SUKGillsDescription";
        [TResourceKeyString] public const string SUKOuncesDescription = "Elrevia.Vcl.RTLConsts:SUKOuncesDescription";
        [TResourceKeyString] public const string SUKPecksDescription = "Elrevia.Vcl.RTLConsts:SUKPecksDescription";
        [TResourceKeyString] public const string SUKBucketsDescription = "Elrevia.Vcl.RTLConsts:SUKBucketsDescription";
        [TResourceKeyString] public const string SUKBushelsDescription = "Elrevia.Vcl.RTLConsts:SUKBushelsDescription";
        /// <summary>
        /// Within this run, SMetricTonsDescription, STonsDescription and SLongTonsDescription share
        /// the Tons stem but are three unrelated strings.
        /// </summary>
        [TResourceKeyString] public const string SMassDescription = "Elrevia.Vcl.RTLConsts:SMassDescription";
        [TResourceKeyString] public const string SNanogramsDescription = "Elrevia.Vcl.RTLConsts:SNanogramsDescription";
        [TResourceKeyString] public const string SMicrogramsDescription = "Elrevia.Vcl.RTLConsts:SMicrogramsDescription";
        [TResourceKeyString] public const string SMilligramsDescription = "Elrevia.Vcl.RTLConsts:SMilligramsDescription";
        [TResourceKeyString] public const string SCentigramsDescription = "Elrevia.Vcl.RTLConsts:SCentigramsDescription";
        [TResourceKeyString] public const string SDecigramsDescription = "Elrevia.Vcl.RTLConsts:SDecigramsDescription";
        [TResourceKeyString] public const string SGramsDescription = "Elrevia.Vcl.RTLConsts:SGramsDescription";
        [TResourceKeyString] public const string SDecagramsDescription = "Elrevia.Vcl.RTLConsts:SDecagramsDescription";
        [TResourceKeyString] public const string SHectogramsDescription = "Elrevia.Vcl.RTLConsts:SHectogramsDescription";
        [TResourceKeyString] public const string SKilogramsDescription = "Elrevia.Vcl.RTLConsts:SKilogramsDescription";
        [TResourceKeyString] public const string SMetricTonsDescription = "Elrevia.Vcl.RTLConsts:SMetricTonsDescription";
        [TResourceKeyString] public const string SDramsDescription = "Elrevia.Vcl.RTLConsts:SDramsDescription";
        [TResourceKeyString] public const string SGrainsDescription = "Elrevia.Vcl.RTLConsts:SGrainsDescription";
        [TResourceKeyString] public const string STonsDescription = "Elrevia.Vcl.RTLConsts:STonsDescription";
        [TResourceKeyString] public const string SLongTonsDescription = "Elrevia.Vcl.RTLConsts:SLongTonsDescription";
        [TResourceKeyString] public const string SOuncesDescription = "Elrevia.Vcl.RTLConsts:SOuncesDescription";
        [TResourceKeyString] public const string SPoundsDescription = "Elrevia.Vcl.RTLConsts:SPoundsDescription";
        [TResourceKeyString] public const string SStonesDescription = "Elrevia.Vcl.RTLConsts:SStonesDescription";
        /// <summary>
        /// This run holds five member keys after its opening key, from SCelsiusDescription to
        /// SReaumurDescription.
        /// </summary>
        [TResourceKeyString] public const string STemperatureDescription = "Elrevia.Vcl.RTLConsts:STemperatureDescription";
        [TResourceKeyString] public const string SCelsiusDescription = "Elrevia.Vcl.RTLConsts:SCelsiusDescription";
        [TResourceKeyString] public const string SKelvinDescription = "Elrevia.Vcl.RTLConsts:SKelvinDescription";
        [TResourceKeyString] public const string SFahrenheitDescription = "Elrevia.Vcl.RTLConsts:SFahrenheitDescription";
        [TResourceKeyString] public const string SRankineDescription = "Elrevia.Vcl.RTLConsts:SRankineDescription";
        [TResourceKeyString] public const string SReaumurDescription = "Elrevia.Vcl.RTLConsts:SReaumurDescription";
        /// <summary>
        /// This run continues past SMillenniaDescription to SDateTimeDescription,
        /// SJulianDateDescription and SModifiedJulianDateDescription; only field order places them
        /// here. SMilliSecondsDescription also capitalises the S of Seconds inside the name, and
        /// its key keeps that case.
        /// </summary>
        [TResourceKeyString] public const string STimeDescription = "Elrevia.Vcl.RTLConsts:STimeDescription";
        [TResourceKeyString] public const string SMilliSecondsDescription = "Elrevia.Vcl.RTLConsts:SMilliSecondsDescription";
        [TResourceKeyString] public const string SSecondsDescription = "Elrevia.Vcl.RTLConsts:SSecondsDescription";
        [TResourceKeyString] public const string SMinutesDescription = "Elrevia.Vcl.RTLConsts:SMinutesDescription";
        [TResourceKeyString] public const string SHoursDescription = "Elrevia.Vcl.RTLConsts:SHoursDescription";
        [TResourceKeyString] public const string SDaysDescription = "Elrevia.Vcl.RTLConsts:SDaysDescription";
        [TResourceKeyString] public const string SWeeksDescription = "Elrevia.Vcl.RTLConsts:SWeeksDescription";
        [TResourceKeyString] public const string SFortnightsDescription = "Elrevia.Vcl.RTLConsts:SFortnightsDescription";
        [TResourceKeyString] public const string SMonthsDescription = "Elrevia.Vcl.RTLConsts:SMonthsDescription";
        [TResourceKeyString] public const string SYearsDescription = "Elrevia.Vcl.RTLConsts:SYearsDescription";
        [TResourceKeyString] public const string SDecadesDescription = "Elrevia.Vcl.RTLConsts:SDecadesDescription";
        [TResourceKeyString] public const string SCenturiesDescription = "Elrevia.Vcl.RTLConsts:SCenturiesDescription";
        [TResourceKeyString] public const string SMillenniaDescription = "Elrevia.Vcl.RTLConsts:SMillenniaDescription";
        [TResourceKeyString] public const string SDateTimeDescription = "Elrevia.Vcl.RTLConsts:SDateTimeDescription";
        [TResourceKeyString] public const string SJulianDateDescription = "Elrevia.Vcl.RTLConsts:SJulianDateDescription";
        [TResourceKeyString] public const string SModifiedJulianDateDescription = "Elrevia.Vcl.RTLConsts:SModifiedJulianDateDescription";
        /// <summary>
        /// SCouldNotParseReal gives "Elrevia.Vcl.RTLConsts:SCouldNotParseReal", a string different
        /// from the one SCmplxCouldNotParseReal gives. Code that switches between these two
        /// constants also switches which entry it reads.
        /// </summary>
        [TResourceKeyString] public const string SCouldNotParseImaginary = "Elrevia.Vcl.RTLConsts:SCouldNotParseImaginary";
        [TResourceKeyString] public const string SCouldNotParseSymbol = "Elrevia.Vcl.RTLConsts:SCouldNotParseSymbol";
        [TResourceKeyString] public const string SCouldNotParsePlus = "Elrevia.Vcl.RTLConsts:SCouldNotParsePlus";
        [TResourceKeyString] public const string SCouldNotParseReal = "Elrevia.Vcl.RTLConsts:SCouldNotParseReal";
        [TResourceKeyString] public const string SUnexpectedChars = "Elrevia.Vcl.RTLConsts:SUnexpectedChars";
        [TResourceKeyString] public const string SErrorSuffix = "Elrevia.Vcl.RTLConsts:SErrorSuffix";
        [TResourceKeyString] public const string SImaginaryNotZero = "Elrevia.Vcl.RTLConsts:SImaginaryNotZero";
        /// <summary>
        /// SUnknownEnumName and SUnknownEnumValue are separate keys despite the shared stem. The
        /// same holds for SInvalidPropInfoType and SInvalidTypeInfoType just below.
        /// </summary>
        [TResourceKeyString] public const string SUnknownEnumName = "Elrevia.Vcl.RTLConsts:SUnknownEnumName";
        [TResourceKeyString] public const string SUnknownEnumValue = "Elrevia.Vcl.RTLConsts:SUnknownEnumValue";
        [TResourceKeyString] public const string SInvalidPropInfoType = "Elrevia.Vcl.RTLConsts:SInvalidPropInfoType";
        [TResourceKeyString] public const string SInvalidTypeInfoType = "Elrevia.Vcl.RTLConsts:SInvalidTypeInfoType";
        [TResourceKeyString] public const string SNoConstructorFound = "Elrevia.Vcl.RTLConsts:SNoConstructorFound";
        /// <summary>
        /// SItemNotFoundWithPrefix is separate from SItemNotFound declared much earlier. Each key
        /// carries its full name, so "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix" never equals
        /// the shorter key.
        /// </summary>
        [TResourceKeyString] public const string SItemNotFoundWithPrefix = "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix";
        /// <summary>
        /// This is the last key. The members that follow hold no keys and are not marked with
        /// TResourceKeyString.
        /// </summary>
        [TResourceKeyString] public const string SNotAConversionString = "Elrevia.Vcl.RTLConsts:SNotAConversionString";

        /// <summary>
        /// Because the class declares an explicit static constructor, the runtime runs it once,
        /// just before the first instance is created or a static member other than a const is used.
        /// Here that means a call to aho or a new Unit(), since the class is not static and keeps
        /// the default public constructor. Reading any constant above never triggers it, because
        /// the const value is already compiled into the reading code.
        /// </summary>
        static Unit()
        {
            // Forces the class constructor of Elrevia.Delphi.Units.System to run before this type
            // finishes initializing, so whatever that runtime unit sets up is in place first. The
            // order matters: it comes before the call below, and removing it would leave that
            // setup to whenever Elrevia.Delphi.Units.System is first touched elsewhere.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // aho has an empty body, so this call changes no state and the constructor's effect
            // comes entirely from the line above. If the class constructor of
            // Elrevia.Delphi.Units.System has already run, RunClassConstructor does not run it a
            // second time.
            aho();
        }

        /// <summary>
        /// The method does nothing by itself. Because it is a non-const static member, though,
        /// calling it from outside makes the runtime run Unit's static constructor first if it has
        /// not yet run, and with that the forced start-up of Elrevia.Delphi.Units.System, before
        /// the call returns.
        /// </summary>
        public static void aho()
        {
        }
    }
}

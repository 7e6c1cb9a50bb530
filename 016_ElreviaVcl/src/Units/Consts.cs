/*
 * Gives each localised message, caption and label a compile-time string key, held as public
 * constants on one sealed class. Callers read a constant and hand the key to resource lookup code
 * that is not in this class. Each key is the 19-character prefix "Elrevia.Vcl.Consts:" followed by
 * the field name, so dropping the first 19 characters gives the field name back. The class has no
 * fields that hold data. Its static constructor runs the class constructor of
 * Elrevia.Delphi.Units.System, and the empty static method blq is the member that lets callers
 * trigger that constructor, because reading a constant does not.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
/// <summary>
/// Holds only compile-time string constants, one per localised message, caption or label, so the
/// sealed class is never meant to carry state. Every value follows the pattern
/// "Elrevia.Vcl.Consts:" plus the exact field name, letter case included. For example, SOKButton
/// maps to "Elrevia.Vcl.Consts:SOKButton" and sAllFilter keeps its lower-case s. A new entry must
/// follow the same pattern and be unique, or two fields would resolve to the same text.
/// </summary>
public sealed class Consts {
  /// <summary>
  /// C# inlines const values, so every assembly that reads a constant here stores its key text.
  /// Editing a value means rebuilding those callers as well. Here the name SOpenFileTitle has 14
  /// characters, so its key is 19 + 14 = 33 characters long.
  /// </summary>
  [TResourceKeyString]
  public const string SOpenFileTitle = "Elrevia.Vcl.Consts:SOpenFileTitle";
  /// <summary>
  /// Each entry pairs a TResourceKeyString attribute with one const field. An entry needs both
  /// parts, and a new entry copies this pair exactly.
  /// </summary>
  [TResourceKeyString]
  public const string SCantWriteResourceStreamError = "Elrevia.Vcl.Consts:SCantWriteResourceStreamError";
  [TResourceKeyString]
  public const string SDuplicateReference = "Elrevia.Vcl.Consts:SDuplicateReference";
  [TResourceKeyString]
  public const string SClassMismatch = "Elrevia.Vcl.Consts:SClassMismatch";
  /// <summary>
  /// These three keys share the 30-character start "Elrevia.Vcl.Consts:SInvalidTab" and differ only
  /// after it, in Index, Position or Style. Any code that tells keys apart must compare the whole
  /// string.
  /// </summary>
  [TResourceKeyString]
  public const string SInvalidTabIndex = "Elrevia.Vcl.Consts:SInvalidTabIndex";
  [TResourceKeyString]
  public const string SInvalidTabPosition = "Elrevia.Vcl.Consts:SInvalidTabPosition";
  [TResourceKeyString]
  public const string SInvalidTabStyle = "Elrevia.Vcl.Consts:SInvalidTabStyle";
  /// <summary>
  /// Starting here, a run of keys is named for bitmap, icon, metafile, pixel-format and image
  /// problems. Each is still just prefix plus name. For example, SInvalidIcon has 12 characters,
  /// which makes a 31-character key.
  /// </summary>
  [TResourceKeyString]
  public const string SInvalidBitmap = "Elrevia.Vcl.Consts:SInvalidBitmap";
  [TResourceKeyString]
  public const string SInvalidIcon = "Elrevia.Vcl.Consts:SInvalidIcon";
  [TResourceKeyString]
  public const string SInvalidMetafile = "Elrevia.Vcl.Consts:SInvalidMetafile";
  [TResourceKeyString]
  public const string SInvalidPixelFormat = "Elrevia.Vcl.Consts:SInvalidPixelFormat";
  [TResourceKeyString]
  public const string SInvalidImage = "Elrevia.Vcl.Consts:SInvalidImage";
  [TResourceKeyString]
  public const string SBitmapEmpty = "Elrevia.Vcl.Consts:SBitmapEmpty";
  [TResourceKeyString]
  public const string SScanLine = "Elrevia.Vcl.Consts:SScanLine";
  [TResourceKeyString]
  public const string SChangeIconSize = "Elrevia.Vcl.Consts:SChangeIconSize";
  [TResourceKeyString]
  public const string SOleGraphic = "Elrevia.Vcl.Consts:SOleGraphic";
  [TResourceKeyString]
  public const string SUnknownExtension = "Elrevia.Vcl.Consts:SUnknownExtension";
  [TResourceKeyString]
  public const string SUnknownClipboardFormat = "Elrevia.Vcl.Consts:SUnknownClipboardFormat";
  /// <summary>
  /// SOutOfResources and the later SOutOfRange begin with the same words but are two separate keys.
  /// Their key strings first differ at the character after "SOutOfR".
  /// </summary>
  [TResourceKeyString]
  public const string SOutOfResources = "Elrevia.Vcl.Consts:SOutOfResources";
  [TResourceKeyString]
  public const string SNoCanvasHandle = "Elrevia.Vcl.Consts:SNoCanvasHandle";
  [TResourceKeyString]
  public const string SInvalidImageSize = "Elrevia.Vcl.Consts:SInvalidImageSize";
  /// <summary>
  /// STooManyImages here and STooManyDeleted further down have names that start alike. Their values
  /// stay distinct because each value copies its own full field name.
  /// </summary>
  [TResourceKeyString]
  public const string STooManyImages = "Elrevia.Vcl.Consts:STooManyImages";
  [TResourceKeyString]
  public const string SDimsDoNotMatch = "Elrevia.Vcl.Consts:SDimsDoNotMatch";
  [TResourceKeyString]
  public const string SInvalidImageList = "Elrevia.Vcl.Consts:SInvalidImageList";
  [TResourceKeyString]
  public const string SReplaceImage = "Elrevia.Vcl.Consts:SReplaceImage";
  [TResourceKeyString]
  public const string SImageIndexError = "Elrevia.Vcl.Consts:SImageIndexError";
  [TResourceKeyString]
  public const string SImageReadFail = "Elrevia.Vcl.Consts:SImageReadFail";
  [TResourceKeyString]
  public const string SImageWriteFail = "Elrevia.Vcl.Consts:SImageWriteFail";
  /// <summary>
  /// From here the keys are named for window, focus, parent and modal problems. SParentRequired and
  /// SParentGivenNotAParent begin with the same words, yet they are separate entries with separate
  /// texts.
  /// </summary>
  [TResourceKeyString]
  public const string SWindowDCError = "Elrevia.Vcl.Consts:SWindowDCError";
  [TResourceKeyString]
  public const string SClientNotSet = "Elrevia.Vcl.Consts:SClientNotSet";
  [TResourceKeyString]
  public const string SWindowClass = "Elrevia.Vcl.Consts:SWindowClass";
  [TResourceKeyString]
  public const string SWindowCreate = "Elrevia.Vcl.Consts:SWindowCreate";
  [TResourceKeyString]
  public const string SCannotFocus = "Elrevia.Vcl.Consts:SCannotFocus";
  [TResourceKeyString]
  public const string SParentRequired = "Elrevia.Vcl.Consts:SParentRequired";
  [TResourceKeyString]
  public const string SParentGivenNotAParent = "Elrevia.Vcl.Consts:SParentGivenNotAParent";
  [TResourceKeyString]
  public const string SMDIChildNotVisible = "Elrevia.Vcl.Consts:SMDIChildNotVisible";
  [TResourceKeyString]
  public const string SVisibleChanged = "Elrevia.Vcl.Consts:SVisibleChanged";
  [TResourceKeyString]
  public const string SCannotShowModal = "Elrevia.Vcl.Consts:SCannotShowModal";
  [TResourceKeyString]
  public const string SScrollBarRange = "Elrevia.Vcl.Consts:SScrollBarRange";
  [TResourceKeyString]
  public const string SPropertyOutOfRange = "Elrevia.Vcl.Consts:SPropertyOutOfRange";
  /// <summary>
  /// There are three menu keys in a row. Each one keeps the "SMenu" start of its field name inside
  /// the key, for example "Elrevia.Vcl.Consts:SMenuNotFound".
  /// </summary>
  [TResourceKeyString]
  public const string SMenuIndexError = "Elrevia.Vcl.Consts:SMenuIndexError";
  [TResourceKeyString]
  public const string SMenuReinserted = "Elrevia.Vcl.Consts:SMenuReinserted";
  [TResourceKeyString]
  public const string SMenuNotFound = "Elrevia.Vcl.Consts:SMenuNotFound";
  [TResourceKeyString]
  public const string SNoTimers = "Elrevia.Vcl.Consts:SNoTimers";
  /// <summary>
  /// SPrinting is the end part of SNotPrinting, but the two keys are different. Both have 'S' at
  /// index 19, and they first differ at index 20, where one has 'N' and the other 'P'. The keys are
  /// 31 and 28 characters long.
  /// </summary>
  [TResourceKeyString]
  public const string SNotPrinting = "Elrevia.Vcl.Consts:SNotPrinting";
  [TResourceKeyString]
  public const string SPrinting = "Elrevia.Vcl.Consts:SPrinting";
  [TResourceKeyString]
  public const string SPrinterIndexError = "Elrevia.Vcl.Consts:SPrinterIndexError";
  [TResourceKeyString]
  public const string SInvalidPrinter = "Elrevia.Vcl.Consts:SInvalidPrinter";
  [TResourceKeyString]
  public const string SDeviceOnPort = "Elrevia.Vcl.Consts:SDeviceOnPort";
  [TResourceKeyString]
  public const string SGroupIndexTooLow = "Elrevia.Vcl.Consts:SGroupIndexTooLow";
  [TResourceKeyString]
  public const string STwoMDIForms = "Elrevia.Vcl.Consts:STwoMDIForms";
  [TResourceKeyString]
  public const string SNoMDIForm = "Elrevia.Vcl.Consts:SNoMDIForm";
  [TResourceKeyString]
  public const string SImageCanvasNeedsBitmap = "Elrevia.Vcl.Consts:SImageCanvasNeedsBitmap";
  [TResourceKeyString]
  public const string SControlParentSetToSelf = "Elrevia.Vcl.Consts:SControlParentSetToSelf";
  /// <summary>
  /// The ten S...Button captions start here: OK, Cancel, Yes, No, Help, Close, Ignore, Retry, Abort
  /// and All. They do not share keys with the SMsgDlg entries that use the same words, so each
  /// group can resolve to its own text.
  /// </summary>
  [TResourceKeyString]
  public const string SOKButton = "Elrevia.Vcl.Consts:SOKButton";
  [TResourceKeyString]
  public const string SCancelButton = "Elrevia.Vcl.Consts:SCancelButton";
  [TResourceKeyString]
  public const string SYesButton = "Elrevia.Vcl.Consts:SYesButton";
  [TResourceKeyString]
  public const string SNoButton = "Elrevia.Vcl.Consts:SNoButton";
  [TResourceKeyString]
  public const string SHelpButton = "Elrevia.Vcl.Consts:SHelpButton";
  [TResourceKeyString]
  public const string SCloseButton = "Elrevia.Vcl.Consts:SCloseButton";
  [TResourceKeyString]
  public const string SIgnoreButton = "Elrevia.Vcl.Consts:SIgnoreButton";
  [TResourceKeyString]
  public const string SRetryButton = "Elrevia.Vcl.Consts:SRetryButton";
  [TResourceKeyString]
  public const string SAbortButton = "Elrevia.Vcl.Consts:SAbortButton";
  [TResourceKeyString]
  public const string SAllButton = "Elrevia.Vcl.Consts:SAllButton";
  [TResourceKeyString]
  public const string SCannotDragForm = "Elrevia.Vcl.Consts:SCannotDragForm";
  [TResourceKeyString]
  public const string SPutObjectError = "Elrevia.Vcl.Consts:SPutObjectError";
  /// <summary>
  /// SCardDLLNotLoaded and SDuplicateCardId are separate keys that both mention a card. The value
  /// keeps the letter case of the name, so "DLL" stays upper case inside the key.
  /// </summary>
  [TResourceKeyString]
  public const string SCardDLLNotLoaded = "Elrevia.Vcl.Consts:SCardDLLNotLoaded";
  [TResourceKeyString]
  public const string SDuplicateCardId = "Elrevia.Vcl.Consts:SDuplicateCardId";
  /// <summary>
  /// These are four keys that begin with SDde. They show the rule again: the value is the prefix
  /// followed by the exact name, for example "Elrevia.Vcl.Consts:SDdeMemErr".
  /// </summary>
  [TResourceKeyString]
  public const string SDdeErr = "Elrevia.Vcl.Consts:SDdeErr";
  [TResourceKeyString]
  public const string SDdeConvErr = "Elrevia.Vcl.Consts:SDdeConvErr";
  [TResourceKeyString]
  public const string SDdeMemErr = "Elrevia.Vcl.Consts:SDdeMemErr";
  [TResourceKeyString]
  public const string SDdeNoConnect = "Elrevia.Vcl.Consts:SDdeNoConnect";
  /// <summary>
  /// SFB, SFG and SBG are short field names used as they stand. Their keys still follow the
  /// unit-colon-name pattern, so "Elrevia.Vcl.Consts:SFB" matches the field SFB.
  /// </summary>
  [TResourceKeyString]
  public const string SFB = "Elrevia.Vcl.Consts:SFB";
  [TResourceKeyString]
  public const string SFG = "Elrevia.Vcl.Consts:SFG";
  [TResourceKeyString]
  public const string SBG = "Elrevia.Vcl.Consts:SBG";
  [TResourceKeyString]
  public const string SOldTShape = "Elrevia.Vcl.Consts:SOldTShape";
  /// <summary>
  /// There are eight SV... keys, from SVMetafiles to SVTIFFImages. The upper-case runs in the
  /// names, such as JPG, PNG, GIF and TIFF, appear unchanged in the values. For example,
  /// SVJPGImages gives "Elrevia.Vcl.Consts:SVJPGImages".
  /// </summary>
  [TResourceKeyString]
  public const string SVMetafiles = "Elrevia.Vcl.Consts:SVMetafiles";
  [TResourceKeyString]
  public const string SVEnhMetafiles = "Elrevia.Vcl.Consts:SVEnhMetafiles";
  [TResourceKeyString]
  public const string SVIcons = "Elrevia.Vcl.Consts:SVIcons";
  [TResourceKeyString]
  public const string SVBitmaps = "Elrevia.Vcl.Consts:SVBitmaps";
  [TResourceKeyString]
  public const string SVJPGImages = "Elrevia.Vcl.Consts:SVJPGImages";
  [TResourceKeyString]
  public const string SVPNGImages = "Elrevia.Vcl.Consts:SVPNGImages";
  [TResourceKeyString]
  public const string SVGIFImages = "Elrevia.Vcl.Consts:SVGIFImages";
  [TResourceKeyString]
  public const string SVTIFFImages = "Elrevia.Vcl.Consts:SVTIFFImages";
  /// <summary>
  /// Starting here are keys named for grid size, deletion, index and fixed-row or fixed-column
  /// limits. The generic name SIndexOutOfRange is its own key, separate from the sInvalidRowIndex
  /// and sInvalidColumnIndex keys declared later.
  /// </summary>
  [TResourceKeyString]
  public const string SGridTooLarge = "Elrevia.Vcl.Consts:SGridTooLarge";
  [TResourceKeyString]
  public const string STooManyDeleted = "Elrevia.Vcl.Consts:STooManyDeleted";
  [TResourceKeyString]
  public const string SIndexOutOfRange = "Elrevia.Vcl.Consts:SIndexOutOfRange";
  [TResourceKeyString]
  public const string SFixedColTooBig = "Elrevia.Vcl.Consts:SFixedColTooBig";
  [TResourceKeyString]
  public const string SFixedRowTooBig = "Elrevia.Vcl.Consts:SFixedRowTooBig";
  [TResourceKeyString]
  public const string SInvalidStringGridOp = "Elrevia.Vcl.Consts:SInvalidStringGridOp";
  [TResourceKeyString]
  public const string SInvalidEnumValue = "Elrevia.Vcl.Consts:SInvalidEnumValue";
  [TResourceKeyString]
  public const string SInvalidNumber = "Elrevia.Vcl.Consts:SInvalidNumber";
  /// <summary>
  /// There are two groups of outline keys, split by SInvalidCurrentItem and the two mask keys. Each
  /// one still maps to the prefix plus its own name, whatever its position in the class.
  /// </summary>
  [TResourceKeyString]
  public const string SOutlineIndexError = "Elrevia.Vcl.Consts:SOutlineIndexError";
  [TResourceKeyString]
  public const string SOutlineExpandError = "Elrevia.Vcl.Consts:SOutlineExpandError";
  [TResourceKeyString]
  public const string SInvalidCurrentItem = "Elrevia.Vcl.Consts:SInvalidCurrentItem";
  [TResourceKeyString]
  public const string SMaskErr = "Elrevia.Vcl.Consts:SMaskErr";
  [TResourceKeyString]
  public const string SMaskEditErr = "Elrevia.Vcl.Consts:SMaskEditErr";
  [TResourceKeyString]
  public const string SOutlineError = "Elrevia.Vcl.Consts:SOutlineError";
  [TResourceKeyString]
  public const string SOutlineBadLevel = "Elrevia.Vcl.Consts:SOutlineBadLevel";
  [TResourceKeyString]
  public const string SOutlineSelection = "Elrevia.Vcl.Consts:SOutlineSelection";
  [TResourceKeyString]
  public const string SOutlineFileLoad = "Elrevia.Vcl.Consts:SOutlineFileLoad";
  [TResourceKeyString]
  public const string SOutlineLongLine = "Elrevia.Vcl.Consts:SOutlineLongLine";
  [TResourceKeyString]
  public const string SOutlineMaxLevels = "Elrevia.Vcl.Consts:SOutlineMaxLevels";
  /// <summary>
  /// The eighteen SMsgDlg keys start here. SMsgDlgHelp has 11 characters and gives a 30-character
  /// key. SMsgDlgHelpNone and SMsgDlgHelpHelp begin with those same 30 characters, so a lookup that
  /// matched only the start of a key would mix them up.
  /// </summary>
  [TResourceKeyString]
  public const string SMsgDlgWarning = "Elrevia.Vcl.Consts:SMsgDlgWarning";
  [TResourceKeyString]
  public const string SMsgDlgError = "Elrevia.Vcl.Consts:SMsgDlgError";
  [TResourceKeyString]
  public const string SMsgDlgInformation = "Elrevia.Vcl.Consts:SMsgDlgInformation";
  [TResourceKeyString]
  public const string SMsgDlgConfirm = "Elrevia.Vcl.Consts:SMsgDlgConfirm";
  [TResourceKeyString]
  public const string SMsgDlgYes = "Elrevia.Vcl.Consts:SMsgDlgYes";
  [TResourceKeyString]
  public const string SMsgDlgNo = "Elrevia.Vcl.Consts:SMsgDlgNo";
  [TResourceKeyString]
  public const string SMsgDlgOK = "Elrevia.Vcl.Consts:SMsgDlgOK";
  [TResourceKeyString]
  public const string SMsgDlgCancel = "Elrevia.Vcl.Consts:SMsgDlgCancel";
  [TResourceKeyString]
  public const string SMsgDlgHelp = "Elrevia.Vcl.Consts:SMsgDlgHelp";
  [TResourceKeyString]
  public const string SMsgDlgHelpNone = "Elrevia.Vcl.Consts:SMsgDlgHelpNone";
  [TResourceKeyString]
  public const string SMsgDlgHelpHelp = "Elrevia.Vcl.Consts:SMsgDlgHelpHelp";
  [TResourceKeyString]
  public const string SMsgDlgAbort = "Elrevia.Vcl.Consts:SMsgDlgAbort";
  [TResourceKeyString]
  public const string SMsgDlgRetry = "Elrevia.Vcl.Consts:SMsgDlgRetry";
  [TResourceKeyString]
  public const string SMsgDlgIgnore = "Elrevia.Vcl.Consts:SMsgDlgIgnore";
  [TResourceKeyString]
  public const string SMsgDlgAll = "Elrevia.Vcl.Consts:SMsgDlgAll";
  [TResourceKeyString]
  public const string SMsgDlgNoToAll = "Elrevia.Vcl.Consts:SMsgDlgNoToAll";
  [TResourceKeyString]
  public const string SMsgDlgYesToAll = "Elrevia.Vcl.Consts:SMsgDlgYesToAll";
  [TResourceKeyString]
  public const string SMsgDlgClose = "Elrevia.Vcl.Consts:SMsgDlgClose";
  /// <summary>
  /// The eighteen Smkc keys start here, with field names used as they stand. The lower-case "mkc"
  /// after the capital S is copied into each value. SmkcUp has 6 characters and so gives a
  /// 25-character key.
  /// </summary>
  [TResourceKeyString]
  public const string SmkcBkSp = "Elrevia.Vcl.Consts:SmkcBkSp";
  [TResourceKeyString]
  public const string SmkcTab = "Elrevia.Vcl.Consts:SmkcTab";
  [TResourceKeyString]
  public const string SmkcEsc = "Elrevia.Vcl.Consts:SmkcEsc";
  [TResourceKeyString]
  public const string SmkcEnter = "Elrevia.Vcl.Consts:SmkcEnter";
  [TResourceKeyString]
  public const string SmkcSpace = "Elrevia.Vcl.Consts:SmkcSpace";
  [TResourceKeyString]
  public const string SmkcPgUp = "Elrevia.Vcl.Consts:SmkcPgUp";
  [TResourceKeyString]
  public const string SmkcPgDn = "Elrevia.Vcl.Consts:SmkcPgDn";
  [TResourceKeyString]
  public const string SmkcEnd = "Elrevia.Vcl.Consts:SmkcEnd";
  [TResourceKeyString]
  public const string SmkcHome = "Elrevia.Vcl.Consts:SmkcHome";
  [TResourceKeyString]
  public const string SmkcLeft = "Elrevia.Vcl.Consts:SmkcLeft";
  [TResourceKeyString]
  public const string SmkcUp = "Elrevia.Vcl.Consts:SmkcUp";
  [TResourceKeyString]
  public const string SmkcRight = "Elrevia.Vcl.Consts:SmkcRight";
  [TResourceKeyString]
  public const string SmkcDown = "Elrevia.Vcl.Consts:SmkcDown";
  [TResourceKeyString]
  public const string SmkcIns = "Elrevia.Vcl.Consts:SmkcIns";
  [TResourceKeyString]
  public const string SmkcDel = "Elrevia.Vcl.Consts:SmkcDel";
  [TResourceKeyString]
  public const string SmkcShift = "Elrevia.Vcl.Consts:SmkcShift";
  [TResourceKeyString]
  public const string SmkcCtrl = "Elrevia.Vcl.Consts:SmkcCtrl";
  [TResourceKeyString]
  public const string SmkcAlt = "Elrevia.Vcl.Consts:SmkcAlt";
  /// <summary>
  /// srUnknown and srNone start with lower-case "sr". Their values keep that case, so the key is
  /// "Elrevia.Vcl.Consts:srUnknown" and not a capitalised form.
  /// </summary>
  [TResourceKeyString]
  public const string srUnknown = "Elrevia.Vcl.Consts:srUnknown";
  [TResourceKeyString]
  public const string srNone = "Elrevia.Vcl.Consts:srNone";
  [TResourceKeyString]
  public const string SOutOfRange = "Elrevia.Vcl.Consts:SOutOfRange";
  [TResourceKeyString]
  public const string SDateEncodeError = "Elrevia.Vcl.Consts:SDateEncodeError";
  /// <summary>
  /// SDefaultFilter is followed by sAllFilter, whose name starts with a lower-case s. Both follow
  /// the same prefix rule even though their first letters differ in case.
  /// </summary>
  [TResourceKeyString]
  public const string SDefaultFilter = "Elrevia.Vcl.Consts:SDefaultFilter";
  [TResourceKeyString]
  public const string sAllFilter = "Elrevia.Vcl.Consts:sAllFilter";
  [TResourceKeyString]
  public const string SNoVolumeLabel = "Elrevia.Vcl.Consts:SNoVolumeLabel";
  [TResourceKeyString]
  public const string SInsertLineError = "Elrevia.Vcl.Consts:SInsertLineError";
  [TResourceKeyString]
  public const string SConfirmCreateDir = "Elrevia.Vcl.Consts:SConfirmCreateDir";
  /// <summary>
  /// These caption keys end in "Cap". Each is kept whole in its value, so SDirsCap and SDrivesCap
  /// are different 27- and 29-character keys.
  /// </summary>
  [TResourceKeyString]
  public const string SSelectDirCap = "Elrevia.Vcl.Consts:SSelectDirCap";
  [TResourceKeyString]
  public const string SDirNameCap = "Elrevia.Vcl.Consts:SDirNameCap";
  [TResourceKeyString]
  public const string SDrivesCap = "Elrevia.Vcl.Consts:SDrivesCap";
  [TResourceKeyString]
  public const string SDirsCap = "Elrevia.Vcl.Consts:SDirsCap";
  [TResourceKeyString]
  public const string SFilesCap = "Elrevia.Vcl.Consts:SFilesCap";
  [TResourceKeyString]
  public const string SNetworkCap = "Elrevia.Vcl.Consts:SNetworkCap";
  [TResourceKeyString]
  public const string SColorPrefix = "Elrevia.Vcl.Consts:SColorPrefix";
  [TResourceKeyString]
  public const string SColorTags = "Elrevia.Vcl.Consts:SColorTags";
  /// <summary>
  /// SInvalidClipFmt here and SUnknownClipboardFormat earlier are two separate keys whose names
  /// both refer to clipboard formats. Neither stands in for the other.
  /// </summary>
  [TResourceKeyString]
  public const string SInvalidClipFmt = "Elrevia.Vcl.Consts:SInvalidClipFmt";
  [TResourceKeyString]
  public const string SIconToClipboard = "Elrevia.Vcl.Consts:SIconToClipboard";
  [TResourceKeyString]
  public const string SCannotOpenClipboard = "Elrevia.Vcl.Consts:SCannotOpenClipboard";
  [TResourceKeyString]
  public const string SDefault = "Elrevia.Vcl.Consts:SDefault";
  [TResourceKeyString]
  public const string SInvalidMemoSize = "Elrevia.Vcl.Consts:SInvalidMemoSize";
  [TResourceKeyString]
  public const string SCustomColors = "Elrevia.Vcl.Consts:SCustomColors";
  [TResourceKeyString]
  public const string SInvalidPrinterOp = "Elrevia.Vcl.Consts:SInvalidPrinterOp";
  [TResourceKeyString]
  public const string SNoDefaultPrinter = "Elrevia.Vcl.Consts:SNoDefaultPrinter";
  [TResourceKeyString]
  public const string SIniFileWriteError = "Elrevia.Vcl.Consts:SIniFileWriteError";
  [TResourceKeyString]
  public const string SBitsIndexError = "Elrevia.Vcl.Consts:SBitsIndexError";
  [TResourceKeyString]
  public const string SUntitled = "Elrevia.Vcl.Consts:SUntitled";
  [TResourceKeyString]
  public const string SInvalidRegType = "Elrevia.Vcl.Consts:SInvalidRegType";
  [TResourceKeyString]
  public const string SUnknownConversion = "Elrevia.Vcl.Consts:SUnknownConversion";
  [TResourceKeyString]
  public const string SDuplicateMenus = "Elrevia.Vcl.Consts:SDuplicateMenus";
  [TResourceKeyString]
  public const string SPictureLabel = "Elrevia.Vcl.Consts:SPictureLabel";
  [TResourceKeyString]
  public const string SPictureDesc = "Elrevia.Vcl.Consts:SPictureDesc";
  [TResourceKeyString]
  public const string SPreviewLabel = "Elrevia.Vcl.Consts:SPreviewLabel";
  /// <summary>
  /// SCannotOpenAVI and the SMCIAVIVideo key below both contain "AVI" but are different entries.
  /// </summary>
  [TResourceKeyString]
  public const string SCannotOpenAVI = "Elrevia.Vcl.Consts:SCannotOpenAVI";
  [TResourceKeyString]
  public const string SNotOpenErr = "Elrevia.Vcl.Consts:SNotOpenErr";
  [TResourceKeyString]
  public const string SMPOpenFilter = "Elrevia.Vcl.Consts:SMPOpenFilter";
  /// <summary>
  /// There are fourteen SMCI keys, from SMCINil to SMCIUnknownError. SMCINil has 7 characters, so
  /// its key is 26 characters long.
  /// </summary>
  [TResourceKeyString]
  public const string SMCINil = "Elrevia.Vcl.Consts:SMCINil";
  [TResourceKeyString]
  public const string SMCIAVIVideo = "Elrevia.Vcl.Consts:SMCIAVIVideo";
  [TResourceKeyString]
  public const string SMCICDAudio = "Elrevia.Vcl.Consts:SMCICDAudio";
  [TResourceKeyString]
  public const string SMCIDAT = "Elrevia.Vcl.Consts:SMCIDAT";
  [TResourceKeyString]
  public const string SMCIDigitalVideo = "Elrevia.Vcl.Consts:SMCIDigitalVideo";
  [TResourceKeyString]
  public const string SMCIMMMovie = "Elrevia.Vcl.Consts:SMCIMMMovie";
  [TResourceKeyString]
  public const string SMCIOther = "Elrevia.Vcl.Consts:SMCIOther";
  [TResourceKeyString]
  public const string SMCIOverlay = "Elrevia.Vcl.Consts:SMCIOverlay";
  [TResourceKeyString]
  public const string SMCIScanner = "Elrevia.Vcl.Consts:SMCIScanner";
  [TResourceKeyString]
  public const string SMCISequencer = "Elrevia.Vcl.Consts:SMCISequencer";
  [TResourceKeyString]
  public const string SMCIVCR = "Elrevia.Vcl.Consts:SMCIVCR";
  [TResourceKeyString]
  public const string SMCIVideodisc = "Elrevia.Vcl.Consts:SMCIVideodisc";
  [TResourceKeyString]
  public const string SMCIWaveAudio = "Elrevia.Vcl.Consts:SMCIWaveAudio";
  [TResourceKeyString]
  public const string SMCIUnknownError = "Elrevia.Vcl.Consts:SMCIUnknownError";
  /// <summary>
  /// There are four font-style keys. SBoldItalicFont is its own key and is not built from SBoldFont
  /// and SItalicFont.
  /// </summary>
  [TResourceKeyString]
  public const string SBoldItalicFont = "Elrevia.Vcl.Consts:SBoldItalicFont";
  [TResourceKeyString]
  public const string SBoldFont = "Elrevia.Vcl.Consts:SBoldFont";
  [TResourceKeyString]
  public const string SItalicFont = "Elrevia.Vcl.Consts:SItalicFont";
  [TResourceKeyString]
  public const string SRegularFont = "Elrevia.Vcl.Consts:SRegularFont";
  /// <summary>
  /// The service-related keys follow. The verbs SExecute, SStart, SStop, SPause, SContinue,
  /// SInterrogate and SShutdown each have their own entry. After them come the install and
  /// uninstall keys as OK/Failed pairs.
  /// </summary>
  [TResourceKeyString]
  public const string SPropertiesVerb = "Elrevia.Vcl.Consts:SPropertiesVerb";
  [TResourceKeyString]
  public const string SServiceFailed = "Elrevia.Vcl.Consts:SServiceFailed";
  [TResourceKeyString]
  public const string SExecute = "Elrevia.Vcl.Consts:SExecute";
  [TResourceKeyString]
  public const string SStart = "Elrevia.Vcl.Consts:SStart";
  [TResourceKeyString]
  public const string SStop = "Elrevia.Vcl.Consts:SStop";
  [TResourceKeyString]
  public const string SPause = "Elrevia.Vcl.Consts:SPause";
  [TResourceKeyString]
  public const string SContinue = "Elrevia.Vcl.Consts:SContinue";
  [TResourceKeyString]
  public const string SInterrogate = "Elrevia.Vcl.Consts:SInterrogate";
  [TResourceKeyString]
  public const string SShutdown = "Elrevia.Vcl.Consts:SShutdown";
  [TResourceKeyString]
  public const string SCustomError = "Elrevia.Vcl.Consts:SCustomError";
  [TResourceKeyString]
  public const string SServiceInstallOK = "Elrevia.Vcl.Consts:SServiceInstallOK";
  [TResourceKeyString]
  public const string SServiceInstallFailed = "Elrevia.Vcl.Consts:SServiceInstallFailed";
  [TResourceKeyString]
  public const string SServiceUninstallOK = "Elrevia.Vcl.Consts:SServiceUninstallOK";
  [TResourceKeyString]
  public const string SServiceUninstallFailed = "Elrevia.Vcl.Consts:SServiceUninstallFailed";
  /// <summary>
  /// There are four SInvalidAction keys, for registration, unregistration, enumeration and
  /// creation. SInvalidActionUnregistration has 28 characters, which makes a 47-character key.
  /// </summary>
  [TResourceKeyString]
  public const string SInvalidActionRegistration = "Elrevia.Vcl.Consts:SInvalidActionRegistration";
  [TResourceKeyString]
  public const string SInvalidActionUnregistration = "Elrevia.Vcl.Consts:SInvalidActionUnregistration";
  [TResourceKeyString]
  public const string SInvalidActionEnumeration = "Elrevia.Vcl.Consts:SInvalidActionEnumeration";
  [TResourceKeyString]
  public const string SInvalidActionCreation = "Elrevia.Vcl.Consts:SInvalidActionCreation";
  /// <summary>
  /// These keys are named for docking. The four SDockZone entries share the start
  /// "Elrevia.Vcl.Consts:SDockZone", which is 28 characters, and differ only after it.
  /// </summary>
  [TResourceKeyString]
  public const string SDockedCtlNeedsName = "Elrevia.Vcl.Consts:SDockedCtlNeedsName";
  [TResourceKeyString]
  public const string SDockTreeRemoveError = "Elrevia.Vcl.Consts:SDockTreeRemoveError";
  [TResourceKeyString]
  public const string SDockZoneNotFound = "Elrevia.Vcl.Consts:SDockZoneNotFound";
  [TResourceKeyString]
  public const string SDockZoneHasNoCtl = "Elrevia.Vcl.Consts:SDockZoneHasNoCtl";
  [TResourceKeyString]
  public const string SDockZoneVersionConflict = "Elrevia.Vcl.Consts:SDockZoneVersionConflict";
  [TResourceKeyString]
  public const string SAllCommands = "Elrevia.Vcl.Consts:SAllCommands";
  [TResourceKeyString]
  public const string SDuplicateItem = "Elrevia.Vcl.Consts:SDuplicateItem";
  [TResourceKeyString]
  public const string STextNotFound = "Elrevia.Vcl.Consts:STextNotFound";
  [TResourceKeyString]
  public const string SBrowserExecError = "Elrevia.Vcl.Consts:SBrowserExecError";
  [TResourceKeyString]
  public const string SColorBoxCustomCaption = "Elrevia.Vcl.Consts:SColorBoxCustomCaption";
  [TResourceKeyString]
  public const string SMultiSelectRequired = "Elrevia.Vcl.Consts:SMultiSelectRequired";
  [TResourceKeyString]
  public const string SKeyCaption = "Elrevia.Vcl.Consts:SKeyCaption";
  [TResourceKeyString]
  public const string SValueCaption = "Elrevia.Vcl.Consts:SValueCaption";
  [TResourceKeyString]
  public const string SKeyConflict = "Elrevia.Vcl.Consts:SKeyConflict";
  [TResourceKeyString]
  public const string SKeyNotFound = "Elrevia.Vcl.Consts:SKeyNotFound";
  [TResourceKeyString]
  public const string SNoColumnMoving = "Elrevia.Vcl.Consts:SNoColumnMoving";
  [TResourceKeyString]
  public const string SNoEqualsInKey = "Elrevia.Vcl.Consts:SNoEqualsInKey";
  [TResourceKeyString]
  public const string SSendError = "Elrevia.Vcl.Consts:SSendError";
  [TResourceKeyString]
  public const string SAssignSubItemError = "Elrevia.Vcl.Consts:SAssignSubItemError";
  [TResourceKeyString]
  public const string SDeleteItemWithSubItems = "Elrevia.Vcl.Consts:SDeleteItemWithSubItems";
  [TResourceKeyString]
  public const string SDeleteNotAllowed = "Elrevia.Vcl.Consts:SDeleteNotAllowed";
  [TResourceKeyString]
  public const string SMoveNotAllowed = "Elrevia.Vcl.Consts:SMoveNotAllowed";
  [TResourceKeyString]
  public const string SMoreButtons = "Elrevia.Vcl.Consts:SMoreButtons";
  [TResourceKeyString]
  public const string SErrorDownloadingURL = "Elrevia.Vcl.Consts:SErrorDownloadingURL";
  [TResourceKeyString]
  public const string SUrlMonDllMissing = "Elrevia.Vcl.Consts:SUrlMonDllMissing";
  [TResourceKeyString]
  public const string SAllActions = "Elrevia.Vcl.Consts:SAllActions";
  [TResourceKeyString]
  public const string SNoCategory = "Elrevia.Vcl.Consts:SNoCategory";
  [TResourceKeyString]
  public const string SExpand = "Elrevia.Vcl.Consts:SExpand";
  [TResourceKeyString]
  public const string SErrorSettingPath = "Elrevia.Vcl.Consts:SErrorSettingPath";
  [TResourceKeyString]
  public const string SLBPutError = "Elrevia.Vcl.Consts:SLBPutError";
  [TResourceKeyString]
  public const string SErrorLoadingFile = "Elrevia.Vcl.Consts:SErrorLoadingFile";
  [TResourceKeyString]
  public const string SResetUsageData = "Elrevia.Vcl.Consts:SResetUsageData";
  [TResourceKeyString]
  public const string SFileRunDialogTitle = "Elrevia.Vcl.Consts:SFileRunDialogTitle";
  [TResourceKeyString]
  public const string SNoName = "Elrevia.Vcl.Consts:SNoName";
  /// <summary>
  /// From here to SActionBarStyleMissing, the keys are named for action managers, toolbars, bands
  /// and action-bar styles. SErrorActionManagerNotAssigned has 30 characters, so its key is 49
  /// characters.
  /// </summary>
  [TResourceKeyString]
  public const string SErrorActionManagerNotAssigned = "Elrevia.Vcl.Consts:SErrorActionManagerNotAssigned";
  [TResourceKeyString]
  public const string SAddRemoveButtons = "Elrevia.Vcl.Consts:SAddRemoveButtons";
  [TResourceKeyString]
  public const string SResetActionToolBar = "Elrevia.Vcl.Consts:SResetActionToolBar";
  [TResourceKeyString]
  public const string SCustomize = "Elrevia.Vcl.Consts:SCustomize";
  [TResourceKeyString]
  public const string SSeparator = "Elrevia.Vcl.Consts:SSeparator";
  [TResourceKeyString]
  public const string SCircularReferencesNotAllowed = "Elrevia.Vcl.Consts:SCircularReferencesNotAllowed";
  [TResourceKeyString]
  public const string SCannotHideActionBand = "Elrevia.Vcl.Consts:SCannotHideActionBand";
  [TResourceKeyString]
  public const string SErrorSettingCount = "Elrevia.Vcl.Consts:SErrorSettingCount";
  [TResourceKeyString]
  public const string SListBoxMustBeVirtual = "Elrevia.Vcl.Consts:SListBoxMustBeVirtual";
  [TResourceKeyString]
  public const string SUnableToSaveSettings = "Elrevia.Vcl.Consts:SUnableToSaveSettings";
  [TResourceKeyString]
  public const string SRestoreDefaultSchedule = "Elrevia.Vcl.Consts:SRestoreDefaultSchedule";
  [TResourceKeyString]
  public const string SNoGetItemEventHandler = "Elrevia.Vcl.Consts:SNoGetItemEventHandler";
  [TResourceKeyString]
  public const string SInvalidColorMap = "Elrevia.Vcl.Consts:SInvalidColorMap";
  [TResourceKeyString]
  public const string SDuplicateActionBarStyleName = "Elrevia.Vcl.Consts:SDuplicateActionBarStyleName";
  [TResourceKeyString]
  public const string SStandardStyleActionBars = "Elrevia.Vcl.Consts:SStandardStyleActionBars";
  [TResourceKeyString]
  public const string SXPStyleActionBars = "Elrevia.Vcl.Consts:SXPStyleActionBars";
  [TResourceKeyString]
  public const string SActionBarStyleMissing = "Elrevia.Vcl.Consts:SActionBarStyleMissing";
  /// <summary>
  /// The lower-case "s" in sParameterCannotBeNil carries over into its value, just as it does for
  /// the other lower-case entries.
  /// </summary>
  [TResourceKeyString]
  public const string sParameterCannotBeNil = "Elrevia.Vcl.Consts:sParameterCannotBeNil";
  [TResourceKeyString]
  public const string SInvalidColorString = "Elrevia.Vcl.Consts:SInvalidColorString";
  [TResourceKeyString]
  public const string SInvalidPath = "Elrevia.Vcl.Consts:SInvalidPath";
  [TResourceKeyString]
  public const string SInvalidPathCaption = "Elrevia.Vcl.Consts:SInvalidPathCaption";
  /// <summary>
  /// There are six encoding-name keys, plus SEncodingLabel for the label that goes with them.
  /// SUTF8Encoding and SUTF7Encoding differ only in one digit, at index 23 of each key.
  /// </summary>
  [TResourceKeyString]
  public const string SANSIEncoding = "Elrevia.Vcl.Consts:SANSIEncoding";
  [TResourceKeyString]
  public const string SASCIIEncoding = "Elrevia.Vcl.Consts:SASCIIEncoding";
  [TResourceKeyString]
  public const string SUnicodeEncoding = "Elrevia.Vcl.Consts:SUnicodeEncoding";
  [TResourceKeyString]
  public const string SBigEndianEncoding = "Elrevia.Vcl.Consts:SBigEndianEncoding";
  [TResourceKeyString]
  public const string SUTF8Encoding = "Elrevia.Vcl.Consts:SUTF8Encoding";
  [TResourceKeyString]
  public const string SUTF7Encoding = "Elrevia.Vcl.Consts:SUTF7Encoding";
  [TResourceKeyString]
  public const string SEncodingLabel = "Elrevia.Vcl.Consts:SEncodingLabel";
  /// <summary>
  /// There are fifteen entries with a lower-case s prefix, from sCannotAddFixedSize to sCellRow.
  /// Each value still copies the name exactly. For example, sCellRow has 8 characters, which gives
  /// a 27-character key.
  /// </summary>
  [TResourceKeyString]
  public const string sCannotAddFixedSize = "Elrevia.Vcl.Consts:sCannotAddFixedSize";
  [TResourceKeyString]
  public const string sInvalidSpan = "Elrevia.Vcl.Consts:sInvalidSpan";
  [TResourceKeyString]
  public const string sInvalidRowIndex = "Elrevia.Vcl.Consts:sInvalidRowIndex";
  [TResourceKeyString]
  public const string sInvalidColumnIndex = "Elrevia.Vcl.Consts:sInvalidColumnIndex";
  [TResourceKeyString]
  public const string sInvalidControlItem = "Elrevia.Vcl.Consts:sInvalidControlItem";
  [TResourceKeyString]
  public const string sCannotDeleteColumn = "Elrevia.Vcl.Consts:sCannotDeleteColumn";
  [TResourceKeyString]
  public const string sCannotDeleteRow = "Elrevia.Vcl.Consts:sCannotDeleteRow";
  [TResourceKeyString]
  public const string sCellMember = "Elrevia.Vcl.Consts:sCellMember";
  [TResourceKeyString]
  public const string sCellSizeType = "Elrevia.Vcl.Consts:sCellSizeType";
  [TResourceKeyString]
  public const string sCellValue = "Elrevia.Vcl.Consts:sCellValue";
  [TResourceKeyString]
  public const string sCellAutoSize = "Elrevia.Vcl.Consts:sCellAutoSize";
  [TResourceKeyString]
  public const string sCellPercentSize = "Elrevia.Vcl.Consts:sCellPercentSize";
  [TResourceKeyString]
  public const string sCellAbsoluteSize = "Elrevia.Vcl.Consts:sCellAbsoluteSize";
  [TResourceKeyString]
  public const string sCellColumn = "Elrevia.Vcl.Consts:sCellColumn";
  [TResourceKeyString]
  public const string sCellRow = "Elrevia.Vcl.Consts:sCellRow";
  /// <summary>
  /// The two tray-icon keys are for remove and create errors. Both keep the upper-case "STray"
  /// start of their names.
  /// </summary>
  [TResourceKeyString]
  public const string STrayIconRemoveError = "Elrevia.Vcl.Consts:STrayIconRemoveError";
  [TResourceKeyString]
  public const string STrayIconCreateError = "Elrevia.Vcl.Consts:STrayIconCreateError";
  [TResourceKeyString]
  public const string SPageControlNotSet = "Elrevia.Vcl.Consts:SPageControlNotSet";
  [TResourceKeyString]
  public const string SWindowsVistaRequired = "Elrevia.Vcl.Consts:SWindowsVistaRequired";
  [TResourceKeyString]
  public const string SXPThemesRequired = "Elrevia.Vcl.Consts:SXPThemesRequired";
  /// <summary>
  /// There are three task-dialog keys. SInvalidTaskDlgButtonCaption is a separate key from
  /// STaskDlgButtonCaption, even though it contains that name.
  /// </summary>
  [TResourceKeyString]
  public const string STaskDlgButtonCaption = "Elrevia.Vcl.Consts:STaskDlgButtonCaption";
  [TResourceKeyString]
  public const string STaskDlgRadioButtonCaption = "Elrevia.Vcl.Consts:STaskDlgRadioButtonCaption";
  [TResourceKeyString]
  public const string SInvalidTaskDlgButtonCaption = "Elrevia.Vcl.Consts:SInvalidTaskDlgButtonCaption";
  /// <summary>
  /// The two category-panel keys come last. SInvalidCategoryPanelGroupChild has 31 characters,
  /// which makes a 50-character key. Entries added after these must keep the same attribute and
  /// value pattern.
  /// </summary>
  [TResourceKeyString]
  public const string SInvalidCategoryPanelParent = "Elrevia.Vcl.Consts:SInvalidCategoryPanelParent";
  [TResourceKeyString]
  public const string SInvalidCategoryPanelGroupChild = "Elrevia.Vcl.Consts:SInvalidCategoryPanelGroupChild";

  /// <summary>
  /// The runtime runs this constructor before the first access to a static member that is not a
  /// const, or before the first instance is created. The class has no instance constructor written,
  /// so the compiler supplies a public one. Reading the constants never starts it, because their
  /// values are inlined at compile time.
  /// </summary>
  static Consts() {
    // This forces the static constructor of the runtime support type Elrevia.Delphi.Units.System
    // to run before the rest of this one. RunClassConstructor does nothing if that constructor has
    // already run, so the call is safe to repeat across units.
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    // blq is called from inside this class's own static constructor. The runtime treats that
    // constructor as already running on this thread, so the call does not start it again. Because
    // blq's body is empty, the call returns at once, after the runtime support type's class
    // constructor has already been run.
    Elrevia.Vcl.Units.Consts.blq();
  }

  /// <summary>
  /// blq is the only non-const static member, so an outside call to it is one way to make the
  /// runtime run this class's static constructor. Through that constructor it also runs the class
  /// constructor of Elrevia.Delphi.Units.System. After the first call, later calls do nothing.
  /// </summary>
  public static void blq() {
  }
}

}

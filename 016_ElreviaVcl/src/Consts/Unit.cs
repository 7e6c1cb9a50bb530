/*
 * Declares a table of string constants, each marked with TResourceKeyStringAttribute. Each value
 * is the text Elrevia.Vcl.Consts, a colon, and the constant's own identifier. Because they are C#
 * consts, the compiler copies each literal into the code that reads it, so reading a key never
 * touches this class at run time and never runs its static constructor. That constructor runs only
 * on first call to Initialize or first construction of an instance. It forces the class
 * constructor of Elrevia.Delphi.Units.System and then calls the empty Initialize hook.
 */
namespace Elrevia.Vcl.Consts {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    
    /// <summary>
    /// This is an ordinary non-static class, so it gets the compiler's implicit public
    /// parameterless constructor even though it has no instance members. Constructing an instance
    /// triggers the static constructor at the end of the class, just as calling Initialize does,
    /// but reading any constant does not. The using directives bring in Elrevia.Delphi and
    /// Elrevia.Delphi.System, yet each attribute below is still written with its full
    /// Elrevia.Delphi prefix.
    /// </summary>
    public class Unit {

        /// <summary>
        /// Every value here follows one rule: the namespace text Elrevia.Vcl.Consts, a colon, then
        /// the field's identifier exactly as spelled. That prefix is 19 characters, and
        /// SOpenFileTitle adds 14, giving a 33-character key. C# forbids two members with the same
        /// name, and each value embeds its name, so each value is unique. No value is null or
        /// empty; the shortest belong to the three-letter names further down, at 22 characters.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOpenFileTitle = "Elrevia.Vcl.Consts:SOpenFileTitle";
        
        /// <summary>
        /// The value does not follow the identifier automatically. Renaming only the field leaves
        /// the old key text behind. Editing only the text changes the key while callers keep the
        /// same name. Both must change together to keep the rule. Here
        /// SCantWriteResourceStreamError has 29 characters, so its key is 19 plus 29, or 48
        /// characters.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCantWriteResourceStreamError = "Elrevia.Vcl.Consts:SCantWriteResourceStreamError";
        
        /// <summary>
        /// As a C# const, this string is copied into each compiled call site at build time instead
        /// of being read from this class at run time. An assembly built against one key text keeps
        /// using that text until it is rebuilt. A change to a value here therefore reaches only
        /// code compiled afterwards.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDuplicateReference = "Elrevia.Vcl.Consts:SDuplicateReference";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SClassMismatch = "Elrevia.Vcl.Consts:SClassMismatch";
        
        /// <summary>
        /// Compile-time constants like these can appear in switch case labels, optional parameter
        /// defaults and attribute arguments, where a static readonly field is not allowed. Two case
        /// labels in one switch built from different constants of this class never clash, because
        /// every value carries a distinct field name.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidTabIndex = "Elrevia.Vcl.Consts:SInvalidTabIndex";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidTabPosition = "Elrevia.Vcl.Consts:SInvalidTabPosition";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidTabStyle = "Elrevia.Vcl.Consts:SInvalidTabStyle";
        
        /// <summary>
        /// A const string needs no run-time initialization, and its value exists before any code in
        /// this class executes. Code running inside the static constructor, or in Initialize while
        /// it is being called from there, can therefore read these keys without ordering concerns.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidBitmap = "Elrevia.Vcl.Consts:SInvalidBitmap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidIcon = "Elrevia.Vcl.Consts:SInvalidIcon";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidMetafile = "Elrevia.Vcl.Consts:SInvalidMetafile";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidPixelFormat = "Elrevia.Vcl.Consts:SInvalidPixelFormat";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidImage = "Elrevia.Vcl.Consts:SInvalidImage";
        
        /// <summary>
        /// Nothing applies the attribute in bulk: each field carries its own argument-free
        /// TResourceKeyStringAttribute. A new constant declared without it still compiles and still
        /// holds a key, but it lacks the marker that every existing field in this class has.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBitmapEmpty = "Elrevia.Vcl.Consts:SBitmapEmpty";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SScanLine = "Elrevia.Vcl.Consts:SScanLine";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SChangeIconSize = "Elrevia.Vcl.Consts:SChangeIconSize";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOleGraphic = "Elrevia.Vcl.Consts:SOleGraphic";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SUnknownExtension = "Elrevia.Vcl.Consts:SUnknownExtension";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SUnknownClipboardFormat = "Elrevia.Vcl.Consts:SUnknownClipboardFormat";
        
        /// <summary>
        /// Declaration order has no effect on any value, because each key depends only on its
        /// field's name. Constants can be moved or regrouped without changing key text, unlike enum
        /// members whose implicit values come from their position.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutOfResources = "Elrevia.Vcl.Consts:SOutOfResources";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoCanvasHandle = "Elrevia.Vcl.Consts:SNoCanvasHandle";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidImageSize = "Elrevia.Vcl.Consts:SInvalidImageSize";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string STooManyImages = "Elrevia.Vcl.Consts:STooManyImages";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDimsDoNotMatch = "Elrevia.Vcl.Consts:SDimsDoNotMatch";
        
        /// <summary>
        /// The attribute is metadata on the field. Reading the constant goes straight to the copied
        /// literal and never creates or consults the attribute instance.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidImageList = "Elrevia.Vcl.Consts:SInvalidImageList";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SReplaceImage = "Elrevia.Vcl.Consts:SReplaceImage";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SImageIndexError = "Elrevia.Vcl.Consts:SImageIndexError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SImageReadFail = "Elrevia.Vcl.Consts:SImageReadFail";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SImageWriteFail = "Elrevia.Vcl.Consts:SImageWriteFail";
        
        /// <summary>
        /// The runtime interns string literals, so repeated reads of this constant yield the same
        /// object. Comparisons should still use string equality, because a key text assembled at
        /// run time from the same characters is a separate object unless it is explicitly interned.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SWindowDCError = "Elrevia.Vcl.Consts:SWindowDCError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SClientNotSet = "Elrevia.Vcl.Consts:SClientNotSet";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SWindowClass = "Elrevia.Vcl.Consts:SWindowClass";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SWindowCreate = "Elrevia.Vcl.Consts:SWindowCreate";
        
        /// <summary>
        /// Concatenating the prefix with nameof(SCannotFocus) gives exactly this value. The same
        /// identity holds for every field in the class, which makes it a direct way to confirm that
        /// a newly added key follows the rule.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCannotFocus = "Elrevia.Vcl.Consts:SCannotFocus";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SParentRequired = "Elrevia.Vcl.Consts:SParentRequired";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SParentGivenNotAParent = "Elrevia.Vcl.Consts:SParentGivenNotAParent";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMDIChildNotVisible = "Elrevia.Vcl.Consts:SMDIChildNotVisible";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVisibleChanged = "Elrevia.Vcl.Consts:SVisibleChanged";
        
        /// <summary>
        /// Keys are plain strings, so the compiler will not stop a caller from passing any other
        /// string where one of these is expected. Referring to the constant instead of retyping its
        /// text keeps a caller's key from drifting away from the declared one.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCannotShowModal = "Elrevia.Vcl.Consts:SCannotShowModal";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SScrollBarRange = "Elrevia.Vcl.Consts:SScrollBarRange";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPropertyOutOfRange = "Elrevia.Vcl.Consts:SPropertyOutOfRange";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMenuIndexError = "Elrevia.Vcl.Consts:SMenuIndexError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMenuReinserted = "Elrevia.Vcl.Consts:SMenuReinserted";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMenuNotFound = "Elrevia.Vcl.Consts:SMenuNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoTimers = "Elrevia.Vcl.Consts:SNoTimers";
        
        /// <summary>
        /// Names that differ only by an added word give values that differ the same way.
        /// SNotPrinting produces a 31-character key and SPrinting a 28-character key, and only
        /// whole-string comparison tells such keys apart reliably.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNotPrinting = "Elrevia.Vcl.Consts:SNotPrinting";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPrinting = "Elrevia.Vcl.Consts:SPrinting";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPrinterIndexError = "Elrevia.Vcl.Consts:SPrinterIndexError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidPrinter = "Elrevia.Vcl.Consts:SInvalidPrinter";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDeviceOnPort = "Elrevia.Vcl.Consts:SDeviceOnPort";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SGroupIndexTooLow = "Elrevia.Vcl.Consts:SGroupIndexTooLow";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string STwoMDIForms = "Elrevia.Vcl.Consts:STwoMDIForms";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoMDIForm = "Elrevia.Vcl.Consts:SNoMDIForm";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SImageCanvasNeedsBitmap = "Elrevia.Vcl.Consts:SImageCanvasNeedsBitmap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SControlParentSetToSelf = "Elrevia.Vcl.Consts:SControlParentSetToSelf";
        
        /// <summary>
        /// Identifiers cannot contain a colon, and the prefix has only dots, so each value contains
        /// exactly one colon. Splitting this one there yields Elrevia.Vcl.Consts and SOKButton.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOKButton = "Elrevia.Vcl.Consts:SOKButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCancelButton = "Elrevia.Vcl.Consts:SCancelButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SYesButton = "Elrevia.Vcl.Consts:SYesButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoButton = "Elrevia.Vcl.Consts:SNoButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SHelpButton = "Elrevia.Vcl.Consts:SHelpButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCloseButton = "Elrevia.Vcl.Consts:SCloseButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SIgnoreButton = "Elrevia.Vcl.Consts:SIgnoreButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SRetryButton = "Elrevia.Vcl.Consts:SRetryButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAbortButton = "Elrevia.Vcl.Consts:SAbortButton";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAllButton = "Elrevia.Vcl.Consts:SAllButton";
        
        /// <summary>
        /// The class holds nothing for a key beyond the key string itself. Whatever a key resolves
        /// to is decided where the key is consumed, not here.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCannotDragForm = "Elrevia.Vcl.Consts:SCannotDragForm";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPutObjectError = "Elrevia.Vcl.Consts:SPutObjectError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCardDLLNotLoaded = "Elrevia.Vcl.Consts:SCardDLLNotLoaded";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDuplicateCardId = "Elrevia.Vcl.Consts:SDuplicateCardId";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDdeErr = "Elrevia.Vcl.Consts:SDdeErr";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDdeConvErr = "Elrevia.Vcl.Consts:SDdeConvErr";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDdeMemErr = "Elrevia.Vcl.Consts:SDdeMemErr";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDdeNoConnect = "Elrevia.Vcl.Consts:SDdeNoConnect";
        
        /// <summary>
        /// Short names follow the same rule as long ones. SFB gives the 22-character value
        /// Elrevia.Vcl.Consts:SFB, which, together with SFG and SBG just below, is the shortest in
        /// the class.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SFB = "Elrevia.Vcl.Consts:SFB";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SFG = "Elrevia.Vcl.Consts:SFG";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBG = "Elrevia.Vcl.Consts:SBG";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOldTShape = "Elrevia.Vcl.Consts:SOldTShape";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVMetafiles = "Elrevia.Vcl.Consts:SVMetafiles";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVEnhMetafiles = "Elrevia.Vcl.Consts:SVEnhMetafiles";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVIcons = "Elrevia.Vcl.Consts:SVIcons";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVBitmaps = "Elrevia.Vcl.Consts:SVBitmaps";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVJPGImages = "Elrevia.Vcl.Consts:SVJPGImages";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVPNGImages = "Elrevia.Vcl.Consts:SVPNGImages";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVGIFImages = "Elrevia.Vcl.Consts:SVGIFImages";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVTIFFImages = "Elrevia.Vcl.Consts:SVTIFFImages";
        
        /// <summary>
        /// Every constant is public. Removing or renaming one breaks compilation of any code that
        /// names it, while code already compiled against it keeps working with its copied literal.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SGridTooLarge = "Elrevia.Vcl.Consts:SGridTooLarge";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string STooManyDeleted = "Elrevia.Vcl.Consts:STooManyDeleted";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SIndexOutOfRange = "Elrevia.Vcl.Consts:SIndexOutOfRange";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SFixedColTooBig = "Elrevia.Vcl.Consts:SFixedColTooBig";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SFixedRowTooBig = "Elrevia.Vcl.Consts:SFixedRowTooBig";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidStringGridOp = "Elrevia.Vcl.Consts:SInvalidStringGridOp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidEnumValue = "Elrevia.Vcl.Consts:SInvalidEnumValue";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidNumber = "Elrevia.Vcl.Consts:SInvalidNumber";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineIndexError = "Elrevia.Vcl.Consts:SOutlineIndexError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineExpandError = "Elrevia.Vcl.Consts:SOutlineExpandError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidCurrentItem = "Elrevia.Vcl.Consts:SInvalidCurrentItem";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMaskErr = "Elrevia.Vcl.Consts:SMaskErr";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMaskEditErr = "Elrevia.Vcl.Consts:SMaskEditErr";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineError = "Elrevia.Vcl.Consts:SOutlineError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineBadLevel = "Elrevia.Vcl.Consts:SOutlineBadLevel";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineSelection = "Elrevia.Vcl.Consts:SOutlineSelection";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineFileLoad = "Elrevia.Vcl.Consts:SOutlineFileLoad";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineLongLine = "Elrevia.Vcl.Consts:SOutlineLongLine";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutlineMaxLevels = "Elrevia.Vcl.Consts:SOutlineMaxLevels";
        
        /// <summary>
        /// Fields with related-looking names are still separate keys. SMsgDlgOK and SOKButton both
        /// produce 28-character values, but the texts differ after the colon, so each must be
        /// reached through its own constant.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgWarning = "Elrevia.Vcl.Consts:SMsgDlgWarning";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgError = "Elrevia.Vcl.Consts:SMsgDlgError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgInformation = "Elrevia.Vcl.Consts:SMsgDlgInformation";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgConfirm = "Elrevia.Vcl.Consts:SMsgDlgConfirm";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgYes = "Elrevia.Vcl.Consts:SMsgDlgYes";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgNo = "Elrevia.Vcl.Consts:SMsgDlgNo";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgOK = "Elrevia.Vcl.Consts:SMsgDlgOK";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgCancel = "Elrevia.Vcl.Consts:SMsgDlgCancel";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgHelp = "Elrevia.Vcl.Consts:SMsgDlgHelp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgHelpNone = "Elrevia.Vcl.Consts:SMsgDlgHelpNone";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgHelpHelp = "Elrevia.Vcl.Consts:SMsgDlgHelpHelp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgAbort = "Elrevia.Vcl.Consts:SMsgDlgAbort";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgRetry = "Elrevia.Vcl.Consts:SMsgDlgRetry";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgIgnore = "Elrevia.Vcl.Consts:SMsgDlgIgnore";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgAll = "Elrevia.Vcl.Consts:SMsgDlgAll";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgNoToAll = "Elrevia.Vcl.Consts:SMsgDlgNoToAll";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMsgDlgYesToAll = "Elrevia.Vcl.Consts:SMsgDlgYesToAll";
        
        /// <summary>
        /// Names are used exactly as spelled, with no normalizing of case or prefix. This key is
        /// Elrevia.Vcl.Consts:SmkcBkSp, keeping the lower-case letters after the leading S.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcBkSp = "Elrevia.Vcl.Consts:SmkcBkSp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcTab = "Elrevia.Vcl.Consts:SmkcTab";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcEsc = "Elrevia.Vcl.Consts:SmkcEsc";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcEnter = "Elrevia.Vcl.Consts:SmkcEnter";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcSpace = "Elrevia.Vcl.Consts:SmkcSpace";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcPgUp = "Elrevia.Vcl.Consts:SmkcPgUp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcPgDn = "Elrevia.Vcl.Consts:SmkcPgDn";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcEnd = "Elrevia.Vcl.Consts:SmkcEnd";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcHome = "Elrevia.Vcl.Consts:SmkcHome";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcLeft = "Elrevia.Vcl.Consts:SmkcLeft";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcUp = "Elrevia.Vcl.Consts:SmkcUp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcRight = "Elrevia.Vcl.Consts:SmkcRight";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcDown = "Elrevia.Vcl.Consts:SmkcDown";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcIns = "Elrevia.Vcl.Consts:SmkcIns";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcDel = "Elrevia.Vcl.Consts:SmkcDel";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcShift = "Elrevia.Vcl.Consts:SmkcShift";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcCtrl = "Elrevia.Vcl.Consts:SmkcCtrl";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SmkcAlt = "Elrevia.Vcl.Consts:SmkcAlt";
        
        /// <summary>
        /// This name begins with a lower-case s, and the key keeps that casing:
        /// Elrevia.Vcl.Consts:srUnknown. C# identifiers are case-sensitive, so a field named
        /// SrUnknown could sit beside this one with a key differing only in the case of one letter.
        /// The same applies to sAllFilter and sParameterCannotBeNil below.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string srUnknown = "Elrevia.Vcl.Consts:srUnknown";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string srNone = "Elrevia.Vcl.Consts:srNone";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOutOfRange = "Elrevia.Vcl.Consts:SOutOfRange";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDateEncodeError = "Elrevia.Vcl.Consts:SDateEncodeError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDefaultFilter = "Elrevia.Vcl.Consts:SDefaultFilter";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string sAllFilter = "Elrevia.Vcl.Consts:sAllFilter";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoVolumeLabel = "Elrevia.Vcl.Consts:SNoVolumeLabel";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInsertLineError = "Elrevia.Vcl.Consts:SInsertLineError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SConfirmCreateDir = "Elrevia.Vcl.Consts:SConfirmCreateDir";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SSelectDirCap = "Elrevia.Vcl.Consts:SSelectDirCap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDirNameCap = "Elrevia.Vcl.Consts:SDirNameCap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDrivesCap = "Elrevia.Vcl.Consts:SDrivesCap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDirsCap = "Elrevia.Vcl.Consts:SDirsCap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SFilesCap = "Elrevia.Vcl.Consts:SFilesCap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNetworkCap = "Elrevia.Vcl.Consts:SNetworkCap";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SColorPrefix = "Elrevia.Vcl.Consts:SColorPrefix";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SColorTags = "Elrevia.Vcl.Consts:SColorTags";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidClipFmt = "Elrevia.Vcl.Consts:SInvalidClipFmt";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SIconToClipboard = "Elrevia.Vcl.Consts:SIconToClipboard";
        
        /// <summary>
        /// Another worked length: SCannotOpenClipboard has 20 characters, so its key is 19 plus 20,
        /// or 39 characters.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCannotOpenClipboard = "Elrevia.Vcl.Consts:SCannotOpenClipboard";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDefault = "Elrevia.Vcl.Consts:SDefault";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidMemoSize = "Elrevia.Vcl.Consts:SInvalidMemoSize";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCustomColors = "Elrevia.Vcl.Consts:SCustomColors";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidPrinterOp = "Elrevia.Vcl.Consts:SInvalidPrinterOp";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoDefaultPrinter = "Elrevia.Vcl.Consts:SNoDefaultPrinter";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SIniFileWriteError = "Elrevia.Vcl.Consts:SIniFileWriteError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBitsIndexError = "Elrevia.Vcl.Consts:SBitsIndexError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SUntitled = "Elrevia.Vcl.Consts:SUntitled";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidRegType = "Elrevia.Vcl.Consts:SInvalidRegType";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SUnknownConversion = "Elrevia.Vcl.Consts:SUnknownConversion";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDuplicateMenus = "Elrevia.Vcl.Consts:SDuplicateMenus";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPictureLabel = "Elrevia.Vcl.Consts:SPictureLabel";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPictureDesc = "Elrevia.Vcl.Consts:SPictureDesc";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPreviewLabel = "Elrevia.Vcl.Consts:SPreviewLabel";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCannotOpenAVI = "Elrevia.Vcl.Consts:SCannotOpenAVI";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNotOpenErr = "Elrevia.Vcl.Consts:SNotOpenErr";
        
        /// <summary>
        /// A const is implicitly static, so these values are always read through the type, as
        /// Unit.SMPOpenFilter, never through an instance, even though the class can be
        /// instantiated.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMPOpenFilter = "Elrevia.Vcl.Consts:SMPOpenFilter";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCINil = "Elrevia.Vcl.Consts:SMCINil";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIAVIVideo = "Elrevia.Vcl.Consts:SMCIAVIVideo";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCICDAudio = "Elrevia.Vcl.Consts:SMCICDAudio";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIDAT = "Elrevia.Vcl.Consts:SMCIDAT";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIDigitalVideo = "Elrevia.Vcl.Consts:SMCIDigitalVideo";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIMMMovie = "Elrevia.Vcl.Consts:SMCIMMMovie";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIOther = "Elrevia.Vcl.Consts:SMCIOther";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIOverlay = "Elrevia.Vcl.Consts:SMCIOverlay";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIScanner = "Elrevia.Vcl.Consts:SMCIScanner";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCISequencer = "Elrevia.Vcl.Consts:SMCISequencer";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIVCR = "Elrevia.Vcl.Consts:SMCIVCR";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIVideodisc = "Elrevia.Vcl.Consts:SMCIVideodisc";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIWaveAudio = "Elrevia.Vcl.Consts:SMCIWaveAudio";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMCIUnknownError = "Elrevia.Vcl.Consts:SMCIUnknownError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBoldItalicFont = "Elrevia.Vcl.Consts:SBoldItalicFont";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBoldFont = "Elrevia.Vcl.Consts:SBoldFont";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SItalicFont = "Elrevia.Vcl.Consts:SItalicFont";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SRegularFont = "Elrevia.Vcl.Consts:SRegularFont";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPropertiesVerb = "Elrevia.Vcl.Consts:SPropertiesVerb";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SServiceFailed = "Elrevia.Vcl.Consts:SServiceFailed";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SExecute = "Elrevia.Vcl.Consts:SExecute";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SStart = "Elrevia.Vcl.Consts:SStart";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SStop = "Elrevia.Vcl.Consts:SStop";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SPause = "Elrevia.Vcl.Consts:SPause";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SContinue = "Elrevia.Vcl.Consts:SContinue";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInterrogate = "Elrevia.Vcl.Consts:SInterrogate";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SShutdown = "Elrevia.Vcl.Consts:SShutdown";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCustomError = "Elrevia.Vcl.Consts:SCustomError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SServiceInstallOK = "Elrevia.Vcl.Consts:SServiceInstallOK";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SServiceInstallFailed = "Elrevia.Vcl.Consts:SServiceInstallFailed";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SServiceUninstallOK = "Elrevia.Vcl.Consts:SServiceUninstallOK";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SServiceUninstallFailed = "Elrevia.Vcl.Consts:SServiceUninstallFailed";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidActionRegistration = "Elrevia.Vcl.Consts:SInvalidActionRegistration";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidActionUnregistration = "Elrevia.Vcl.Consts:SInvalidActionUnregistration";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidActionEnumeration = "Elrevia.Vcl.Consts:SInvalidActionEnumeration";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidActionCreation = "Elrevia.Vcl.Consts:SInvalidActionCreation";
        
        /// <summary>
        /// SDockZoneVersionConflict has 24 characters, which gives a 43-character key under the
        /// prefix rule.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDockedCtlNeedsName = "Elrevia.Vcl.Consts:SDockedCtlNeedsName";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDockTreeRemoveError = "Elrevia.Vcl.Consts:SDockTreeRemoveError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDockZoneNotFound = "Elrevia.Vcl.Consts:SDockZoneNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDockZoneHasNoCtl = "Elrevia.Vcl.Consts:SDockZoneHasNoCtl";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDockZoneVersionConflict = "Elrevia.Vcl.Consts:SDockZoneVersionConflict";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAllCommands = "Elrevia.Vcl.Consts:SAllCommands";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDuplicateItem = "Elrevia.Vcl.Consts:SDuplicateItem";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string STextNotFound = "Elrevia.Vcl.Consts:STextNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBrowserExecError = "Elrevia.Vcl.Consts:SBrowserExecError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SColorBoxCustomCaption = "Elrevia.Vcl.Consts:SColorBoxCustomCaption";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMultiSelectRequired = "Elrevia.Vcl.Consts:SMultiSelectRequired";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SKeyCaption = "Elrevia.Vcl.Consts:SKeyCaption";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SValueCaption = "Elrevia.Vcl.Consts:SValueCaption";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SKeyConflict = "Elrevia.Vcl.Consts:SKeyConflict";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SKeyNotFound = "Elrevia.Vcl.Consts:SKeyNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoColumnMoving = "Elrevia.Vcl.Consts:SNoColumnMoving";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoEqualsInKey = "Elrevia.Vcl.Consts:SNoEqualsInKey";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SSendError = "Elrevia.Vcl.Consts:SSendError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAssignSubItemError = "Elrevia.Vcl.Consts:SAssignSubItemError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDeleteItemWithSubItems = "Elrevia.Vcl.Consts:SDeleteItemWithSubItems";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDeleteNotAllowed = "Elrevia.Vcl.Consts:SDeleteNotAllowed";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMoveNotAllowed = "Elrevia.Vcl.Consts:SMoveNotAllowed";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SMoreButtons = "Elrevia.Vcl.Consts:SMoreButtons";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SErrorDownloadingURL = "Elrevia.Vcl.Consts:SErrorDownloadingURL";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SUrlMonDllMissing = "Elrevia.Vcl.Consts:SUrlMonDllMissing";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAllActions = "Elrevia.Vcl.Consts:SAllActions";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoCategory = "Elrevia.Vcl.Consts:SNoCategory";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SExpand = "Elrevia.Vcl.Consts:SExpand";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SErrorSettingPath = "Elrevia.Vcl.Consts:SErrorSettingPath";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SLBPutError = "Elrevia.Vcl.Consts:SLBPutError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SErrorLoadingFile = "Elrevia.Vcl.Consts:SErrorLoadingFile";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SResetUsageData = "Elrevia.Vcl.Consts:SResetUsageData";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SFileRunDialogTitle = "Elrevia.Vcl.Consts:SFileRunDialogTitle";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoName = "Elrevia.Vcl.Consts:SNoName";
        
        /// <summary>
        /// SErrorActionManagerNotAssigned has 30 characters, which makes its 49-character value the
        /// longest in the class.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SErrorActionManagerNotAssigned = "Elrevia.Vcl.Consts:SErrorActionManagerNotAssigned";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAddRemoveButtons = "Elrevia.Vcl.Consts:SAddRemoveButtons";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SResetActionToolBar = "Elrevia.Vcl.Consts:SResetActionToolBar";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCustomize = "Elrevia.Vcl.Consts:SCustomize";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SSeparator = "Elrevia.Vcl.Consts:SSeparator";
        
        /// <summary>
        /// This field and SCircularReferencesNotAllowed further down are separate fields whose
        /// names differ by one letter. Each has its own key, so code using one never reaches the
        /// key of the other.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCirularReferencesNotAllowed = "Elrevia.Vcl.Consts:SCirularReferencesNotAllowed";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCannotHideActionBand = "Elrevia.Vcl.Consts:SCannotHideActionBand";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SErrorSettingCount = "Elrevia.Vcl.Consts:SErrorSettingCount";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SListBoxMustBeVirtual = "Elrevia.Vcl.Consts:SListBoxMustBeVirtual";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SUnableToSaveSettings = "Elrevia.Vcl.Consts:SUnableToSaveSettings";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SRestoreDefaultSchedule = "Elrevia.Vcl.Consts:SRestoreDefaultSchedule";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoGetItemEventHandler = "Elrevia.Vcl.Consts:SNoGetItemEventHandler";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidColorMap = "Elrevia.Vcl.Consts:SInvalidColorMap";
        
        /// <summary>
        /// The compiler checks that names are unique but not values. A field copied from an
        /// existing declaration with only its name changed would keep the old text and repeat
        /// another field's key, so the string must be edited along with the name.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDuplicateActionBarStyleName = "Elrevia.Vcl.Consts:SDuplicateActionBarStyleName";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SStandardStyleActionBars = "Elrevia.Vcl.Consts:SStandardStyleActionBars";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SXPStyleActionBars = "Elrevia.Vcl.Consts:SXPStyleActionBars";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SActionBarStyleMissing = "Elrevia.Vcl.Consts:SActionBarStyleMissing";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string sParameterCannotBeNil = "Elrevia.Vcl.Consts:sParameterCannotBeNil";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidColorString = "Elrevia.Vcl.Consts:SInvalidColorString";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidPath = "Elrevia.Vcl.Consts:SInvalidPath";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidPathCaption = "Elrevia.Vcl.Consts:SInvalidPathCaption";
        
        /// <summary>
        /// The prefix in each value is literal text that matches the enclosing namespace. Moving
        /// the class to another namespace leaves every key unchanged unless each string is edited
        /// as well.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCircularReferencesNotAllowed = "Elrevia.Vcl.Consts:SCircularReferencesNotAllowed";

        /// <summary>
        /// Forces the class constructor of Elrevia.Delphi.Units.System to run before this unit's
        /// own setup. Keep it ahead of Initialize, so anything that unit sets up is in place first.
        /// </summary>
        static Unit() {
            // RunClassConstructor runs a type initializer at most once and returns at once if it
            // has already run. If that initializer throws, the call surfaces it as a
            // TypeInitializationException and this static constructor fails. After that, every
            // later use of Initialize or construction of this class throws as well, while reads of
            // the constants keep working because they never touch the type.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // Initialize runs inside the static constructor, after the other unit's initializer
            // has completed. Anything it does may therefore rely on that unit, but it must not
            // rely on a caller having touched this class first.
            Initialize();
        }
        
        /// <summary>
        /// The body is empty. An external first call to Initialize runs it twice: the runtime first
        /// runs the static constructor, which calls Initialize once, and then the caller's own call
        /// proceeds. Any code added here must tolerate repeated calls, for example by guarding
        /// one-time work with a flag.
        /// </summary>
        public static void Initialize() {
        }
    }
}

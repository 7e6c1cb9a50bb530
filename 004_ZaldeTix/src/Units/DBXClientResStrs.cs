/*
 * Defines the string keys a client unit uses to look up message text, plus one method that turns a
 * key into text. A caller passes one of the constants to GetResourceString, which forwards it,
 * together with this class's Type, to the shared lookup in Elrevia.Delphi.Units.System. The
 * constants hold no runtime state. The compiler writes each value directly into the code that uses
 * it, so reading a constant never runs this class's static constructor. That constructor runs only
 * before the first call to GetResourceString or gj, and its one action is to call gj, whose body
 * is empty.
 */
namespace ZaldeTix.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using System.Data.Common;

    /// <summary>
    /// Holds one public const string per localized message, and nothing else that has state. Every
    /// value is the literal prefix "ZaldeTix.DBXClientResStrs:" followed by the member name.
    /// That prefix is 31 characters long, so the key for SACL is 35 characters and the name part
    /// starts at index 31. The prefix is written out in each string and does not follow the
    /// namespace the class sits in. Moving or renaming the type therefore leaves every key
    /// unchanged, and changing a key means editing its string. Because the members are const, the
    /// compiler copies each string into every assembly that references it. A changed key only takes
    /// effect in callers that are rebuilt; the others keep the old string.
    /// </summary>
    public sealed class DBXClientResStrs
    {
        /// <summary>
        /// Each value here is a compile-time constant, so it can serve as a switch case label or an
        /// attribute argument as well as a lookup key. No two constants share a value, because
        /// every value ends with its own member name and C# forbids two members with one name. A
        /// switch over these keys therefore never hits a duplicate-case error.
        /// </summary>
        [TResourceKeyString]
        public const string SAreYouSurePolicy = "ZaldeTix.DBXClientResStrs:SAreYouSurePolicy";

        [TResourceKeyString]
        public const string SNewPolicyCaption = "ZaldeTix.DBXClientResStrs:SNewPolicyCaption";

        [TResourceKeyString]
        public const string SMaxSizeBlock = "ZaldeTix.DBXClientResStrs:SMaxSizeBlock";

        /// <summary>
        /// This value is the first 34 characters of SMaxSizeBlock's value: the 26-character prefix
        /// plus the 8 letters of SMaxSize. The two remain separate keys only because the whole
        /// string is what identifies each one.
        /// </summary>
        [TResourceKeyString]
        public const string SMaxSize = "ZaldeTix.DBXClientResStrs:SMaxSize";

        [TResourceKeyString]
        public const string SAzureBlobs = "ZaldeTix.DBXClientResStrs:SAzureBlobs";

        [TResourceKeyString]
        public const string SNodeLoading = "ZaldeTix.DBXClientResStrs:SNodeLoading";

        /// <summary>
        /// Worked from the literal: "ZaldeTix.DBXClientResStrs:" is 26 characters, and the 4
        /// letters SACL bring this key to 30. The name part therefore starts at zero-based index
        /// 26. Splitting any key here at its last colon gives back the member name.
        /// </summary>
        [TResourceKeyString]
        public const string SACL = "ZaldeTix.DBXClientResStrs:SACL";

        [TResourceKeyString]
        public const string SPageRegions = "ZaldeTix.DBXClientResStrs:SPageRegions";

        [TResourceKeyString]
        public const string SBlockList = "ZaldeTix.DBXClientResStrs:SBlockList";

        /// <summary>
        /// The name part keeps the member's exact casing, "Metadata" with a lower-case d.
        /// SCannotLoadMetaDataForJds7 spells it "MetaData", so the two words appear in different
        /// case across the keys. Any lookup that compares case-sensitively sees them as unrelated
        /// text.
        /// </summary>
        [TResourceKeyString]
        public const string SMetadata = "ZaldeTix.DBXClientResStrs:SMetadata";

        [TResourceKeyString]
        public const string SProperties = "ZaldeTix.DBXClientResStrs:SProperties";

        [TResourceKeyString]
        public const string SSignedIdentifier = "ZaldeTix.DBXClientResStrs:SSignedIdentifier";

        [TResourceKeyString]
        public const string SBlobPublicAccess = "ZaldeTix.DBXClientResStrs:SBlobPublicAccess";

        [TResourceKeyString]
        public const string SContentLength = "ZaldeTix.DBXClientResStrs:SContentLength";

        [TResourceKeyString]
        public const string SCommittedBlocks = "ZaldeTix.DBXClientResStrs:SCommittedBlocks";

        [TResourceKeyString]
        public const string SUncommittedBlocks = "ZaldeTix.DBXClientResStrs:SUncommittedBlocks";

        /// <summary>
        /// SCreateRootContainerTitle extends this key with a suffix. As with SMaxSize, one key
        /// being the start of another does not make them related; each is looked up as a whole.
        /// </summary>
        [TResourceKeyString]
        public const string SCreateRootContainer = "ZaldeTix.DBXClientResStrs:SCreateRootContainer";

        [TResourceKeyString]
        public const string SCreateContainer = "ZaldeTix.DBXClientResStrs:SCreateContainer";

        [TResourceKeyString]
        public const string SRefresh = "ZaldeTix.DBXClientResStrs:SRefresh";

        [TResourceKeyString]
        public const string SActivate = "ZaldeTix.DBXClientResStrs:SActivate";

        [TResourceKeyString]
        public const string SDeleteRootContainer = "ZaldeTix.DBXClientResStrs:SDeleteRootContainer";

        [TResourceKeyString]
        public const string SRootContainerDeleteFailure = "ZaldeTix.DBXClientResStrs:SRootContainerDeleteFailure";

        [TResourceKeyString]
        public const string SRootContainerCreateFailure = "ZaldeTix.DBXClientResStrs:SRootContainerCreateFailure";

        [TResourceKeyString]
        public const string SContainerCreateFailure = "ZaldeTix.DBXClientResStrs:SContainerCreateFailure";

        [TResourceKeyString]
        public const string SCreateRootContainerTitle = "ZaldeTix.DBXClientResStrs:SCreateRootContainerTitle";

        [TResourceKeyString]
        public const string SCreateNewContainerTitle = "ZaldeTix.DBXClientResStrs:SCreateNewContainerTitle";

        [TResourceKeyString]
        public const string SCreateBlockBlob = "ZaldeTix.DBXClientResStrs:SCreateBlockBlob";

        [TResourceKeyString]
        public const string SCreatePageBlob = "ZaldeTix.DBXClientResStrs:SCreatePageBlob";

        [TResourceKeyString]
        public const string SCreateBlockBlobCaption = "ZaldeTix.DBXClientResStrs:SCreateBlockBlobCaption";

        [TResourceKeyString]
        public const string SCreatePageBlobCaption = "ZaldeTix.DBXClientResStrs:SCreatePageBlobCaption";

        [TResourceKeyString]
        public const string SLongTimeOperation = "ZaldeTix.DBXClientResStrs:SLongTimeOperation";

        /// <summary>
        /// SAreYouSurePolicy at the top of the class also begins with this exact value. Adding a
        /// constant whose name extends an existing one follows the same pattern: the new string
        /// must still be written in full by hand.
        /// </summary>
        [TResourceKeyString]
        public const string SAreYouSure = "ZaldeTix.DBXClientResStrs:SAreYouSure";

        [TResourceKeyString]
        public const string SRootContainer = "ZaldeTix.DBXClientResStrs:SRootContainer";

        [TResourceKeyString]
        public const string SContainer = "ZaldeTix.DBXClientResStrs:SContainer";

        [TResourceKeyString]
        public const string SBlob = "ZaldeTix.DBXClientResStrs:SBlob";

        [TResourceKeyString]
        public const string SBlobPageItem = "ZaldeTix.DBXClientResStrs:SBlobPageItem";

        [TResourceKeyString]
        public const string SBlobPageCaption = "ZaldeTix.DBXClientResStrs:SBlobPageCaption";

        [TResourceKeyString]
        public const string SBlobBlockItem = "ZaldeTix.DBXClientResStrs:SBlobBlockItem";

        [TResourceKeyString]
        public const string SBlobBlockCaption = "ZaldeTix.DBXClientResStrs:SBlobBlockCaption";

        [TResourceKeyString]
        public const string SDeleteContainer = "ZaldeTix.DBXClientResStrs:SDeleteContainer";

        [TResourceKeyString]
        public const string SDeleteBlob = "ZaldeTix.DBXClientResStrs:SDeleteBlob";

        [TResourceKeyString]
        public const string SDeleteContainerMsg = "ZaldeTix.DBXClientResStrs:SDeleteContainerMsg";

        [TResourceKeyString]
        public const string SDeleteBlobMsg = "ZaldeTix.DBXClientResStrs:SDeleteBlobMsg";

        [TResourceKeyString]
        public const string SDeleteContainerFailure = "ZaldeTix.DBXClientResStrs:SDeleteContainerFailure";

        [TResourceKeyString]
        public const string SDeleteBlobFailure = "ZaldeTix.DBXClientResStrs:SDeleteBlobFailure";

        [TResourceKeyString]
        public const string SIsBusy = "ZaldeTix.DBXClientResStrs:SIsBusy";

        [TResourceKeyString]
        public const string SIsBusyItem = "ZaldeTix.DBXClientResStrs:SIsBusyItem";

        [TResourceKeyString]
        public const string SMetadataItem = "ZaldeTix.DBXClientResStrs:SMetadataItem";

        [TResourceKeyString]
        public const string SMetadataBlobFailure = "ZaldeTix.DBXClientResStrs:SMetadataBlobFailure";

        [TResourceKeyString]
        public const string SMetadataBlobCaption = "ZaldeTix.DBXClientResStrs:SMetadataBlobCaption";

        [TResourceKeyString]
        public const string SMetadataContainerFailure = "ZaldeTix.DBXClientResStrs:SMetadataContainerFailure";

        [TResourceKeyString]
        public const string SMetadataContainerCaption = "ZaldeTix.DBXClientResStrs:SMetadataContainerCaption";

        [TResourceKeyString]
        public const string SPropertiesFailure = "ZaldeTix.DBXClientResStrs:SPropertiesFailure";

        [TResourceKeyString]
        public const string SPropertiesCaption = "ZaldeTix.DBXClientResStrs:SPropertiesCaption";

        /// <summary>
        /// This key is SACL's 30-character key followed by "Item", 34 characters in all. Both stay
        /// distinct lookup keys.
        /// </summary>
        [TResourceKeyString]
        public const string SACLItem = "ZaldeTix.DBXClientResStrs:SACLItem";

        [TResourceKeyString]
        public const string SSnapshotItem = "ZaldeTix.DBXClientResStrs:SSnapshotItem";

        [TResourceKeyString]
        public const string SSnapshotCaption = "ZaldeTix.DBXClientResStrs:SSnapshotCaption";

        [TResourceKeyString]
        public const string SCopyBlob = "ZaldeTix.DBXClientResStrs:SCopyBlob";

        [TResourceKeyString]
        public const string SCopyBlobCaption = "ZaldeTix.DBXClientResStrs:SCopyBlobCaption";

        [TResourceKeyString]
        public const string SDestContainerNotFound = "ZaldeTix.DBXClientResStrs:SDestContainerNotFound";

        [TResourceKeyString]
        public const string SDownloadItem = "ZaldeTix.DBXClientResStrs:SDownloadItem";

        [TResourceKeyString]
        public const string SOverrideFile = "ZaldeTix.DBXClientResStrs:SOverrideFile";

        [TResourceKeyString]
        public const string SCommitBlockList = "ZaldeTix.DBXClientResStrs:SCommitBlockList";

        [TResourceKeyString]
        public const string SCommitBlockListCaption = "ZaldeTix.DBXClientResStrs:SCommitBlockListCaption";

        [TResourceKeyString]
        public const string SCommitBlockListFailure = "ZaldeTix.DBXClientResStrs:SCommitBlockListFailure";

        [TResourceKeyString]
        public const string SBlockListIsEmpty = "ZaldeTix.DBXClientResStrs:SBlockListIsEmpty";

        [TResourceKeyString]
        public const string SLeaseItem = "ZaldeTix.DBXClientResStrs:SLeaseItem";

        [TResourceKeyString]
        public const string SLeaseAcquire = "ZaldeTix.DBXClientResStrs:SLeaseAcquire";

        [TResourceKeyString]
        public const string SCopyLeaseId = "ZaldeTix.DBXClientResStrs:SCopyLeaseId";

        [TResourceKeyString]
        public const string SLeaseRenew = "ZaldeTix.DBXClientResStrs:SLeaseRenew";

        [TResourceKeyString]
        public const string SLeaseRelease = "ZaldeTix.DBXClientResStrs:SLeaseRelease";

        [TResourceKeyString]
        public const string SLeaseBreak = "ZaldeTix.DBXClientResStrs:SLeaseBreak";

        [TResourceKeyString]
        public const string SLeaseAcquireNotice = "ZaldeTix.DBXClientResStrs:SLeaseAcquireNotice";

        [TResourceKeyString]
        public const string SLeaseBreakNotice = "ZaldeTix.DBXClientResStrs:SLeaseBreakNotice";

        [TResourceKeyString]
        public const string SLeaseRenewNotice = "ZaldeTix.DBXClientResStrs:SLeaseRenewNotice";

        [TResourceKeyString]
        public const string SLeaseReleaseNotice = "ZaldeTix.DBXClientResStrs:SLeaseReleaseNotice";

        [TResourceKeyString]
        public const string SUpdateBlockBlob = "ZaldeTix.DBXClientResStrs:SUpdateBlockBlob";

        [TResourceKeyString]
        public const string SUpdateBlockBlobCaption = "ZaldeTix.DBXClientResStrs:SUpdateBlockBlobCaption";

        /// <summary>
        /// A new key added near here must follow the same form: the attribute, a public const, and
        /// the prefix joined to the member name. GetResourceString passes whatever string it
        /// receives straight through, so nothing in this class checks that form.
        /// </summary>
        [TResourceKeyString]
        public const string SErrorGeneric = "ZaldeTix.DBXClientResStrs:SErrorGeneric";

        [TResourceKeyString]
        public const string SOKUpdateCaption = "ZaldeTix.DBXClientResStrs:SOKUpdateCaption";

        [TResourceKeyString]
        public const string SOKCreateCaption = "ZaldeTix.DBXClientResStrs:SOKCreateCaption";

        [TResourceKeyString]
        public const string SNodeAzureQueueRoot = "ZaldeTix.DBXClientResStrs:SNodeAzureQueueRoot";

        [TResourceKeyString]
        public const string SMoreMessages = "ZaldeTix.DBXClientResStrs:SMoreMessages";

        [TResourceKeyString]
        public const string SAddQueue = "ZaldeTix.DBXClientResStrs:SAddQueue";

        [TResourceKeyString]
        public const string SRemoveQueue = "ZaldeTix.DBXClientResStrs:SRemoveQueue";

        [TResourceKeyString]
        public const string SQueueMetadataTitle = "ZaldeTix.DBXClientResStrs:SQueueMetadataTitle";

        [TResourceKeyString]
        public const string SQueueMetadata = "ZaldeTix.DBXClientResStrs:SQueueMetadata";

        [TResourceKeyString]
        public const string SClearQueueMessages = "ZaldeTix.DBXClientResStrs:SClearQueueMessages";

        [TResourceKeyString]
        public const string SAddMessage = "ZaldeTix.DBXClientResStrs:SAddMessage";

        [TResourceKeyString]
        public const string SRemoveMessage = "ZaldeTix.DBXClientResStrs:SRemoveMessage";

        [TResourceKeyString]
        public const string SAddQueueError = "ZaldeTix.DBXClientResStrs:SAddQueueError";

        [TResourceKeyString]
        public const string SQueueMetadataError = "ZaldeTix.DBXClientResStrs:SQueueMetadataError";

        [TResourceKeyString]
        public const string SDeleteQueueError = "ZaldeTix.DBXClientResStrs:SDeleteQueueError";

        [TResourceKeyString]
        public const string SAddQueueTitle = "ZaldeTix.DBXClientResStrs:SAddQueueTitle";

        [TResourceKeyString]
        public const string SAddQueueMessage = "ZaldeTix.DBXClientResStrs:SAddQueueMessage";

        [TResourceKeyString]
        public const string SAddMsgTitle = "ZaldeTix.DBXClientResStrs:SAddMsgTitle";

        [TResourceKeyString]
        public const string SAddMsgMessage = "ZaldeTix.DBXClientResStrs:SAddMsgMessage";

        [TResourceKeyString]
        public const string SAddQueueMessageError = "ZaldeTix.DBXClientResStrs:SAddQueueMessageError";

        [TResourceKeyString]
        public const string SRemoveQueueMessageError = "ZaldeTix.DBXClientResStrs:SRemoveQueueMessageError";

        [TResourceKeyString]
        public const string SNodeAzureTableRoot = "ZaldeTix.DBXClientResStrs:SNodeAzureTableRoot";

        [TResourceKeyString]
        public const string SAddTableMessage = "ZaldeTix.DBXClientResStrs:SAddTableMessage";

        [TResourceKeyString]
        public const string SAddTable = "ZaldeTix.DBXClientResStrs:SAddTable";

        [TResourceKeyString]
        public const string SRemoveTable = "ZaldeTix.DBXClientResStrs:SRemoveTable";

        [TResourceKeyString]
        public const string SViewTableData = "ZaldeTix.DBXClientResStrs:SViewTableData";

        [TResourceKeyString]
        public const string SAddTableError = "ZaldeTix.DBXClientResStrs:SAddTableError";

        [TResourceKeyString]
        public const string SDeleteTableError = "ZaldeTix.DBXClientResStrs:SDeleteTableError";

        [TResourceKeyString]
        public const string STableEditorTitle = "ZaldeTix.DBXClientResStrs:STableEditorTitle";

        /// <summary>
        /// This key differs from STableEditorTitle's only by its trailing digit. The digit is part
        /// of the member name and is carried into the value in the same way.
        /// </summary>
        [TResourceKeyString]
        public const string STableEditorTitle2 = "ZaldeTix.DBXClientResStrs:STableEditorTitle2";

        [TResourceKeyString]
        public const string SMoreTables = "ZaldeTix.DBXClientResStrs:SMoreTables";

        [TResourceKeyString]
        public const string SNewEntityTitle = "ZaldeTix.DBXClientResStrs:SNewEntityTitle";

        [TResourceKeyString]
        public const string SAddTableEntity = "ZaldeTix.DBXClientResStrs:SAddTableEntity";

        [TResourceKeyString]
        public const string SDeleteTableEntity = "ZaldeTix.DBXClientResStrs:SDeleteTableEntity";

        [TResourceKeyString]
        public const string SDeleteEntityError = "ZaldeTix.DBXClientResStrs:SDeleteEntityError";

        [TResourceKeyString]
        public const string SAddEntityError = "ZaldeTix.DBXClientResStrs:SAddEntityError";

        [TResourceKeyString]
        public const string SUpdateEntityError = "ZaldeTix.DBXClientResStrs:SUpdateEntityError";

        [TResourceKeyString]
        public const string SImportTableEntities = "ZaldeTix.DBXClientResStrs:SImportTableEntities";

        [TResourceKeyString]
        public const string SImportEntitiesError = "ZaldeTix.DBXClientResStrs:SImportEntitiesError";

        [TResourceKeyString]
        public const string SEntityTitle = "ZaldeTix.DBXClientResStrs:SEntityTitle";

        [TResourceKeyString]
        public const string SBadColumnName = "ZaldeTix.DBXClientResStrs:SBadColumnName";

        [TResourceKeyString]
        public const string SColumnNameInUse = "ZaldeTix.DBXClientResStrs:SColumnNameInUse";

        [TResourceKeyString]
        public const string SAddColumn = "ZaldeTix.DBXClientResStrs:SAddColumn";

        [TResourceKeyString]
        public const string SDeleteColumn = "ZaldeTix.DBXClientResStrs:SDeleteColumn";

        [TResourceKeyString]
        public const string SDataTypeItem = "ZaldeTix.DBXClientResStrs:SDataTypeItem";

        [TResourceKeyString]
        public const string SEditColumn = "ZaldeTix.DBXClientResStrs:SEditColumn";

        [TResourceKeyString]
        public const string SNoColumnModify = "ZaldeTix.DBXClientResStrs:SNoColumnModify";

        [TResourceKeyString]
        public const string SDeleteConfirm = "ZaldeTix.DBXClientResStrs:SDeleteConfirm";

        /// <summary>
        /// This key and SDeleteConfirm are separate entries. The choice between the two is left to
        /// the caller, because nothing in this class picks a key from a count.
        /// </summary>
        [TResourceKeyString]
        public const string SDeleteConfirmPlural = "ZaldeTix.DBXClientResStrs:SDeleteConfirmPlural";

        [TResourceKeyString]
        public const string SInvalidDataType = "ZaldeTix.DBXClientResStrs:SInvalidDataType";

        [TResourceKeyString]
        public const string SInvalidColumnName = "ZaldeTix.DBXClientResStrs:SInvalidColumnName";

        [TResourceKeyString]
        public const string SAddPropertyTitle = "ZaldeTix.DBXClientResStrs:SAddPropertyTitle";

        [TResourceKeyString]
        public const string SAddPropertyMessage = "ZaldeTix.DBXClientResStrs:SAddPropertyMessage";

        /// <summary>
        /// The value repeats this member name character for character, just as it is spelled.
        /// Renaming the member alone would leave the string, and so the looked-up key, unchanged.
        /// </summary>
        [TResourceKeyString]
        public const string SPropertNameExistsError = "ZaldeTix.DBXClientResStrs:SPropertNameExistsError";

        [TResourceKeyString]
        public const string SConfirmRowChangeLoss = "ZaldeTix.DBXClientResStrs:SConfirmRowChangeLoss";

        [TResourceKeyString]
        public const string SResultsTruncated = "ZaldeTix.DBXClientResStrs:SResultsTruncated";

        [TResourceKeyString]
        public const string SSharedKeyError = "ZaldeTix.DBXClientResStrs:SSharedKeyError";

        [TResourceKeyString]
        public const string SMissingServerSettings = "ZaldeTix.DBXClientResStrs:SMissingServerSettings";

        /// <summary>
        /// This member name starts with a lower-case s, and the value keeps it. A caller must use
        /// this exact constant, because a key typed by hand with an upper-case S is a different
        /// string.
        /// </summary>
        [TResourceKeyString]
        public const string sUnknownCommandType = "ZaldeTix.DBXClientResStrs:sUnknownCommandType";

        [TResourceKeyString]
        public const string SNumberFormatError = "ZaldeTix.DBXClientResStrs:SNumberFormatError";

        /// <summary>
        /// A longer worked length: the name part "SInvalidDatasnapServerContext" is 29 characters
        /// (8 + 8 + 6 + 7), so the full key is 26 + 29 = 55 characters.
        /// </summary>
        [TResourceKeyString]
        public const string SInvalidDatasnapServerContext = "ZaldeTix.DBXClientResStrs:SInvalidDatasnapServerContext";

        [TResourceKeyString]
        public const string SInvalidTunnel = "ZaldeTix.DBXClientResStrs:SInvalidTunnel";

        [TResourceKeyString]
        public const string SProtocolNotSupported = "ZaldeTix.DBXClientResStrs:SProtocolNotSupported";

        [TResourceKeyString]
        public const string SProtocolRestEmpty = "ZaldeTix.DBXClientResStrs:SProtocolRestEmpty";

        [TResourceKeyString]
        public const string SCommandNotSupported = "ZaldeTix.DBXClientResStrs:SCommandNotSupported";

        [TResourceKeyString]
        public const string SProtocolCommandNotSupported = "ZaldeTix.DBXClientResStrs:SProtocolCommandNotSupported";

        [TResourceKeyString]
        public const string SNoServerData = "ZaldeTix.DBXClientResStrs:SNoServerData";

        [TResourceKeyString]
        public const string SUnknownType = "ZaldeTix.DBXClientResStrs:SUnknownType";

        [TResourceKeyString]
        public const string SUnknownTypeName = "ZaldeTix.DBXClientResStrs:SUnknownTypeName";

        [TResourceKeyString]
        public const string SOnGetClassNotSet = "ZaldeTix.DBXClientResStrs:SOnGetClassNotSet";

        [TResourceKeyString]
        public const string SInvalidRequest = "ZaldeTix.DBXClientResStrs:SInvalidRequest";

        [TResourceKeyString]
        public const string SInvalidRequestFormat = "ZaldeTix.DBXClientResStrs:SInvalidRequestFormat";

        [TResourceKeyString]
        public const string STooManyParameters = "ZaldeTix.DBXClientResStrs:STooManyParameters";

        [TResourceKeyString]
        public const string SNotInputParameter = "ZaldeTix.DBXClientResStrs:SNotInputParameter";

        [TResourceKeyString]
        public const string SNoJSONValue = "ZaldeTix.DBXClientResStrs:SNoJSONValue";

        [TResourceKeyString]
        public const string SInvalidInternalCmd = "ZaldeTix.DBXClientResStrs:SInvalidInternalCmd";

        [TResourceKeyString]
        public const string SNoConversionToDBX = "ZaldeTix.DBXClientResStrs:SNoConversionToDBX";

        [TResourceKeyString]
        public const string SNoJSONConversion = "ZaldeTix.DBXClientResStrs:SNoJSONConversion";

        [TResourceKeyString]
        public const string SNoConversionToJSON = "ZaldeTix.DBXClientResStrs:SNoConversionToJSON";

        [TResourceKeyString]
        public const string STooManyInputParams = "ZaldeTix.DBXClientResStrs:STooManyInputParams";

        [TResourceKeyString]
        public const string SNoJSONCmdContent = "ZaldeTix.DBXClientResStrs:SNoJSONCmdContent";

        [TResourceKeyString]
        public const string SPOSTExpected = "ZaldeTix.DBXClientResStrs:SPOSTExpected";

        [TResourceKeyString]
        public const string SJSONArrayExpected = "ZaldeTix.DBXClientResStrs:SJSONArrayExpected";

        [TResourceKeyString]
        public const string SNoSessionFound = "ZaldeTix.DBXClientResStrs:SNoSessionFound";

        [TResourceKeyString]
        public const string SNoSessionInRequest = "ZaldeTix.DBXClientResStrs:SNoSessionInRequest";

        [TResourceKeyString]
        public const string SNoCountParam = "ZaldeTix.DBXClientResStrs:SNoCountParam";

        [TResourceKeyString]
        public const string SCommunicationErr = "ZaldeTix.DBXClientResStrs:SCommunicationErr";

        [TResourceKeyString]
        public const string SWaitFailure = "ZaldeTix.DBXClientResStrs:SWaitFailure";

        [TResourceKeyString]
        public const string SWaitTimeout = "ZaldeTix.DBXClientResStrs:SWaitTimeout";

        [TResourceKeyString]
        public const string SWaitTerminated = "ZaldeTix.DBXClientResStrs:SWaitTerminated";

        [TResourceKeyString]
        public const string SBadParamName = "ZaldeTix.DBXClientResStrs:SBadParamName";

        [TResourceKeyString]
        public const string SConflictQueryParam = "ZaldeTix.DBXClientResStrs:SConflictQueryParam";

        [TResourceKeyString]
        public const string SCannotConvertParam = "ZaldeTix.DBXClientResStrs:SCannotConvertParam";

        [TResourceKeyString]
        public const string SCannotProcessParam = "ZaldeTix.DBXClientResStrs:SCannotProcessParam";

        [TResourceKeyString]
        public const string SJSONValueNotObject = "ZaldeTix.DBXClientResStrs:SJSONValueNotObject";

        [TResourceKeyString]
        public const string SCommandNotImplemented = "ZaldeTix.DBXClientResStrs:SCommandNotImplemented";

        [TResourceKeyString]
        public const string SNoRegisteredCallbackForId = "ZaldeTix.DBXClientResStrs:SNoRegisteredCallbackForId";

        [TResourceKeyString]
        public const string SRegisteredCallbacksExist = "ZaldeTix.DBXClientResStrs:SRegisteredCallbacksExist";

        [TResourceKeyString]
        public const string SAuthenticationFailed = "ZaldeTix.DBXClientResStrs:SAuthenticationFailed";

        [TResourceKeyString]
        public const string SSessionExpiredTitle = "ZaldeTix.DBXClientResStrs:SSessionExpiredTitle";

        [TResourceKeyString]
        public const string SSessionExpiredMsg = "ZaldeTix.DBXClientResStrs:SSessionExpiredMsg";

        [TResourceKeyString]
        public const string SServerClassExists = "ZaldeTix.DBXClientResStrs:SServerClassExists";

        [TResourceKeyString]
        public const string SServerClassMissing = "ZaldeTix.DBXClientResStrs:SServerClassMissing";

        [TResourceKeyString]
        public const string SServerMethodMissing = "ZaldeTix.DBXClientResStrs:SServerMethodMissing";

        [TResourceKeyString]
        public const string SCloseCommands = "ZaldeTix.DBXClientResStrs:SCloseCommands";

        [TResourceKeyString]
        public const string SInvalidCommandHandle = "ZaldeTix.DBXClientResStrs:SInvalidCommandHandle";

        [TResourceKeyString]
        public const string SUnrecognizedCommandType = "ZaldeTix.DBXClientResStrs:SUnrecognizedCommandType";

        [TResourceKeyString]
        public const string SServerMethodExists = "ZaldeTix.DBXClientResStrs:SServerMethodExists";

        [TResourceKeyString]
        public const string SCommandClosed = "ZaldeTix.DBXClientResStrs:SCommandClosed";

        [TResourceKeyString]
        public const string SAuthorizationFail = "ZaldeTix.DBXClientResStrs:SAuthorizationFail";

        [TResourceKeyString]
        public const string SAuthSessionFail = "ZaldeTix.DBXClientResStrs:SAuthSessionFail";

        [TResourceKeyString]
        public const string SRemoteError = "ZaldeTix.DBXClientResStrs:SRemoteError";

        [TResourceKeyString]
        public const string SCommandUnassigned = "ZaldeTix.DBXClientResStrs:SCommandUnassigned";

        [TResourceKeyString]
        public const string SRESTServiceMissing = "ZaldeTix.DBXClientResStrs:SRESTServiceMissing";

        /// <summary>
        /// Like every other value here, this key copies the member name exactly as written, so the
        /// spelling used in code and the spelling looked up are the same string.
        /// </summary>
        [TResourceKeyString]
        public const string SNoCachItem = "ZaldeTix.DBXClientResStrs:SNoCachItem";

        [TResourceKeyString]
        public const string SNoCacheParameter = "ZaldeTix.DBXClientResStrs:SNoCacheParameter";

        [TResourceKeyString]
        public const string SConError = "ZaldeTix.DBXClientResStrs:SConError";

        [TResourceKeyString]
        public const string SProtocolErrorJSON = "ZaldeTix.DBXClientResStrs:SProtocolErrorJSON";

        [TResourceKeyString]
        public const string SProtocolErrorWrite = "ZaldeTix.DBXClientResStrs:SProtocolErrorWrite";

        [TResourceKeyString]
        public const string SProtocolErrorSize = "ZaldeTix.DBXClientResStrs:SProtocolErrorSize";

        [TResourceKeyString]
        public const string SConnectionLost = "ZaldeTix.DBXClientResStrs:SConnectionLost";

        /// <summary>
        /// This is the one member name here without a leading S. The prefix rule does not depend on
        /// that letter, so the key is just the prefix followed by ParameterNotSet.
        /// </summary>
        [TResourceKeyString]
        public const string ParameterNotSet = "ZaldeTix.DBXClientResStrs:ParameterNotSet";

        [TResourceKeyString]
        public const string SNoRegisteredLayer = "ZaldeTix.DBXClientResStrs:SNoRegisteredLayer";

        [TResourceKeyString]
        public const string SConnectionTimeout = "ZaldeTix.DBXClientResStrs:SConnectionTimeout";

        [TResourceKeyString]
        public const string SCommunicationTimeout = "ZaldeTix.DBXClientResStrs:SCommunicationTimeout";

        [TResourceKeyString]
        public const string SNotImplemented = "ZaldeTix.DBXClientResStrs:SNotImplemented";

        [TResourceKeyString]
        public const string SCertExpired = "ZaldeTix.DBXClientResStrs:SCertExpired";

        [TResourceKeyString]
        public const string SCertNotYetValid = "ZaldeTix.DBXClientResStrs:SCertNotYetValid";

        /// <summary>
        /// This constant is declared immediately before GetResourceString. Where a member sits in
        /// the class has no effect on a const value or on whether the method can use it.
        /// </summary>
        [TResourceKeyString]
        public const string SCausedBy = "ZaldeTix.DBXClientResStrs:SCausedBy";

        /// <summary>The text of one of this unit's strings, by its key.</summary>
        public static string GetResourceString(string Key)
        {
            // Hands the whole lookup to the shared library routine, passing this class's Type
            // alongside the key. For example, GetResourceString(SACL) forwards the 30-character
            // string "ZaldeTix.DBXClientResStrs:SACL" unchanged. What is returned for an unknown,
            // empty or null key is decided by that routine, since this method adds no checks. The
            // first call to this method triggers the static constructor below before the method
            // body runs.
            return Elrevia.Delphi.Units.System.GetResourceString(typeof(DBXClientResStrs), Key);
        }

        /// <summary>
        /// These constants follow the method, but their values and attributes follow the same rule
        /// as those above it. They are equally usable from GetResourceString or from any other
        /// caller.
        /// </summary>
        [TResourceKeyString]
        public const string SNeedsPrepare = "ZaldeTix.DBXClientResStrs:SNeedsPrepare";

        [TResourceKeyString]
        public const string SCallbackBadInput = "ZaldeTix.DBXClientResStrs:SCallbackBadInput";

        [TResourceKeyString]
        public const string SBadCallbackParameter = "ZaldeTix.DBXClientResStrs:SBadCallbackParameter";

        [TResourceKeyString]
        public const string SNotEnoughReaders = "ZaldeTix.DBXClientResStrs:SNotEnoughReaders";

        [TResourceKeyString]
        public const string SInvalidMetadataMessageFormat = "ZaldeTix.DBXClientResStrs:SInvalidMetadataMessageFormat";

        [TResourceKeyString]
        public const string SCallbackArgParseError = "ZaldeTix.DBXClientResStrs:SCallbackArgParseError";

        [TResourceKeyString]
        public const string SInvalidCallbackMessageFormat = "ZaldeTix.DBXClientResStrs:SInvalidCallbackMessageFormat";

        [TResourceKeyString]
        public const string SMetadataParseError = "ZaldeTix.DBXClientResStrs:SMetadataParseError";

        /// <summary>
        /// The digit 7 at the end of this member name is kept in the key like any other character.
        /// The casing of "MetaData" here differs from SMetadata and SMetadataItem.
        /// </summary>
        [TResourceKeyString]
        public const string SCannotLoadMetaDataForJds7 = "ZaldeTix.DBXClientResStrs:SCannotLoadMetaDataForJds7";

        [TResourceKeyString]
        public const string SInvalidJSONHeaderByte = "ZaldeTix.DBXClientResStrs:SInvalidJSONHeaderByte";

        [TResourceKeyString]
        public const string SCloseError = "ZaldeTix.DBXClientResStrs:SCloseError";

        [TResourceKeyString]
        public const string SReadError = "ZaldeTix.DBXClientResStrs:SReadError";

        [TResourceKeyString]
        public const string SUnexpectedHeader = "ZaldeTix.DBXClientResStrs:SUnexpectedHeader";

        [TResourceKeyString]
        public const string SKeyNotNull = "ZaldeTix.DBXClientResStrs:SKeyNotNull";

        [TResourceKeyString]
        public const string SSetupFirst = "ZaldeTix.DBXClientResStrs:SSetupFirst";

        [TResourceKeyString]
        public const string SNoSpaceAvailable = "ZaldeTix.DBXClientResStrs:SNoSpaceAvailable";

        [TResourceKeyString]
        public const string SKeyDoNotMatch = "ZaldeTix.DBXClientResStrs:SKeyDoNotMatch";

        [TResourceKeyString]
        public const string SNoReadDataAvailable = "ZaldeTix.DBXClientResStrs:SNoReadDataAvailable";

        [TResourceKeyString]
        public const string SNoWriteDataAvailable = "ZaldeTix.DBXClientResStrs:SNoWriteDataAvailable";

        [TResourceKeyString]
        public const string SFilterNotRegistered = "ZaldeTix.DBXClientResStrs:SFilterNotRegistered";

        [TResourceKeyString]
        public const string SInvalidFilterParameter = "ZaldeTix.DBXClientResStrs:SInvalidFilterParameter";

        [TResourceKeyString]
        public const string SNoConnection = "ZaldeTix.DBXClientResStrs:SNoConnection";

        [TResourceKeyString]
        public const string SNoMatchingFilter = "ZaldeTix.DBXClientResStrs:SNoMatchingFilter";

        /// <summary>
        /// This is the last key in the class. It is immediately followed by the static constructor,
        /// which does not read or change any constant, because const values are fixed at compile
        /// time.
        /// </summary>
        [TResourceKeyString]
        public const string SAzureInvalidAcctKey = "ZaldeTix.DBXClientResStrs:SAzureInvalidAcctKey";
        /// <summary>
        /// Runs once per application domain, before the first call to GetResourceString or gj.
        /// Reading a const field does not start it, because the compiler has already written the
        /// value into the caller.
        /// </summary>
        static DBXClientResStrs()
        {
            // The static constructor's only step. Since gj's body is empty, this call changes no
            // state, and the constructor finishes without touching any key.
            gj();
        }

        /// <summary>
        /// Has an empty body and returns nothing. The static constructor is the only place in this
        /// class that calls it, and calling it from outside first runs that constructor if it has
        /// not run yet.
        /// </summary>
        public static void gj()
        {
        }
    }
}

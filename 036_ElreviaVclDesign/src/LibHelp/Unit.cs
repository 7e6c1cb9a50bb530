/*
 * Holds a flat table of named ushort constants and nothing else: there are no methods and no
 * state, only compile-time values. The values climb in declaration order and fall into separate
 * bands (25000s, 26000s, 27000s, 28000s, 30000s, 51000s). Each band mostly steps by ten, and
 * related entries fill the unit gaps in between. Every value fits well inside the ushort range of
 * 0 to 65535.
 */
namespace Elrevia.Vcl.Design.LibHelp;

using Elrevia.Delphi;

public class Unit
{
  /// <summary>
  /// Because these are C# const fields, each value is copied into the calling assemblies when they
  /// compile, so renumbering one here reaches those callers only after they are rebuilt.
  /// </summary>
  public const ushort hcDFontEditor = 25000;
  public const ushort hcDColorEditor = 25010;
  public const ushort hcDMediaPlayerOpen = 25020;
  public const ushort hcRedirectLinkError = 25030;
  /// <summary>
  /// This sits one above hcRedirectLinkError rather than ten. The same pattern is used wherever
  /// entries share a slot of the step-ten grid, as with 26170 to 26172 and 27270 to 27271.
  /// </summary>
  public const ushort hcRedirectLinkDlg = 25031;
  public const ushort hcDStringListEditor = 26000;
  public const ushort hcDValueListEditor = 26005;
  public const ushort hcDFilterEditor = 26010;
  public const ushort hcDNotebookEditor = 26020;
  public const ushort hcDPictureEditor = 26030;
  public const ushort hcDInputMaskEditor = 26040;
  public const ushort hcDMaskedTextEditor = 26050;
  public const ushort hcDOpenMaskFile = 26060;
  public const ushort hcDColumnsEditor = 26070;
  public const ushort hcDTableIndexEditor = 26080;
  public const ushort hcDTreeViewItemEdit = 26090;
  public const ushort hcDListViewItemEdit = 26100;
  public const ushort hcDListViewColEdit = 26110;
  public const ushort hcDHeaderSectionEdit = 26120;
  public const ushort hcDStatusBarEdit = 26130;
  public const ushort hcDImageListEditor = 26140;
  public const ushort hcDCollectionEditor = 26150;
  public const ushort hcDResponseEditor = 26160;
  public const ushort hcDActionListEditor = 26170;
  public const ushort hcDNewStdAction = 26171;
  public const ushort hcDIconViewItemEdit = 26172;
  /// <summary>
  /// The hcm entries leave the step-ten grid: 26201 to 26206 count up by one, and 26221 and 26222
  /// start a second run. All of them lie above hcDIconViewItemEdit at 26172, so the order stays
  /// ascending.
  /// </summary>
  public const ushort hcmCollectionAdd = 26201;
  public const ushort hcmCollectionDelete = 26202;
  public const ushort hcmCollectionMoveUp = 26203;
  public const ushort hcmCollectionMoveDown = 26204;
  public const ushort hcmCollectionSelectAll = 26205;
  public const ushort hcmCollectionShowButtons = 26206;
  public const ushort hcmDBGridColnAddAllFields = 26221;
  public const ushort hcmDBGridColnRestoreDefaults = 26222;
  public const ushort hcDLoadPicture = 27000;
  public const ushort hcDSavePicture = 27010;
  public const ushort hcDAddNoteBookPage = 27020;
  public const ushort hcDEditNotebookPage = 27030;
  public const ushort hcDStringListLoad = 27040;
  public const ushort hcDStringListSave = 27050;
  public const ushort hcDDDEInfo = 27060;
  public const ushort hcOlePasteSpecial = 27070;
  public const ushort hcOleInsertObject = 27080;
  public const ushort hcOleConvert = 27090;
  public const ushort hcDDataBaseEdit = 27100;
  public const ushort hcDDataSetAdd = 27110;
  public const ushort hcDStoredProcedure = 27120;
  public const ushort hcDDefineField = 27130;
  public const ushort hcDFieldLinksDesign = 27140;
  public const ushort hcDDefineParameter = 27150;
  public const ushort hcDQuery = 27160;
  public const ushort hcDLoadMenuResource = 27170;
  public const ushort hcDSelectReportDir = 27180;
  public const ushort hcDVCSGetFileDir = 27190;
  /// <summary>
  /// 27195 sits halfway between its neighbours 27190 and 27200, so a new entry in this stretch must
  /// avoid it to keep every value unique.
  /// </summary>
  public const ushort hcDVCSGetDir = 27195;
  public const ushort hcDVCSPutSelDir = 27200;
  public const ushort hcDFormExpert = 27210;
  public const ushort hcDUpdateSQL = 27220;
  public const ushort hcDSaveAttributesAs = 27230;
  public const ushort hcDAssociateAttributes = 27240;
  public const ushort hcDAssignClientData = 27250;
  public const ushort hcDAXDataBindings = 27260;
  public const ushort hcDADOConnEdit = 27270;
  public const ushort hcDADOSQLEdit = 27271;
  /// <summary>
  /// The values jump from 27271 to 27500 here, and the three hcDIB entries then step by ten.
  /// </summary>
  public const ushort hcDIBUpdateSQL = 27500;
  public const ushort hcDIBDatabaseEdit = 27510;
  public const ushort hcDIBTransactionEdit = 27520;
  public const ushort hcDataSetDesigner = 28000;
  public const ushort hcMDynamicItem = 28500;
  /// <summary>
  /// The hcMDatabase group starts at 28600 and counts by one up to 28603.
  /// </summary>
  public const ushort hcMDatabase = 28600;
  public const ushort hcMDatabaseExplore = 28601;
  public const ushort hcMDatabaseSQLMon = 28602;
  public const ushort hcMDatabaseFormExpt = 28603;
  /// <summary>
  /// The hcF values run without gaps from 30000 to 30014, so a new one at 30015 would still stay
  /// below hcMMenuDesignerPopup at 30100.
  /// </summary>
  public const ushort hcFAlignToGrid = 30000;
  public const ushort hcFBringToFront = 30001;
  public const ushort hcFSendToBack = 30002;
  public const ushort hcFAlign = 30003;
  public const ushort hcFSize = 30004;
  public const ushort hcFScale = 30005;
  public const ushort hcFTabOrder = 30006;
  public const ushort hcFSaveAsTemplate = 30007;
  public const ushort hcFCreateOrder = 30008;
  public const ushort hcFViewAsText = 30009;
  public const ushort hcFRevert = 30010;
  public const ushort hcFFlipChildren = 30011;
  public const ushort hcFFlipChildrenAll = 30012;
  public const ushort hcFFlipChildrenSelected = 30013;
  public const ushort hcFTextDFM = 30014;
  public const ushort hcMMenuDesignerPopup = 30100;
  public const ushort hcMFormDesignerPopup = 30110;
  /// <summary>
  /// 30130 to 30142 form one run of thirteen consecutive values, and no entry takes 30120.
  /// </summary>
  public const ushort hcMFieldsEditorPopup = 30130;
  public const ushort hcMFEPAddFieldsItem = 30131;
  public const ushort hcMFEPNewFieldItem = 30132;
  public const ushort hcMFEPCut = 30133;
  public const ushort hcMFEPCopy = 30134;
  public const ushort hcMFEPPaste = 30135;
  public const ushort hcMFEPDelete = 30136;
  public const ushort hcMFEPSelectAll = 30137;
  public const ushort hcMFEPRetrieveAttribs = 30138;
  public const ushort hcMFEPSaveAttributes = 30139;
  public const ushort hcMFEPSaveAttrAs = 30140;
  public const ushort hcMFEPAssociateAttr = 30141;
  public const ushort hcMFEPUnAssociateAttr = 30142;
  public const ushort hcDHTMLFileOpen = 30150;
  public const ushort hcDWebPage = 30151;
  public const ushort hcDAddWebComp = 30152;
  public const ushort hcDAddFieldCtrls = 30153;
  public const ushort hcMWebPageEditor = 30154;
  public const ushort hcMHTMLPage = 30155;
  public const ushort hcMWebPageEditorLabels = 30156;
  public const ushort hcDStylesFileOpen = 30157;
  public const ushort hcDNewWebServerWiz = 30158;
  public const ushort hcDDecisionCubeEditor = 30170;
  public const ushort hcDDecisionCubeDimensions = 30171;
  public const ushort hcDDecisionCubeMemoryControl = 30172;
  public const ushort hcDDecisionCubeDesignerOptions = 30173;
  public const ushort hcDDecisionCubeLimits = 30174;
  public const ushort hcDDecisionQueryEditor = 30180;
  public const ushort hcDDecisionQueryDimensions = 30181;
  public const ushort hcDDecisionQuerySQLEditor = 30182;
  /// <summary>
  /// The last band restarts at 51000 after 30182, with no constant anywhere in between, and returns
  /// to steps of ten up to 51090.
  /// </summary>
  public const ushort hcDVCSManageVersionLabels = 51000;
  public const ushort hcDVCSGet = 51010;
  public const ushort hcDVCSGetFile = 51020;
  public const ushort hcDVCSArchiveManager = 51030;
  public const ushort hcDVCSCreateArchive = 51040;
  public const ushort hcDVCSOptions = 51050;
  public const ushort hcDVCSPut = 51060;
  public const ushort hcDVCSPutDir = 51070;
  public const ushort hcDVCSLockArchives = 51080;
  public const ushort hcDVCSUnlockArchives = 51090;
}

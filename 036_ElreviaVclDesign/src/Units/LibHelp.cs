/*
 * Declares a fixed table of named ushort constants grouped into numeric bands, plus a static
 * constructor. The constructor forces the Elrevia.Delphi.Units.System type initializer to run and
 * then calls InitHelpContexts, whose body is empty. Nothing is held at run time: these are C#
 * const values, so each reference to them elsewhere is fixed when that code is compiled.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Design.Units;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Design.Units {
	/// <summary>
	/// Holds only constants and type initialization, and nothing here creates an instance. Because
	/// const values are copied into each caller at compile time, changing a number here takes
	/// effect only in code rebuilt against it. Every value in this class is distinct, so a new
	/// entry has to use a number that is still free.
	/// </summary>
	public sealed class LibHelp {
		/// <summary>
		/// The 25000 band advances in steps of 10 (25000, 25010, 25020), which leaves nine free
		/// values between neighbours, for example 25011 to 25019.
		/// </summary>
		public const ushort hcDFontEditor = 25000;
		public const ushort hcDColorEditor = 25010;
		public const ushort hcDMediaPlayerOpen = 25020;
		/// <summary>
		/// These two differ by one (25030 and 25031), unlike the step of 10 above them, so no value
		/// fits between them.
		/// </summary>
		public const ushort hcRedirectLinkError = 25030;
		public const ushort hcRedirectLinkDlg = 25031;
		/// <summary>
		/// The 26000 band opens with a step of 5 (26000, 26005) and then uses steps of 10 from
		/// 26010 up to 26170.
		/// </summary>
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
		/// <summary>
		/// 26171 and 26172 follow 26170 directly, so the first free value after this run is 26173.
		/// </summary>
		public const ushort hcDNewStdAction = 26171;
		public const ushort hcDIconViewItemEdit = 26172;
		/// <summary>
		/// A separate run of consecutive values, 26201 through 26206, follows. It leaves 26173 to
		/// 26200 unassigned and is followed by a gap before 26221 and 26222.
		/// </summary>
		public const ushort hcmCollectionAdd = 26201;
		public const ushort hcmCollectionDelete = 26202;
		public const ushort hcmCollectionMoveUp = 26203;
		public const ushort hcmCollectionMoveDown = 26204;
		public const ushort hcmCollectionSelectAll = 26205;
		public const ushort hcmCollectionShowButtons = 26206;
		public const ushort hcmDBGridColnAddAllFields = 26221;
		public const ushort hcmDBGridColnRestoreDefaults = 26222;
		/// <summary>
		/// The 27000 band uses steps of 10 up to 27180, then steps of 5 for 27190, 27195 and 27200,
		/// and then returns to 10.
		/// </summary>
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
		public const ushort hcDVCSGetDir = 27195;
		public const ushort hcDVCSPutSelDir = 27200;
		public const ushort hcDFormExpert = 27210;
		public const ushort hcDUpdateSQL = 27220;
		public const ushort hcDSaveAttributesAs = 27230;
		public const ushort hcDAssociateAttributes = 27240;
		public const ushort hcDAssignClientData = 27250;
		public const ushort hcDAXDataBindings = 27260;
		/// <summary>
		/// 27270 and 27271 are adjacent, and the band then jumps to 27500, 27510 and 27520, leaving
		/// 27272 to 27499 free.
		/// </summary>
		public const ushort hcDADOConnEdit = 27270;
		public const ushort hcDADOSQLEdit = 27271;
		public const ushort hcDIBUpdateSQL = 27500;
		public const ushort hcDIBDatabaseEdit = 27510;
		public const ushort hcDIBTransactionEdit = 27520;
		/// <summary>
		/// 28000, 28500 and the consecutive run 28600 to 28603 are the only values between 27520
		/// and 30000.
		/// </summary>
		public const ushort hcDataSetDesigner = 28000;
		public const ushort hcMDynamicItem = 28500;
		public const ushort hcMDatabase = 28600;
		public const ushort hcMDatabaseExplore = 28601;
		public const ushort hcMDatabaseSQLMon = 28602;
		public const ushort hcMDatabaseFormExpt = 28603;
		/// <summary>
		/// 30000 through 30014 are consecutive, so 30015 to 30099 are the free values before 30100.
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
		/// 30130 to 30142 run without gaps. The band then resumes with the consecutive runs 30150
		/// to 30158, 30170 to 30174 and 30180 to 30182.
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
		/// The last band steps by 10 from 51000 to 51090. Its highest value is still well inside
		/// the ushort range of 0 to 65535, and a constant above 65535 would not compile as a
		/// ushort.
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
		/// <summary>
		/// Forces initialization of this type and then of Elrevia.Delphi.Units.System before
		/// InitHelpContexts runs. The call on LibHelp itself comes while its own type initializer
		/// is already running on this thread, and the runtime returns from such a call without
		/// running it again.
		/// </summary>
		static LibHelp() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibHelp).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitHelpContexts();
		}
		/// <summary>
		/// Called once, as the last step of the static constructor. Its body is empty, so any setup
		/// added here would run after the System type initializer has completed.
		/// </summary>
		public static void InitHelpContexts() {
		}
	}		
}

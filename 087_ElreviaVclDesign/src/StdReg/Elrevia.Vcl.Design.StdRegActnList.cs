/*
 * Builds the design-time tree nodes (sprigs) for action lists and holds several units of resource
 * keys and settings. A contained action's sprig finds the sprig of its action list, then files
 * itself under a category sprig for its category, creating that sprig the first time the category
 * is seen. Actions with matching category keys share one category sprig. Dragging an action sprig
 * onto a category or onto another action of the same list changes the action's category or
 * position. The other units each run Init from a static constructor; only ToolWnds does work
 * there, loading toolbar and button pixel sizes from resources with numeric fallbacks.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Design.TreeIntf;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using DelphiSystem = Elrevia.Delphi.Units.System;
namespace Elrevia.Vcl.Design.StdReg
{
	internal partial class TCustomActionListSprig : TComponentSprig
	{
		/// <summary>
		/// These constructors only forward to TComponentSprig; the sprig keeps no state of its own.
		/// </summary>
		public TCustomActionListSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		public TCustomActionListSprig(System.MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
		{
		}
		public TCustomActionListSprig()
		{
		}
	}
	internal partial class TContainedActionSprig : TComponentSprig
	{
		/// <summary>
		/// Requires Item to be a TContainedAction, since AAction is dereferenced at once. If
		/// SeekParent finds no sprig for the action list, nothing is attached and the action is not
		/// filed under any category.
		/// </summary>
		public override void FigureParent()
		{
			TContainedAction AAction = Item as TContainedAction;
			TSprig Actions = base.SeekParent(AAction.ActionList, false);
			if (Actions != null)
			{
				// The lookup key is built the same way as TActionCategorySprig.UniqueName, which
				// is what lets Find return an existing category sprig instead of creating a second
				// one for the same category.
				TSprig Categories = Actions.Find(Unit.GetKeyString(AAction.Category), false);
				if (Categories == null)
				{
					// The category sprig wraps no component, hence the null item; it is identified
					// only by the two fields set next. Its Caption and UniqueName read Category,
					// and its FigureParent reads ActionList.
					Categories = Actions.Add(new TActionCategorySprig(null));
					(Categories as TActionCategorySprig).ActionList = AAction.ActionList;
					(Categories as TActionCategorySprig).Category = AAction.Category;
				}
				// Whether the category sprig was found or just created, the action sprig becomes
				// its child.
				Categories.Add(this);
			}
		}
		/// <summary>
		/// Returns true only when the drop is handled. On a category sprig it changes the action's
		/// category; on another action sprig it moves the action to that action's position and
		/// adopts its category. Any other target is refused and nothing changes.
		/// </summary>
		public override bool DragDropTo(TSprig AItem)
		{
			bool Result = false;
			if (AItem is TActionCategorySprig)
			{
				{
					// Categories compare case-insensitively, so dropping an action in "File" onto
					// a category named "file" returns false and leaves the category as it is.
					Result = !Elrevia.Vcl.Units.SysUtils.AnsiSameText((AItem as TActionCategorySprig).Category, (Item as TContainedAction).Category);
					if (Result)
                        (Item as TContainedAction).Category = (AItem as TActionCategorySprig).Category;
				}
			}
			else
			{
				{
					if (AItem is TContainedActionSprig)
					{
						// Dropping onto an action always reports success, even when the two
						// already share index and category.
						Result = true;
						(Item as TContainedAction).Index = (AItem.Item as TContainedAction).Index;
						// Index is assigned before Category. Example: dropping an action at Index
						// 5 in "Edit" onto one at Index 2 in "File" sets its Index to 2 and then
						// its Category to "File".
						if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText((Item as TContainedAction).Category, (AItem.Item as TContainedAction).Category))
							(Item as TContainedAction).Category = (AItem.Item as TContainedAction).Category;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Accepts a drag target only if it is a category sprig or an action sprig whose action
		/// list is the same object as this action's list. This keeps actions from being dropped
		/// into another list.
		/// </summary>
		public override bool DragOverTo(TSprig AItem)
		{
			bool Result;
			// Read as: refuse unless the target is a category of the same list or an action of the
			// same list. The list comparison is by reference.
			if ((!(AItem is TActionCategorySprig) || (AItem as TActionCategorySprig).ActionList != (Item as TContainedAction).ActionList) && (!(AItem is TContainedActionSprig) || (AItem.Item as TContainedAction).ActionList != (Item as TContainedAction).ActionList))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}
		/// <summary>
		/// Reports the action's position within its action list, the same Index that DragDropTo
		/// copies from the target action.
		/// </summary>
		public override int ItemIndex()
		{
			return (Item as TContainedAction).Index;
		}
		public TContainedActionSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		public TContainedActionSprig(System.MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
		{
		}
		public TContainedActionSprig()
		{
		}
	}
	/// <summary>
	/// Groups the actions of one action list that share a category. It is created by
	/// TContainedActionSprig.FigureParent rather than from a component.
	/// </summary>
	internal class TActionCategorySprig : TTransientCollectionSprig
	{
		/// <summary>
		/// The list whose actions this node groups. DragOverTo compares it by reference with the
		/// dragged action's list.
		/// </summary>
		internal TCustomActionList ActionList;
		/// <summary>
		/// Category text as taken from the first action that created the node. It may be null or
		/// empty for actions without a category.
		/// </summary>
		internal string Category;
		/// <summary>
		/// Must use the same key function as the Find call in TContainedActionSprig.FigureParent.
		/// Otherwise each action would create its own category node.
		/// </summary>
		protected override string UniqueName()
		{
			return Unit.GetKeyString(Category);
		}
		/// <summary>
		/// An empty or null category is shown with a localized "no category" caption loaded by
		/// resource key instead of a blank label.
		/// </summary>
		public override string Caption()
		{
			string Result = Category;
			if (Result == null || Result.Length == 0)
				Result = DelphiSystem.LoadStr(typeof(Unit), "Elrevia.Vcl.Design.StdReg:SActionNoCategory");
			return Result;
		}
		/// <summary>
		/// The category node is placed under the sprig of its action list, found through
		/// SeekParent.
		/// </summary>
		public override void FigureParent()
		{
			base.SeekParent(ActionList, false);
		}
		/// <summary>
		/// Returns true for every category node, matching ItemIndex on the action sprigs, which
		/// gives each action's place in its list.
		/// </summary>
		public override bool SortByIndex()
		{
			return true;
		}
		public TActionCategorySprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		public TActionCategorySprig()
		{
		}
	}
}
namespace Elrevia.Vcl.Design.ActnDrag
{
	/// <summary>
	/// Holds no members beyond an Init that does nothing. The static constructor only calls it.
	/// </summary>
	public class Unit
	{
		static Unit()
		{
			Init();
		}
		public static void Init()
		{
		}
	}
}
namespace Elrevia.Vcl.Design.ToolWnds
{
	/// <summary>
	/// Holds toolbar and button sizes in pixels, each read from a localizable resource string with
	/// a built-in fallback.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Each key names a resource entry in the form "unit:identifier". LoadStr resolves it to
		/// text at run time.
		/// </summary>
		[TResourceKeyString]
		public const string sSmallToolbarSize = "Elrevia.Vcl.Design.ToolWnds:sSmallToolbarSize";
		[TResourceKeyString]
		public const string sSmallButtonHeight = "Elrevia.Vcl.Design.ToolWnds:sSmallButtonHeight";
		[TResourceKeyString]
		public const string sSmallButtonWidth = "Elrevia.Vcl.Design.ToolWnds:sSmallButtonWidth";
		[TResourceKeyString]
		public const string sLargeToolbarSize = "Elrevia.Vcl.Design.ToolWnds:sLargeToolbarSize";
		[TResourceKeyString]
		public const string sLargeButtonHeight = "Elrevia.Vcl.Design.ToolWnds:sLargeButtonHeight";
		[TResourceKeyString]
		public const string sLargeButtonWidth = "Elrevia.Vcl.Design.ToolWnds:sLargeButtonWidth";
		/// <summary>
		/// A static constructor runs before any static member is accessed. Because of that, these
		/// fields already hold the loaded values when first read.
		/// </summary>
		internal static int SmallToolbarSize;
		internal static int SmallButtonHeight;
		internal static int SmallButtonWidth;
		internal static int LargeToolbarSize;
		internal static int LargeButtonHeight;
		internal static int LargeButtonWidth;
		static Unit()
		{
			Init();
		}
		/// <summary>
		/// StrToIntDef returns the default whenever the loaded text is not a valid integer. For
		/// example, if the sSmallToolbarSize entry holds non-numeric text, SmallToolbarSize becomes
		/// 30. The other five sizes follow the same rule with their own defaults.
		/// </summary>
		internal static void InitPixelsSizes()
		{
			SmallToolbarSize = Elrevia.Vcl.Units.SysUtils.StrToIntDef(DelphiSystem.LoadStr(typeof(Unit), sSmallToolbarSize), 30);
			SmallButtonHeight = Elrevia.Vcl.Units.SysUtils.StrToIntDef(DelphiSystem.LoadStr(typeof(Unit), sSmallButtonHeight), 22);
			SmallButtonWidth = Elrevia.Vcl.Units.SysUtils.StrToIntDef(DelphiSystem.LoadStr(typeof(Unit), sSmallButtonWidth), 23);
			LargeToolbarSize = Elrevia.Vcl.Units.SysUtils.StrToIntDef(DelphiSystem.LoadStr(typeof(Unit), sLargeToolbarSize), 44);
			LargeButtonHeight = Elrevia.Vcl.Units.SysUtils.StrToIntDef(DelphiSystem.LoadStr(typeof(Unit), sLargeButtonHeight), 36);
			LargeButtonWidth = Elrevia.Vcl.Units.SysUtils.StrToIntDef(DelphiSystem.LoadStr(typeof(Unit), sLargeButtonWidth), 56);
		}
		/// <summary>
		/// Being public, Init can be called again later to reload all six sizes from the current
		/// resources.
		/// </summary>
		public static void Init()
		{
			InitPixelsSizes();
		}
	}
}
namespace Elrevia.Vcl.Design.DsnConst
{
	/// <summary>
	/// Holds design-time string resource keys. Each attributed constant is a "unit:identifier" key
	/// to be passed to LoadStr, not display text.
	/// </summary>
	public class Unit
	{
		[TResourceKeyString]
		public const string SFilterName = "Elrevia.Vcl.Design.DsnConst:SFilterName";
		[TResourceKeyString]
		public const string SFilter = "Elrevia.Vcl.Design.DsnConst:SFilter";
		[TResourceKeyString]
		public const string SNewPage = "Elrevia.Vcl.Design.DsnConst:SNewPage";
		[TResourceKeyString]
		public const string SNextPage = "Elrevia.Vcl.Design.DsnConst:SNextPage";
		[TResourceKeyString]
		public const string SPrevPage = "Elrevia.Vcl.Design.DsnConst:SPrevPage";
		[TResourceKeyString]
		public const string SDeletePage = "Elrevia.Vcl.Design.DsnConst:SDeletePage";
		[TResourceKeyString]
		public const string SNextFrame = "Elrevia.Vcl.Design.DsnConst:SNextFrame";
		[TResourceKeyString]
		public const string SPrevFrame = "Elrevia.Vcl.Design.DsnConst:SPrevFrame";
		[TResourceKeyString]
		public const string srStandard = "Elrevia.Vcl.Design.DsnConst:srStandard";
		[TResourceKeyString]
		public const string srAdditional = "Elrevia.Vcl.Design.DsnConst:srAdditional";
		[TResourceKeyString]
		public const string srDialogs = "Elrevia.Vcl.Design.DsnConst:srDialogs";
		[TResourceKeyString]
		public const string srSystem = "Elrevia.Vcl.Design.DsnConst:srSystem";
		[TResourceKeyString]
		public const string srTools = "Elrevia.Vcl.Design.DsnConst:srTools";
		[TResourceKeyString]
		public const string srList = "Elrevia.Vcl.Design.DsnConst:srList";
		[TResourceKeyString]
		public const string srWin95 = "Elrevia.Vcl.Design.DsnConst:srWin95";
		[TResourceKeyString]
		public const string srCommonControls = "Elrevia.Vcl.Design.DsnConst:srCommonControls";
		[TResourceKeyString]
		public const string srComPlus = "Elrevia.Vcl.Design.DsnConst:srComPlus";
		[TResourceKeyString]
		public const string SStatusBarPanelEdit = "Elrevia.Vcl.Design.DsnConst:SStatusBarPanelEdit";
		[TResourceKeyString]
		public const string SHeaderSectionEdit = "Elrevia.Vcl.Design.DsnConst:SHeaderSectionEdit";
		[TResourceKeyString]
		public const string SCoolBarBandEdit = "Elrevia.Vcl.Design.DsnConst:SCoolBarBandEdit";
		[TResourceKeyString]
		public const string SNewToolButton = "Elrevia.Vcl.Design.DsnConst:SNewToolButton";
		[TResourceKeyString]
		public const string SNewToolSeparator = "Elrevia.Vcl.Design.DsnConst:SNewToolSeparator";
		[TResourceKeyString]
		public const string STabControlTabsEdit = "Elrevia.Vcl.Design.DsnConst:STabControlTabsEdit";
		[TResourceKeyString]
		public const string STreeColumnsEditor = "Elrevia.Vcl.Design.DsnConst:STreeColumnsEditor";
		[TResourceKeyString]
		public const string STreeItemsEditor = "Elrevia.Vcl.Design.DsnConst:STreeItemsEditor";
		[TResourceKeyString]
		public const string SListColumnsEditor = "Elrevia.Vcl.Design.DsnConst:SListColumnsEditor";
		[TResourceKeyString]
		public const string SListItemsEditor = "Elrevia.Vcl.Design.DsnConst:SListItemsEditor";
		[TResourceKeyString]
		public const string SInvalidSampleMask = "Elrevia.Vcl.Design.DsnConst:SInvalidSampleMask";
		[TResourceKeyString]
		public const string SInputMaskEditor = "Elrevia.Vcl.Design.DsnConst:SInputMaskEditor";
		[TResourceKeyString]
		public const string SMaskTextEditor = "Elrevia.Vcl.Design.DsnConst:SMaskTextEditor";
		[TResourceKeyString]
		public const string SPropertiesVerb = "Elrevia.Vcl.Design.DsnConst:SPropertiesVerb";
		[TResourceKeyString]
		public const string SDeleteColumnsQuestion = "Elrevia.Vcl.Design.DsnConst:SDeleteColumnsQuestion";
		[TResourceKeyString]
		public const string SImageListEditor = "Elrevia.Vcl.Design.DsnConst:SImageListEditor";
		[TResourceKeyString]
		public const string SImageListEditorCaption = "Elrevia.Vcl.Design.DsnConst:SImageListEditorCaption";
		[TResourceKeyString]
		public const string SOpenGIFTitle = "Elrevia.Vcl.Design.DsnConst:SOpenGIFTitle";
		[TResourceKeyString]
		public const string SClxAnimationFilter = "Elrevia.Vcl.Design.DsnConst:SClxAnimationFilter";
		[TResourceKeyString]
		public const string SOpenAVITitle = "Elrevia.Vcl.Design.DsnConst:SOpenAVITitle";
		[TResourceKeyString]
		public const string SAnimationFilter = "Elrevia.Vcl.Design.DsnConst:SAnimationFilter";
		[TResourceKeyString]
		public const string SInsertObjectVerb = "Elrevia.Vcl.Design.DsnConst:SInsertObjectVerb";
		[TResourceKeyString]
		public const string SPasteSpecialVerb = "Elrevia.Vcl.Design.DsnConst:SPasteSpecialVerb";
		[TResourceKeyString]
		public const string SCopyObjectVerb = "Elrevia.Vcl.Design.DsnConst:SCopyObjectVerb";
		[TResourceKeyString]
		public const string SDeleteObjectVerb = "Elrevia.Vcl.Design.DsnConst:SDeleteObjectVerb";
		[TResourceKeyString]
		public const string SObjectPropertiesVerb = "Elrevia.Vcl.Design.DsnConst:SObjectPropertiesVerb";
		[TResourceKeyString]
		public const string SDdeEmptyConnection = "Elrevia.Vcl.Design.DsnConst:SDdeEmptyConnection";
		[TResourceKeyString]
		public const string SUntitled = "Elrevia.Vcl.Design.DsnConst:SUntitled";
		[TResourceKeyString]
		public const string SDdeErr = "Elrevia.Vcl.Design.DsnConst:SDdeErr";
		[TResourceKeyString]
		public const string SDdeConvErr = "Elrevia.Vcl.Design.DsnConst:SDdeConvErr";
		[TResourceKeyString]
		public const string SDdeMemErr = "Elrevia.Vcl.Design.DsnConst:SDdeMemErr";
		[TResourceKeyString]
		public const string SDdeNoConnect = "Elrevia.Vcl.Design.DsnConst:SDdeNoConnect";
		[TResourceKeyString]
		public const string SAddImagesTitle = "Elrevia.Vcl.Design.DsnConst:SAddImagesTitle";
		[TResourceKeyString]
		public const string SImageListGraphicUnsupported = "Elrevia.Vcl.Design.DsnConst:SImageListGraphicUnsupported";
		[TResourceKeyString]
		public const string SImageListDivide = "Elrevia.Vcl.Design.DsnConst:SImageListDivide";
		[TResourceKeyString]
		public const string SControlInService = "Elrevia.Vcl.Design.DsnConst:SControlInService";
		[TResourceKeyString]
		public const string SNewServiceProjectDescription = "Elrevia.Vcl.Design.DsnConst:SNewServiceProjectDescription";
		[TResourceKeyString]
		public const string SNewServiceProjectName = "Elrevia.Vcl.Design.DsnConst:SNewServiceProjectName";
		[TResourceKeyString]
		public const string SNewServiceModuleDescription = "Elrevia.Vcl.Design.DsnConst:SNewServiceModuleDescription";
		[TResourceKeyString]
		public const string SNewServiceModuleName = "Elrevia.Vcl.Design.DsnConst:SNewServiceModuleName";
		[TResourceKeyString]
		public const string SNewGalleryPage = "Elrevia.Vcl.Design.DsnConst:SNewGalleryPage";
		[TResourceKeyString]
		public const string SActionListEdit = "Elrevia.Vcl.Design.DsnConst:SActionListEdit";
		[TResourceKeyString]
		public const string SActionListEditorCaption = "Elrevia.Vcl.Design.DsnConst:SActionListEditorCaption";
		[TResourceKeyString]
		public const string SActionManagerEdit = "Elrevia.Vcl.Design.DsnConst:SActionManagerEdit";
		[TResourceKeyString]
		public const string SActionCategoryNone = "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone";
		[TResourceKeyString]
		public const string SActionCategoryAll = "Elrevia.Vcl.Design.DsnConst:SActionCategoryAll";
		[TResourceKeyString]
		public const string SNewAction = "Elrevia.Vcl.Design.DsnConst:SNewAction";
		[TResourceKeyString]
		public const string SNewActionHint = "Elrevia.Vcl.Design.DsnConst:SNewActionHint";
		[TResourceKeyString]
		public const string STestDialog = "Elrevia.Vcl.Design.DsnConst:STestDialog";
		[TResourceKeyString]
		public const string SWindowCategory = "Elrevia.Vcl.Design.DsnConst:SWindowCategory";
		[TResourceKeyString]
		public const string SFileCategory = "Elrevia.Vcl.Design.DsnConst:SFileCategory";
		[TResourceKeyString]
		public const string SDialogCategory = "Elrevia.Vcl.Design.DsnConst:SDialogCategory";
		[TResourceKeyString]
		public const string SSearchCategory = "Elrevia.Vcl.Design.DsnConst:SSearchCategory";
		[TResourceKeyString]
		public const string SEditCategory = "Elrevia.Vcl.Design.DsnConst:SEditCategory";
		[TResourceKeyString]
		public const string SHelpCategory = "Elrevia.Vcl.Design.DsnConst:SHelpCategory";
		[TResourceKeyString]
		public const string STabCategory = "Elrevia.Vcl.Design.DsnConst:STabCategory";
		[TResourceKeyString]
		public const string SListCategory = "Elrevia.Vcl.Design.DsnConst:SListCategory";
		[TResourceKeyString]
		public const string SInternetCategory = "Elrevia.Vcl.Design.DsnConst:SInternetCategory";
		[TResourceKeyString]
		public const string SFormat = "Elrevia.Vcl.Design.DsnConst:SFormat";
		[TResourceKeyString]
		public const string SNoUnusedColors = "Elrevia.Vcl.Design.DsnConst:SNoUnusedColors";
		[TResourceKeyString]
		public const string SDeleteToolbar = "Elrevia.Vcl.Design.DsnConst:SDeleteToolbar";
		[TResourceKeyString]
		public const string SOpenXMLTitle = "Elrevia.Vcl.Design.DsnConst:SOpenXMLTitle";
		[TResourceKeyString]
		public const string SXMLFilter = "Elrevia.Vcl.Design.DsnConst:SXMLFilter";
		[TResourceKeyString]
		public const string SSelectDir = "Elrevia.Vcl.Design.DsnConst:SSelectDir";
		[TResourceKeyString]
		public const string SOpenDialogFilter = "Elrevia.Vcl.Design.DsnConst:SOpenDialogFilter";
		/// <summary>
		/// These three constants have no TResourceKeyString attribute, so they are plain literal
		/// values rather than keys to look up.
		/// </summary>
		public const string SIniEditorsName = "Property Editors";
		public const string SIniEditMaskName = "EditMaskFile";
		public const string SIniEditMaskExt = ".dem";
		/// <summary>
		/// Init is empty, so loading this class only makes the constants available. It reads no
		/// resources up front.
		/// </summary>
		static Unit()
		{
			Init();
		}
		public static void Init()
		{
		}
	}
}
namespace Elrevia.Vcl.Design.NewStdAc
{
	/// <summary>
	/// Holds only a static constructor that calls an Init with no body.
	/// </summary>
	public class Unit
	{
		static Unit()
		{
			Init();
		}
		public static void Init()
		{
		}
	}
}
namespace Elrevia.Vcl.Design.StdConst
{
	/// <summary>
	/// Holds two resource keys for messages about ancestors, resolved through LoadStr like the
	/// other units' keys.
	/// </summary>
	public class Unit
	{
		[TResourceKeyString]
		public const string SCantDeleteAncestor = "Elrevia.Vcl.Design.StdConst:SCantDeleteAncestor";
		[TResourceKeyString]
		public const string SCantAddToAncestor = "Elrevia.Vcl.Design.StdConst:SCantAddToAncestor";
		static Unit()
		{
			Init();
		}
		public static void Init()
		{
		}
	}
}

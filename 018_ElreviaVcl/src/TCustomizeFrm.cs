/*
 * Runs the customize dialog for an action manager. It lists the manager's action bars with check
 * boxes, groups actions into categories, and lets the user drag single actions, whole categories
 * or separators onto bars, and change bar options. Setting ActionManager clears the category list,
 * subscribes to the manager's free notification and fills ListCombo. Each time the form becomes
 * visible, UpdateDialog rebuilds CatList through AddAction and ActionBarList through
 * FindActionBars. Each CatList entry owns a TStringList whose objects are actions; CatListClick
 * copies the selected one into the owner-drawn ActionsList. Notification removes destroyed
 * actions, bars or the manager from these lists.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	using CreateNewKind = TCustomForm.__n0be0df517a220723ab663310;

	/// <summary>
	/// Delphi class TCustomizeFrm
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.CustomizeDlg")]
	public partial class TCustomizeFrm : TForm
	{
		/// <summary>
		/// Win32 flag values passed to DrawText, DrawEdge, PatBlt and ImageList_DrawEx in
		/// ActionsListDrawItem.
		/// </summary>
		private const uint DT_RIGHT = 0x2;
		private const uint DT_VCENTER = 0x4;
		private const uint DT_SINGLELINE = 0x20;
		private const uint BDR_RAISEDINNER = 0x4;
		private const uint BF_RECT = 0xF;
		private const uint BF_MIDDLE = 0x800;
		private const uint DSTINVERT = 0x00550009;
		private const uint ILD_NORMAL = 0;
		/// <summary>
		/// Passed as the foreground colour argument of ImageList_DrawEx when action glyphs are
		/// drawn.
		/// </summary>
		private const uint NoneColor = 0x1FFFFFFF;

		public TButton CloseBtn;
		public TPageControl Tabs;
		public TTabSheet ToolbarsTab;
		public TTabSheet ActionsTab;
		public TTabSheet OptionsTab;
		public TLabel ToolbarsLbl;
		public TCheckListBox ActionBarList;
		public TButton ResetBtn;
		public TPopupMenu CloseMenu;
		public TMenuItem CloseItem;
		public TLabel PersonalizeLbl;
		public TBevel OptionsBevel2;
		public TCheckBox RecentlyUsedChk;
		public TButton ResetUsageBtn;
		public TCheckBox LargeIconsChk;
		public TCheckBox ShowTipsChk;
		public TCheckBox ShortCutTipsChk;
		public TBevel OptionsBevel1;
		public TLabel OtherLbl;
		public TImageList ActionImages;
		public TLabel Label1;
		public TComboBox MenuAnimationStyles;
		public TLabel InfoLbl;
		public TGroupBox DescGroupBox;
		public TLabel HintLbl;
		public TLabel ActionsCatLbl;
		public TListBox CatList;
		public TListBox ActionsList;
		public TLabel ActionsActionsLbl;
		public TActionList ActionList1;
		public TAction ResetActn;
		public TAction CloseActn;
		public TAction ResetUsageDataActn;
		public TAction RecentlyUsedActn;
		public TAction FullMenusActn;
		public TAction ShowHintsActn;
		public TAction ShowShortCutsInTipsActn;
		public TPanel ListPanel;
		public TPanel ComboPanel;
		public TComboBox ListCombo;
		public TAction ApplyToAllActn;
		public TGroupBox CaptionOptionsGrp;
		public TCheckBox ApplyToAllChk;
		public TLabel Label4;
		public TAction LargeIconsActn;
		public TComboBox CaptionOptionsCombo;
		public TLabel Label2;
		public TButton SeparatorBtn;
		/// <summary>
		/// Action bar item that SeparatorBtnStartDrag creates on first use. It is added to the
		/// manager's ActionBars once and then reused to hold each separator client it makes.
		/// </summary>
		internal TActionBarItem FScratchBar;
		/// <summary>
		/// Backing field of ActionManager; Notification sets it to null when the manager is freed.
		/// </summary>
		internal TCustomActionManager FActionManager;
		/// <summary>
		/// Backing field of ActiveActionList. When null, UpdateDialog lists the manager's actions
		/// plus those of every assigned linked list.
		/// </summary>
		internal TCustomActionList FActiveActionList;

		static TCustomizeFrm()
		{
			// Makes the static constructor of the CustomizeDlg unit class run before any form
			// exists, so shared data such as TextColor is ready when items are drawn.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (Elrevia.Vcl.Units.CustomizeDlg).TypeHandle);
		}
		public TCustomizeFrm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Overload exposed under the name CreateNew; Dummy and x are passed unchanged to the base
		/// constructor.
		/// </summary>
		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TCustomizeFrm(System.ComponentModel.Component AOwner, int Dummy = 0, CreateNewKind x = 0) : base(AOwner, Dummy, x)
		{
		}

		/// <summary>
		/// Loads a localized string from the Consts unit by key. The "no category" and "all
		/// actions" names are built and compared through it, so they follow the current language.
		/// </summary>
		private static string ResString(string Key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), Key);
		}

		/// <summary>
		/// True when the odSelected flag is set in State, whatever other flags are present.
		/// </summary>
		private bool IsItemSelected(TOwnerDrawState State)
		{
			return (State & TOwnerDrawState.odSelected) != 0;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.CatListClick
		/// </summary>
		public void CatListClick(System.Object Sender)
		{
			
			// With an empty list or no selection, ActionsList and the hint keep their current
			// contents.
			if ((CatList.Items.Count == 0) || (CatList.ItemIndex == -1))
				return;
			// The object of each category entry is the TStringList built by AddAction; Assign
			// replaces ActionsList's items with its entries and their actions.
			if (CatList.Items.get_Objects(CatList.ItemIndex) != null)
				this.ActionsList.Items.Assign(CatList.Items.get_Objects(CatList.ItemIndex) as TStringList);
			// Cleared first so no hint from the previous category remains if the new list is
			// empty.
			this.HintLbl.Caption = "";
			if (this.ActionsList.Items.Count > 0)
				{
				// Sets both the focused index and the selection flag, because ActionsListStartDrag
				// reads get_Selected. It then shows the hint of the first action.
				this.ActionsList.ItemIndex = 0;
				((TCustomListBox)(this.ActionsList)).set_Selected(0, true);
				this.ActionsListClick(Sender);
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionsListStartDrag
		/// </summary>
		public void ActionsListStartDrag(System.Object Sender, ref TDragObject DragObject)
		{
			int dummy;
			int i;
			
			// Without a focused item no drag object is created, and DragObject keeps the value it
			// came in with.
			if ((ActionsList.Items.Count == 0) || (ActionsList.ItemIndex == -1))
				return;
			DragObject = new TActionDragObject();
			(DragObject as TActionDragObject).ActionManager = this.ActionManager;
			// Adds each selected action, so a multi-selection is dragged together. With 3 items
			// dummy is 2, and the loop runs for i = 0, 1, 2 and stops at i = 3.
			dummy = ActionsList.Items.Count - 1;
			i = 0;
			if (dummy >= i)
				{
				do
					{
					if (((TCustomListBox)(ActionsList)).get_Selected(i))
						(DragObject as TActionDragObject).AddAction(ActionsList.Items.get_Objects(i) as TCustomAction);
					i++;
					}
				while (!(i == dummy+1));
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionsListDrawItem
		/// </summary>
		public void ActionsListDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			TCustomAction action;
			TCustomImageList images;
			TColor AColor;
			TRect rcImage;
			TRect ADrawRect;
			string text;
			// Nothing is painted when there is no manager or the list is empty.
			if ((this.ActionManager == null) || (ActionsList.Items.Count == 0))
				return;
			// TextColor is indexed 1 for a selected item and 0 otherwise.
			this.Canvas.Font.Color = Elrevia.Vcl.Units.CustomizeDlg.TextColor[(this.IsItemSelected(State))?1:0];
			if (this.IsItemSelected(State))
				((TCustomListBox)(this.ActionsList)).Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clHighlight;
			else
				((TCustomListBox)(this.ActionsList)).Canvas.Brush.Color = this.ActionsList.Color;
			((TCustomListBox)(this.ActionsList)).Canvas.FillRect(Rect);
			// Items whose object is not a TCustomAction get only the filled background.
			action = null;
			if (ActionsList.Items.get_Objects(Index) is TCustomAction)
				action = ActionsList.Items.get_Objects(Index) as TCustomAction;
			if (action != null)
				{
				ADrawRect = Rect;
				// Glyphs come from the image list of the action's own action list, not from the
				// manager's Images.
				if (((TContainedAction)(action)).ActionList.Images != null)
					{
					// ImageIndex must lie in 0..Count-1; with 10 images, index 10 or -1 draws no
					// glyph, but the text is still indented below.
					if ((ActionsList.Items.get_Objects(Index) is TCustomAction) && (action.ImageIndex > -1) && (action.ImageIndex < ((TContainedAction)(action)).ActionList.Images.Count))
						{
						if (this.IsItemSelected(State))
							{
							// Saves the highlight brush, paints the glyph cell in the list colour
							// with a raised edge, then restores the brush for the text.
							AColor = ((TCustomListBox)(this.ActionsList)).Canvas.Brush.Color;
							((TCustomListBox)(this.ActionsList)).Canvas.Brush.Color = this.ActionsList.Color;
							// For 16x16 images and Rect.Top = 40, the cell spans (1,41) to
							// (20,59).
							rcImage = Elrevia.Vcl.Units.Types.Rect(1, Rect.Top + 1, ((TContainedAction)(action)).ActionList.Images.Width + 4, Rect.Top + ((TContainedAction)(action)).ActionList.Images.Height + 3);
							((TCustomListBox)(this.ActionsList)).Canvas.FillRect(rcImage);
							Elrevia.Vcl.Units.Windows.DrawEdge(((TCustomListBox)(this.ActionsList)).Canvas.Handle, ref rcImage, BDR_RAISEDINNER, BF_RECT | BF_MIDDLE);
							((TCustomListBox)(this.ActionsList)).Canvas.Brush.Color = AColor;
							}
						images = ((TContainedAction)(action)).ActionList.Images;
						// Draws the glyph at x = 2 and Top + 2 at full image size, with the list
						// colour as background.
						Elrevia.Vcl.Units.CommCtrl.ImageList_DrawEx(images.Handle, action.ImageIndex, ((TCustomListBox)(this.ActionsList)).Canvas.Handle, 2, Rect.Top + 2, ((TContainedAction)(action)).ActionList.Images.Width, ((TContainedAction)(action)).ActionList.Images.Height, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(this.ActionsList.Color), NoneColor, ILD_NORMAL);
						}
					// Text starts 6 px right of the image width (22 for 16 px images) whenever the
					// list has images, so captions line up even for actions without a glyph.
					ADrawRect.Left = ((TContainedAction)(action)).ActionList.Images.Width + 6;
					}
				else
					{
					// Without images, text starts 6 px from the left edge.
					ADrawRect.Left = 6;
					}
				// Falls back to the component name when the caption is empty.
				text = string.IsNullOrEmpty(action.Caption)?((TBasicAction)(action)).Name:action.Caption;
				Elrevia.Vcl.Units.Windows.DrawText(((TCustomListBox)(this.ActionsList)).Canvas.Handle, text, text?.Length ?? 0, ref ADrawRect, DT_VCENTER | DT_SINGLELINE);
				if (action.ShortCut != 0)
					{
					// The shortcut is drawn right-aligned, 10 px in from the right edge, in the
					// same rectangle as the caption.
					ADrawRect.Right -= 10;
					text = Elrevia.Vcl.Units.Menus.ShortCutToText(action.ShortCut);
					Elrevia.Vcl.Units.Windows.DrawText(((TCustomListBox)(this.ActionsList)).Canvas.Handle, text, text?.Length ?? 0, ref ADrawRect, DT_VCENTER | DT_RIGHT | DT_SINGLELINE);
					}
				// On the Actions tab, a selected item also gets a one-pixel inverted frame inset
				// from the cell. The first three calls invert its top, bottom and left lines.
				if (object.Equals(this.Tabs.ActivePage, ActionsTab) && this.IsItemSelected(State))
					{
					((TCustomListBox)(this.ActionsList)).Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clHighlight;
					Elrevia.Vcl.Units.Windows.PatBlt(((TCustomListBox)(this.ActionsList)).Canvas.Handle, Rect.Left + 4, Rect.Top + 2, Rect.Right - Rect.Left - 8, 1, DSTINVERT);
					Elrevia.Vcl.Units.Windows.PatBlt(((TCustomListBox)(this.ActionsList)).Canvas.Handle, Rect.Left + 4, Rect.Bottom - 3, Rect.Right - Rect.Left - 8, 1, DSTINVERT);
					Elrevia.Vcl.Units.Windows.PatBlt(((TCustomListBox)(this.ActionsList)).Canvas.Handle, Rect.Left + 3, Rect.Top + 2, 1, Rect.Bottom - Rect.Top - 4, DSTINVERT);
					Elrevia.Vcl.Units.Windows.PatBlt(((TCustomListBox)(this.ActionsList)).Canvas.Handle, Rect.Right - Rect.Left - 4, Rect.Top + 2, 1, Rect.Bottom - Rect.Top - 4, DSTINVERT);
					}
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.CloseBtnClick
		/// </summary>
		public void CloseBtnClick(System.Object Sender)
		{
			
			// Closes the form.
			this.Close();
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.CatListStartDrag
		/// </summary>
		public void CatListStartDrag(System.Object Sender, ref TDragObject DragObject)
		{
			int itemIndex;
			int i;
			TStrings items;
			bool isDefaultCategory;
			string str;
			string dummy;
			// An empty list or missing selection is handled like the no-category entry, so no drag
			// starts.
			if ((CatList.Items.Count == 0) || (ActionsList.Items.Count == 0) || (CatList.ItemIndex == -1))
				isDefaultCategory = true;
			else
				{
				str = CatList.Items.get_Strings(CatList.ItemIndex);
				// WideCompareText compares without regard to case.
				dummy = ResString("Elrevia.Vcl.Consts:SNoCategory");
				isDefaultCategory = Elrevia.Vcl.Units.SysUtils.WideCompareText(str, dummy) == 0;
				}
			string str2;
			string dummy2;
			bool isAllCategory;
			// Dragging either special entry ("no category" or "all actions") is cancelled; only a
			// real category can be dragged.
			if (isDefaultCategory)
				isAllCategory = true;
			else
				{
				str2 = CatList.Items.get_Strings(CatList.ItemIndex);
				dummy2 = ResString("Elrevia.Vcl.Consts:SAllActions");
				isAllCategory = Elrevia.Vcl.Units.SysUtils.WideCompareText(str2, dummy2) == 0;
				}
			if (isAllCategory)
				{
				Elrevia.Vcl.Units.Controls.CancelDrag();
				}
			else
				{
				// The drag object takes the category's name and every action now in ActionsList,
				// which CatListClick filled from that category.
				DragObject = new TCategoryDragObject(CatList.Items.get_Strings(CatList.ItemIndex));
				(DragObject as TCategoryDragObject).ActionManager = this.ActionManager;
				itemIndex = ActionsList.Items.Count - 1;
				i = 0;
				if (itemIndex >= i)
					{
					do
						{
						items = ActionsList.Items;
						(DragObject as TActionDragObject).AddAction(items.get_Objects(i) as TContainedAction);
						i++;
						}
					while (!(i == itemIndex+1));
					}
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionBarListClickCheck
		/// </summary>
		public void ActionBarListClickCheck(System.Object Sender)
		{
			TCheckListBox checkList;

			checkList = this.ActionBarList;
			// Bars that do not allow hiding ignore the check; FindActionBars also disables their
			// items.
			if ((checkList.Items.Count == 0) || (checkList.ItemIndex < 0) || !(checkList.Items.get_Objects(checkList.ItemIndex) as TCustomActionBar).AllowHiding)
				return;
			// A bar that has an action client is shown or hidden through the client's Visible;
			// other bars through the control's Visible.
			if ((checkList.Items.get_Objects(checkList.ItemIndex) as TCustomActionBar).ActionClient != null)
				(checkList.Items.get_Objects(checkList.ItemIndex) as TCustomActionBar).ActionClient.Visible = checkList.get_Checked(checkList.ItemIndex);
			else
				((TControl)(checkList.Items.get_Objects(checkList.ItemIndex) as TCustomActionBar)).Visible = checkList.get_Checked(checkList.ItemIndex);
			// Handles pending messages so the bar appears or disappears at once while the dialog
			// stays open.
			Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionsListMeasureItem
		/// </summary>
		public void ActionsListMeasureItem(TWinControl Control, int Index, ref int Height)
		{

			// Item height is image height + 4; 16 px images give 20.
			if ((this.ActionManager != null) && (this.ActionManager.Images != null))
				Height = this.ActionManager.Images.Height + 4;
			else
				Height = System.Math.Abs((ActionsList.Font.Height)) + 8;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.FormCreate
		/// </summary>
		public void FormCreate(System.Object Sender)
		{
			// The dialog opens on the Actions tab with the category list focused.
			this.Tabs.ActivePage = ActionsTab;
			this.ActiveControl = CatList;
			this.HintLbl.Caption = "";
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionsListClick
		/// </summary>
		public void ActionsListClick(System.Object Sender)
		{
			TCustomAction action;

			// Nothing changes without a focused item.
			if ((ActionsList.Items.Count == 0) || (ActionsList.ItemIndex == -1))
				return;
			if (ActionsList.Items.get_Objects(ActionsList.ItemIndex) is TCustomAction)
				{
				action = (TCustomAction)(ActionsList.Items.get_Objects(ActionsList.ItemIndex));
				// GetLongHint takes the part of the hint after the '|' separator, or the whole
				// hint if there is none.
				this.HintLbl.Caption = Elrevia.Vcl.Units.Controls.GetLongHint(action.Hint);
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.MenuAnimationStylesChange
		/// </summary>
		public void MenuAnimationStylesChange(System.Object Sender)
		{
			int i;
			TCustomActionMenuBar am;
			int dummy;

			// Every listed menu bar gets the style at the combo's ItemIndex, cast directly to
			// TAnimationStyle, so combo items must follow the enum's order.
			dummy = ActionBarList.Items.Count - 1;
			i = 0;
			if (dummy >= i)
				{
				do
					{
					if (ActionBarList.Items.get_Objects(i) is TCustomActionMenuBar)
						{
						am = (TCustomActionMenuBar)(ActionBarList.Items.get_Objects(i));
						am.AnimationStyle = (TAnimationStyle)(MenuAnimationStyles.ItemIndex);
						}
					i++;
					}
				while (!(i == dummy+1));
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ResetActnUpdate
		/// </summary>
		public void ResetActnUpdate(System.Object Sender)
		{
			TCustomAction action;

			// Sender is the action being updated. Reset is enabled only with a manager that has
			// DefaultActionBars and a bar selected.
			action = (TCustomAction)Sender;
			action.Enabled = (this.ActionManager != null) && (this.ActionManager.DefaultActionBars != null) && (ActionBarList.ItemIndex != -1);
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ResetActnExecute
		/// </summary>
		public void ResetActnExecute(System.Object Sender)
		{

			// Runs only while ResetActnUpdate keeps the action enabled, so a bar is selected. The
			// first ActionBars entry holding that bar is reset.
			TCustomActionBar bar = ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as TCustomActionBar;
			for (int i = 0; i <= this.ActionManager.ActionBars.Count - 1; i++)
				if (object.Equals(this.ActionManager.ActionBars[i].ActionBar, bar))
					{
					this.ActionManager.ResetActionBar(i);
					break;
					}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ResetUsageDataActnExecute
		/// </summary>
		public void ResetUsageDataActnExecute(System.Object Sender)
		{

			// Reset happens only after the user confirms with OK, and only while a manager is
			// still set.
			if (Elrevia.Vcl.Units.Dialogs.MessageDlg(ResString("Elrevia.Vcl.Consts:SResetUsageData"), TMsgDlgType.mtConfirmation, Elrevia.Vcl.Units.Dialogs.mbOKCancel, 0) == Elrevia.Vcl.Units.Controls.mrOk)
				{
				if (FActionManager != null)
					this.ActionManager.ResetUsageData();
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.RecentlyUsedActnExecute
		/// </summary>
		public void RecentlyUsedActnExecute(System.Object Sender)
		{
			int dummy;
			int i;
			TStrings items;
			// Every listed menu bar with an action client gets HideUnused set to the state of
			// RecentlyUsedChk.
			dummy = ActionBarList.Items.Count - 1;
			i = 0;
			if (dummy >= i)
				{
				do
					{
					items = ActionBarList.Items;
					if (((items.get_Objects(i) as TCustomActionBar) is TCustomActionMenuBar) && ((items.get_Objects(i) as TCustomActionBar).ActionClient != null))
						(items.get_Objects(i) as TCustomActionBar).ActionClient.Items.HideUnused = this.RecentlyUsedChk.Checked;
					i++;
					}
				while (!(i == dummy+1));
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ShowHintsActnExecute
		/// </summary>
		public void ShowHintsActnExecute(System.Object Sender)
		{

			// Writes the hint setting to the manager's whole ActionBars collection.
			this.ActionManager.ActionBars.ShowHints = this.ShowHintsActn.Checked;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ShowHintsActnUpdate
		/// </summary>
		public void ShowHintsActnUpdate(System.Object Sender)
		{

			// Hints can be toggled only when the manager has bars; shortcuts-in-tips also needs
			// hints checked.
			this.ShowHintsActn.Enabled = this.ActionManager.ActionBars.Count > 0;
			this.ShowShortCutsInTipsActn.Enabled = this.ShowHintsActn.Enabled && this.ShowHintsActn.Checked;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ShowShortCutsInTipsActnExecute
		/// </summary>
		public void ShowShortCutsInTipsActnExecute(System.Object Sender)
		{

			this.ActionManager.ActionBars.HintShortCuts = this.ShowShortCutsInTipsActn.Checked;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.RecentlyUsedActnUpdate
		/// </summary>
		public void RecentlyUsedActnUpdate(System.Object Sender)
		{
			int i;
			TStrings items;
			int dummy;
			// Ends enabled only if some listed bar is a menu bar with an action client. The false
			// set on each pass is replaced by true and break at the first match.
			if (ActionBarList.Items.Count == 0)
				this.RecentlyUsedActn.Enabled = false;
			else
				{
				dummy = ActionBarList.Items.Count - 1;
				i = 0;
				if (dummy >= i)
					{
					do
						{
						items = ActionBarList.Items;
						if (((items.get_Objects(i) as TCustomActionBar) is TCustomActionMenuBar) && ((items.get_Objects(i) as TCustomActionBar).ActionClient != null))
							{
							this.RecentlyUsedActn.Enabled = true;
							break;
							}
						this.RecentlyUsedActn.Enabled = false;
						i++;
						}
					while (!(i == dummy+1));
					}
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionBarListClick
		/// </summary>
		public void ActionBarListClick(System.Object Sender)
		{
			TCustomActionBar ActionBar;
			if ((ActionBarList.Items.Count == 0) || (ActionBarList.ItemIndex == -1))
				return;
			ActionBar = ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as TCustomActionBar;
			// The combo index mirrors the CaptionOptions enum value of the selected bar, so combo
			// items must follow the enum's order.
			CaptionOptionsCombo.ItemIndex = (int)(ActionBar.ActionClient.Items.CaptionOptions);
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ActionsListData
		/// </summary>
		public void ActionsListData(TWinControl Control, int Index, ref string Data)
		{

			// Supplies the display string for ActionsList item Index from the selected category's
			// TStringList.
			Data = (CatList.Items.get_Objects(CatList.ItemIndex) as TStringList).get_Strings(Index);
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.LargeIconsActnExecute
		/// </summary>
		public void LargeIconsActnExecute(System.Object Sender)
		{
			int i;
			TCustomActionBar ActionBar;
			int dummy;
			dummy = ActionBarList.Items.Count - 1;
			i = 0;
			if (dummy >= i)
				{
				do
					{
					// Only tool bars are changed; SmallIcons is the inverse of the Large Icons
					// check.
					if (ActionBarList.Items.get_Objects(i) is TCustomActionToolBar)
						{
						ActionBar = ActionBarList.Items.get_Objects(i) as TCustomActionBar;
						ActionBar.ActionClient.Items.SmallIcons = !this.LargeIconsActn.Checked;
						}
					i++;
					}
				while (!(i == dummy+1));
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ListComboSelect
		/// </summary>
		public void ListComboSelect(System.Object Sender)
		{

			// Entry 0 carries a null object, so selecting it shows the actions of all lists.
			// Assigning the property rebuilds the dialog when the value changes.
			this.ActiveActionList = ListCombo.Items.get_Objects(ListCombo.ItemIndex) as TCustomActionList;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.CaptionOptionsComboChange
		/// </summary>
		public void CaptionOptionsComboChange(System.Object Sender)
		{
			int dummy;
			int i;
			TCustomActionBar checkAB;
			TCustomActionBar ActionBar;

			// With Apply to All checked every listed tool bar gets the option; otherwise only the
			// selected bar.
			if (this.ApplyToAllActn.Checked)
				{
				dummy = ActionBarList.Items.Count - 1;
				i = 0;
				if (dummy >= i)
					{
					do
						{
						if (ActionBarList.Items.get_Objects(i) is TCustomActionToolBar)
							{
							checkAB = ActionBarList.Items.get_Objects(i) as TCustomActionBar;
							checkAB.ActionClient.Items.CaptionOptions = (TCaptionOptions)(CaptionOptionsCombo.ItemIndex);
							}
						i++;
						}
					while (!(i == dummy+1));
					}
				}
			else
				{
				ActionBar = ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as TCustomActionBar;
				ActionBar.ActionClient.Items.CaptionOptions = (TCaptionOptions)(CaptionOptionsCombo.ItemIndex);
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.FormResize
		/// </summary>
		public void FormResize(System.Object Sender)
		{

			((TWinControl)this.ActionsList).Invalidate();
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.LargeIconsActnUpdate
		/// </summary>
		public void LargeIconsActnUpdate(System.Object Sender)
		{
			TCustomActionBar ActionBar;
			int i;
			int dummy;
			dummy = ActionBarList.Items.Count - 1;
			i = 0;
			if (dummy >= i)
				{
				do
					{
					// The check mirrors the first tool bar found and is false when there is none.
					if (ActionBarList.Items.get_Objects(i) is TCustomActionToolBar)
						{
						ActionBar = ActionBarList.Items.get_Objects(i) as TCustomActionBar;
						this.LargeIconsActn.Checked = !ActionBar.ActionClient.Items.SmallIcons;
						return;
						}
					i++;
					}
				while (!(i == dummy+1));
				}
			this.LargeIconsActn.Checked = false;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.SeparatorBtnStartDrag
		/// </summary>
		public void SeparatorBtnStartDrag(System.Object Sender, ref TDragObject DragObject)
		{
			TCustomActionControl AC;

			// The scratch bar is created on first use. Each drag adds a new client captioned "-"
			// to it, and that client goes into the TSeparatorDragObject.
			if (FScratchBar == null)
				FScratchBar = FActionManager.ActionBars.Add();
			AC = new TCustomActionControl(null);
			try
				{
				((IControl)AC).SetDragMode(TDragMode.dmAutomatic);
				AC.ActionClient = FScratchBar.Items.Add();
				((TControl)(AC)).Visible = false;
				((TControl)(AC)).Parent = this;
				((TControl)(AC)).Align = TAlign.alCustom;
				AC.ActionClient.Caption = "-";
				((IControl)AC).SetDragMode(TDragMode.dmAutomatic);
				DragObject = new TSeparatorDragObject(this, AC.ActionClient);
				(DragObject as TSeparatorDragObject).ActionManager = this.ActionManager;
				}
			finally
				{
					((TControl)(AC)).Free();
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ApplyToAllActnUpdate
		/// </summary>
		public void ApplyToAllActnUpdate(System.Object Sender)
		{
			TCustomAction action;

			action = (TCustomAction)Sender;
			// Apply to All and the caption options group are enabled only while a bar is selected.
			action.Enabled = !(ActionBarList.ItemIndex == -1);
			this.CaptionOptionsGrp.Enabled = action.Enabled;
		}

		internal void SetActionManager(TCustomActionManager Value)
		{

			// Assigning the same manager again changes nothing.
			if (!object.Equals(FActionManager, Value))
				{
				// The category lists hold actions of the old manager, so they are cleared, with
				// their free notifications removed, before switching.
				ClearCatList();
				if (FActionManager != null)
					FActionManager.RemoveFreeNotification(this);
				FActionManager = Value;
				if (FActionManager != null)
					{
					// At run time the manager is put in the asSuspendedEnabled state; at design
					// time its state is left alone.
					if ((TComponentHelper.get_ComponentState(FActionManager) & TComponentState.csDesigning) == 0)
						FActionManager.State = TActionListState.asSuspendedEnabled;
					// Registers so Notification is told when the new manager is destroyed.
					FActionManager.FreeNotification(this);
					// Large icons can be chosen only when the manager has images.
					LargeIconsChk.Enabled = FActionManager.Images != null;
					SetupListCombo();
					}
				}
		}

		internal void SetupListCombo()
		{

			if (FActionManager != null)
				{
				// At run time with no linked action lists, the list combo is hidden and the list
				// panel grows to 5 px above the description group.
				if (((TComponentHelper.get_ComponentState(FActionManager) & TComponentState.csDesigning) == 0) && FActionManager.LinkedActionLists.Count == 0)
					{
					ComboPanel.Visible = false;
					ListPanel.Height = DescGroupBox.Top - 5;
					}
				else
					{
					// Entries are "all actions" (null object), the manager, then each linked list
					// that has an ActionList; with two assigned linked lists there are 4 entries.
					ListCombo.Items.AddObject(ResString("Elrevia.Vcl.Consts:SAllActions"), null);
					ListCombo.Items.AddObject(FActionManager.Name, FActionManager);
					for (int i = 0; i <= FActionManager.LinkedActionLists.Count - 1; i++)
						{
						if (FActionManager.LinkedActionLists[i].ActionList != null)
							ListCombo.Items.AddObject(FActionManager.LinkedActionLists[i].Caption, (FActionManager.LinkedActionLists[i].ActionList));
						}
					// Selects "all actions". With exactly two entries the manager is made active
					// directly, since both entries would list the same actions.
					ListCombo.ItemIndex = 0;
					if (ListCombo.Items.Count == 2)
						ActiveActionList = FActionManager;
					}
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.AddAction
		/// </summary>
		protected internal string AddAction(TContainedAction AnAction)
		{
			int index;
			TStrings items;
			string category = null;
			// A null action adds nothing and returns null.
			if (AnAction != null)
				{
				((TBasicAction)AnAction).FreeNotification(this);
				// Actions with no category go under the localized "no category" name.
				if (string.IsNullOrEmpty(AnAction.Category))
					category = ResString("Elrevia.Vcl.Consts:SNoCategory");
				else
					category = AnAction.Category;
				items = CatList.Items;
				index = this.CatList.Items.IndexOf(category);
				// A category seen for the first time gets its own TStringList; AddObject returns
				// the new entry's index.
				if (index == -1)
					index = this.CatList.Items.AddObject(category, new TStringList());
				(items.get_Objects(index) as TStringList).AddObject("", AnAction);
				// Each action is also added to the "all actions" entry, created on demand.
				index = items.IndexOf(ResString("Elrevia.Vcl.Consts:SAllActions"));
				if (index == -1)
					index = items.AddObject(ResString("Elrevia.Vcl.Consts:SAllActions"), new TStringList());
				(items.get_Objects(index) as TStringList).AddObject("", AnAction);
				// Keeps "all actions" last. With A, All and a new B added at index 2, All moves
				// from 1 to 2 and B becomes 1.
				items.Move(index, items.Count - 1);
				}
			return category;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.IsDupShortCut
		/// </summary>
		protected internal bool IsDupShortCut(TShortCut AShortCut, ref TContainedAction Action)
		{
			int i;
			int saved;
			bool result = false;
			// Action is null and the result false when no action is focused.
			Action = null;
			if (ActionsList.ItemIndex != -1)
				{
				// The focused action is checked first; if it matches, Action is that action and
				// the result is true.
				Action = ActionsList.Items.get_Objects(ActionsList.ItemIndex) as TContainedAction;
				result = ShortCutMatches(AShortCut, ActionsList.Items.get_Objects(ActionsList.ItemIndex) as TContainedAction);
				if (!result)
					{
					// Otherwise only the manager's own actions, skipping the focused one, are
					// scanned, and the first match is returned in Action. With no match Action
					// stays the focused action and the result is false.
					saved = ActionManager.ActionCount - 1;
					i = 0;
					if (saved >= i)
						{
						do
							{
							if (!object.Equals(ActionManager.get_Actions(i), ActionsList.Items.get_Objects(ActionsList.ItemIndex)) && ActionManager.get_Actions(i) is TCustomAction)
								{
								result = ShortCutMatches(AShortCut, ActionManager.get_Actions(i));
								if (result)
									{
									Action = ActionManager.get_Actions(i);
									break;
									}
								}
							i++;
							}
						while (!(i == saved+1));
						}
					}
				}
			return result;
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.ClearCatList
		/// </summary>
		protected internal virtual void ClearCatList()
		{
			int j;
			TStringList StringList;
			int dummy;
			// BeginUpdate with EndUpdate in finally keeps the list from repainting per item, even
			// if freeing throws.
			CatList.Items.BeginUpdate();
			try
				{
				dummy = CatList.Items.Count - 1;
				j = 0;
				if (dummy >= j)
					{
				do
					{
					// Entries without an object are skipped. For the others each action's free
					// notification is removed and the category's TStringList is freed before
					// CatList is cleared.
					if (CatList.Items.get_Objects(j) != null)
						{
						StringList = (TStringList)(CatList.Items.get_Objects(j));
						for (int i_ = 0; i_ <= StringList.Count - 1; i_++)
							TComponentHelper.RemoveFreeNotification(StringList.get_Objects(i_) as System.ComponentModel.Component, this);
						Elrevia.Delphi.TObjectHelper.Free(CatList.Items.get_Objects(j));
						}
					j++;
					}
				while (!(j == dummy + 1));
					}
				((TCustomListBox)(CatList)).Clear();
				}
			finally
				{
				CatList.Items.EndUpdate();
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.Notification
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			bool found;
			TStrings items;
			int int_index;
			int i;
			int dummy;
			// When the manager itself is removed the field is cleared and the dialog closes, since
			// nothing is left to customize.
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
				{
				if (object.Equals(AComponent, FActionManager))
					{
					FActionManager = null;
					this.Close();
					}
				else
					{
					// Action removals are ignored while this form is being destroyed.
					if (AComponent is TBasicAction && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0))
						{
						found = false;
						items = CatList.Items;
						// Runs backwards so Delete on entry i_ never shifts entries still to be
						// visited. A category left empty is removed and ActionsList cleared.
						for (int i_ = items.Count - 1; i_ >= 0; i_--)
							{
							int_index = (items.get_Objects(i_) as TStringList).IndexOfObject(AComponent);
							if (int_index != -1)
								{
								(items.get_Objects(i_) as TStringList).Delete(int_index);
								found = true;
								}
							if ((items.get_Objects(i_) as TStringList).Count == 0)
								{
								CatList.Items.Delete(i_);
								ActionsList.Items.BeginUpdate();
								try
									{
									ActionsList.Items.Clear();
									}
								finally
									{
										ActionsList.Items.EndUpdate();
									}
								}
							}
						// If the action was found, ActionsList is refilled from the current
						// category selection.
						if (found)
							this.CatListClick(null);
						}
					else
						if (AComponent is TCustomActionBar)
							{
							// A destroyed bar is removed from ActionBarList; only the first
							// matching entry is deleted.
							dummy = ActionBarList.Items.Count - 1;
							i = 0;
							if (dummy >= i)
								{
							do
								{
								if (object.Equals(AComponent, ActionBarList.Items.get_Objects(i)))
									{
									ActionBarList.Items.Delete(i);
									break;
									}
								i++;
								}
							while (!(i == dummy + 1));
								}
						}
					}
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.FindActionBars
		/// </summary>
		protected internal void FindActionBars()
		{
			int index;
			int i;
			TActionBarItem item;
			int dummy;
			if (this.ActionManager != null)
				{
				ActionBarList.Items.BeginUpdate();
				// The old selection index is kept so it can be restored after the list is rebuilt.
				index = ActionBarList.ItemIndex;
				try
					{
					((TCustomListBox)(ActionBarList)).Clear();
					dummy = ActionManager.ActionBars.Count - 1;
					i = 0;
					if (dummy >= i)
						{
					do
						{
						// Manager entries with no bar are skipped.
						if (ActionManager.ActionBars[i].ActionBar != null)
							{
							item = ActionManager.ActionBars[i];
							((TControl)(item.ActionBar)).FreeNotification(this);
							item.ActionBar.DesignMode = true;
							// The main menu bar is listed too and also supplies the recently-used
							// and animation settings.
							ActionBarList.Items.AddObject(item.ActionBar.Caption, item.ActionBar);
							// The check mirrors the bar's visibility, and the item is disabled
							// when the bar does not allow hiding.
							ActionBarList.set_Checked(ActionBarList.Items.Count - 1, ((TControl)(item.ActionBar)).Visible);
							ActionBarList.set_ItemEnabled(ActionBarList.Items.Count - 1, item.ActionBar.AllowHiding);
							// The recently-used and animation controls show the settings of the
							// main menu bar.
							if ((item.ActionBar is TCustomActionMainMenuBar) && (item.ActionBar.ActionClient != null))
								{
								RecentlyUsedActn.Checked = item.ActionBar.ActionClient.Items.HideUnused;
								MenuAnimationStyles.ItemIndex = (int)((item.ActionBar as TCustomActionMenuBar).AnimationStyle);
								}
							}
						i++;
						}
					while (!(i == dummy+1));
						}
					}
				finally
					{
					ActionBarList.Items.EndUpdate();
					// Restores the old index, or selects the first bar if none was selected.
					// ActionBarListClick then updates the caption options combo.
					if (index == -1 && ActionBarList.Items.Count > 0)
						ActionBarList.ItemIndex = 0;
					else
						ActionBarList.ItemIndex = index;
					ActionBarListClick(null);
					}
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.SetActiveActionList
		/// </summary>
		protected internal void SetActiveActionList(TCustomActionList Value)
		{

			// The dialog is rebuilt only when a different list is assigned.
			if (!object.Equals(FActiveActionList, Value))
				{
				FActiveActionList = Value;
				UpdateDialog();
				}
		}

		/// <summary>
		/// Delphi method TCustomizeFrm.UpdateDialog
		/// </summary>
		protected internal virtual void UpdateDialog()
		{
			string category = null;
			string actionCategory = null;
			CatList.Items.BeginUpdate();
			try
				{
				// Remembers the selected category's name so the same category can be selected
				// again after the rebuild.
				if (CatList.ItemIndex != -1)
					actionCategory = CatList.Items.get_Strings(CatList.ItemIndex);
				ClearCatList();
				if (FActionManager != null)
					{
					// ShowHints is read only when bars exist; HintShortCuts is always read.
					if (ActionManager.ActionBars.Count > 0)
						this.ShowHintsActn.Checked = ActionManager.ActionBars.ShowHints;
					this.ShowShortCutsInTipsActn.Checked = ActionManager.ActionBars.HintShortCuts;
					FindActionBars();
					// With no active list, the manager's actions and those of every assigned
					// linked list are added. category keeps the result of the last
					// AddCategoryActions call.
					if (FActiveActionList == null)
						{
						if (FActionManager.ActionCount > 0)
							category = AddCategoryActions (this, FActionManager);
						for (int dummy = 0; dummy <= FActionManager.LinkedActionLists.Count - 1; dummy++)
							if (FActionManager.LinkedActionLists[dummy].ActionList != null)
								category = AddCategoryActions (this, FActionManager.LinkedActionLists[dummy].ActionList);
						}
					else
						{
						if (FActiveActionList.ActionCount > 0)
							category = AddCategoryActions (this, FActiveActionList);
						}
					}
				}
			finally
				{
				CatList.Items.EndUpdate();
				// ActionsList is emptied here. SelectCategory refills it only when the remembered
				// name, or else the last added category, is still present.
				ActionsList.Items.Clear();
				if (!string.IsNullOrEmpty(actionCategory))
					SelectCategory (this, actionCategory);
				else
					SelectCategory (this, category);
				}
		}

		/// <summary>
		/// Handles the message identified in the attribute; UpdateDialog runs each time the form
		/// becomes visible.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(0xB00B)]
		public virtual void CMVisiblechanged(ref TMessage Message)
		{

			base.CMVisibleChanged(ref Message);
			if (this.Visible)
				UpdateDialog();
		}

		[Browsable(false)]
		public TCustomActionManager ActionManager
		{
			get
			{
				TCustomActionManager result = FActionManager;
				return result;
				}
			set => SetActionManager (value);
		}

		[Browsable(false)]
		public TCustomActionList ActiveActionList
		{
			get
			{
				TCustomActionList result = FActiveActionList;
				return result;
				}
			set => SetActiveActionList (value);
		}

		/// <summary>
		/// Adds every action of ActionList and returns the category of the last one, or "" when the
		/// list has no actions.
		/// </summary>
		private static string AddCategoryActions(TCustomizeFrm Self, TCustomActionList ActionList)
		{
			string result = "";
			for (int i = 0; i <= ActionList.ActionCount - 1; i++)
				result = Self.AddAction(ActionList.get_Actions(i));
			return result;
		}

		private static void SelectCategory(TCustomizeFrm Self, string ACategory)
		{
			// Selects only when CatList has a window handle and the name is present, then refills
			// ActionsList through CatListClick.
			if (((TWinControl)Self.CatList).HandleAllocated() && Self.CatList.Items.IndexOf(ACategory) != -1)
				{
				Self.CatList.ItemIndex = Self.CatList.Items.IndexOf(ACategory);
				Self.CatListClick(null);
				}
		}

		/// <summary>
		/// True when the action's primary shortcut or any secondary shortcut equals AShortCut. Null
		/// actions and actions that are not TCustomAction give false.
		/// </summary>
		private static bool ShortCutMatches(TShortCut AShortCut, TContainedAction AnAction)
		{
			TCustomAction action = AnAction as TCustomAction;
			return action != null && (action.ShortCut == AShortCut || (action.SecondaryShortCuts != null && action.SecondaryShortCuts.IndexOfShortCut(AShortCut) >= 0));
		}

	}
}

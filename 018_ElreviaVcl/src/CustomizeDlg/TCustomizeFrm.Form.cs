/*
 * Builds the customize form entirely in code. CreateForm sizes the form, creates the action list
 * and its actions, the close menu and three tab sheets, then places every control at fixed pixel
 * bounds and attaches handlers. Add parents, positions and returns a control; NewAction returns an
 * action already joined to ActionList1. Controls given an Action take their caption and click
 * behaviour from it. Call order matters, because later steps read fields set by earlier ones.
 */
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.CustomizeDlg
{
    /// <summary>
    /// The customize form's controls, which its form file made (no form file ships): three pages
    /// (tool bars, actions, options), the close button and its menu, and the actions the options
    /// run, each joined to the form's handlers. A plain layout of its own.
    /// </summary>
    public partial class TCustomizeFrm
    {
        /// <summary>
        /// Parent is set before SetBounds, and the bounds are in Parent's client coordinates. The
        /// generic return type lets the caller store the result in a typed field without a cast.
        /// </summary>
        T Add<T>(T Control, TWinControl Parent, int Left, int Top, int Width, int Height) where T : TControl
        {
            Control.Parent = Parent;
            Control.SetBounds(Left, Top, Width, Height);
            return Control;
        }

        /// <summary>
        /// The action is owned by the form and joined to ActionList1 as that field stands at call
        /// time. A null handler is simply not passed to its setter.
        /// </summary>
        TAction NewAction(string Caption, TNotifyEvent Execute, TNotifyEvent Update)
        {
            var Action = new TAction(this);
            Action.Caption = Caption;
            Action.ActionList = ActionList1;
            if (Execute != null) Action.set_OnExecute(Execute);
            if (Update != null) Action.set_OnUpdate(Update);
            return Action;
        }

        internal void CreateForm()
        {
            Caption = "Customize";
            // The form is 370 by 400. The tab control spans x 4 to 358 and the close button x 278
            // to 358, so they share a right edge, and the button's top at 340 sits 6 pixels below
            // the tabs' bottom at 334.
            SetBounds(0, 0, 370, 400);
            ActionImages = new Elrevia.Vcl.Controls.TImageList(this);
            // This must exist before the first NewAction call, which assigns ActionList1 to each
            // action; if it were created later, every action would be given a null list.
            ActionList1 = new TActionList(this);
            ResetActn = NewAction("&Reset...", ResetActnExecute, ResetActnUpdate);
            // CloseActn runs CloseBtnClick and is shared by the popup item and the close button,
            // so both run the same handler.
            CloseActn = NewAction("Close", CloseBtnClick, null);
            ResetUsageDataActn = NewAction("Reset &Usage Data", ResetUsageDataActnExecute, null);
            RecentlyUsedActn = NewAction("M&enus show recently used items first", RecentlyUsedActnExecute, RecentlyUsedActnUpdate);
            FullMenusActn = NewAction("Show full menus after a short delay", null, null);
            ShowHintsActn = NewAction("Show &tips on toolbars", ShowHintsActnExecute, ShowHintsActnUpdate);
            ShowShortCutsInTipsActn = NewAction("Show s&hortcut keys in tips", ShowShortCutsInTipsActnExecute, null);
            ApplyToAllActn = NewAction("&Apply caption options to all toolbars", null, ApplyToAllActnUpdate);
            LargeIconsActn = NewAction("&Large icons", LargeIconsActnExecute, LargeIconsActnUpdate);

            // The popup menu is made here so that it exists when the close button is attached to
            // it at the end.
            CloseMenu = new TPopupMenu(this);
            CloseItem = new TMenuItem(this);
            CloseItem.Action = CloseActn;
            CloseMenu.Items.Add(CloseItem);

            Tabs = Add(new TPageControl(this), this, 4, 4, 354, 330);
            // Tab sheets are not placed with Add. Setting PageControl parents each one inside
            // Tabs, and the pages appear in the order they are joined.
            ToolbarsTab = new TTabSheet(this) { Caption = "Tool&bars" };
            ToolbarsTab.PageControl = Tabs;
            ActionsTab = new TTabSheet(this) { Caption = "&Actions" };
            ActionsTab.PageControl = Tabs;
            OptionsTab = new TTabSheet(this) { Caption = "&Options" };
            OptionsTab.PageControl = Tabs;

            ToolbarsLbl = Add(new TLabel(this), ToolbarsTab, 8, 8, 100, 13);
            ToolbarsLbl.Caption = "Toolb&ars:";
            // The check list ends at y 194, leaving 10 pixels before the options group at 204. The
            // reset button starts at x 240, 12 pixels right of the list's edge at 228.
            ActionBarList = Add(new TCheckListBox(this), ToolbarsTab, 8, 24, 220, 170);
            ActionBarList.set_OnClickCheck(ActionBarListClickCheck);
            ActionBarList.set_OnClick(ActionBarListClick);
            ResetBtn = Add(new TButton(this), ToolbarsTab, 240, 24, 96, 25);
            ResetBtn.Action = ResetActn;
            CaptionOptionsGrp = Add(new TGroupBox(this), ToolbarsTab, 8, 204, 328, 90);
            CaptionOptionsGrp.Caption = "Toolbar Options";
            Label4 = Add(new TLabel(this), CaptionOptionsGrp, 8, 20, 100, 13);
            Label4.Caption = "Text &options:";
            CaptionOptionsCombo = Add(new TComboBox(this), CaptionOptionsGrp, 110, 16, 150, 21);
            CaptionOptionsCombo.set_OnChange(CaptionOptionsComboChange);
            ApplyToAllChk = Add(new TCheckBox(this), CaptionOptionsGrp, 8, 48, 300, 17);
            ApplyToAllChk.Action = ApplyToAllActn;

            // The list panel fills y 30 to 220, directly under the 30-pixel combo panel; the
            // description box then starts at 226.
            ListPanel = Add(new TPanel(this), ActionsTab, 0, 30, 346, 190);
            ComboPanel = Add(new TPanel(this), ActionsTab, 0, 0, 346, 30);
            ListCombo = Add(new TComboBox(this), ComboPanel, 8, 4, 220, 21);
            ListCombo.set_OnSelect(ListComboSelect);
            ActionsCatLbl = Add(new TLabel(this), ListPanel, 8, 4, 100, 13);
            ActionsCatLbl.Caption = "Cate&gories:";
            CatList = Add(new TListBox(this), ListPanel, 8, 20, 120, 160);
            CatList.set_OnClick(CatListClick);
            CatList.set_OnStartDrag(CatListStartDrag);
            ActionsActionsLbl = Add(new TLabel(this), ListPanel, 136, 4, 100, 13);
            ActionsActionsLbl.Caption = "Actio&ns:";
            ActionsList = Add(new TListBox(this), ListPanel, 136, 20, 200, 160);
            ActionsList.set_OnClick(ActionsListClick);
            ActionsList.set_OnStartDrag(ActionsListStartDrag);
            ActionsList.set_OnDrawItem(ActionsListDrawItem);
            ActionsList.set_OnMeasureItem(ActionsListMeasureItem);
            ActionsList.set_OnData(ActionsListData);
            DescGroupBox = Add(new TGroupBox(this), ActionsTab, 8, 226, 338, 44);
            DescGroupBox.Caption = "Description";
            HintLbl = Add(new TLabel(this), DescGroupBox, 8, 18, 320, 13);
            InfoLbl = Add(new TLabel(this), ActionsTab, 8, 276, 250, 26);
            InfoLbl.Caption = "To add actions to your application simply drag and drop from either Categories or Actions onto an existing ActionBar.";
            SeparatorBtn = Add(new TButton(this), ActionsTab, 264, 276, 80, 25);
            SeparatorBtn.Caption = "Separator";
            // The separator button only starts a drag; it has no click handler or action.
            SeparatorBtn.set_OnStartDrag(SeparatorBtnStartDrag);

            PersonalizeLbl = Add(new TLabel(this), OptionsTab, 8, 8, 150, 13);
            PersonalizeLbl.Caption = "Personalized Menus and Toolbars";
            // Each bevel is a 2-pixel top line that starts just right of its heading: at 160 after
            // the first label ends at 158, and at 70 after the second ends at 68.
            OptionsBevel1 = Add(new TBevel(this), OptionsTab, 160, 14, 176, 2);
            OptionsBevel1.Shape = TBevelShape.bsTopLine;
            RecentlyUsedChk = Add(new TCheckBox(this), OptionsTab, 16, 28, 300, 17);
            RecentlyUsedChk.Action = RecentlyUsedActn;
            ResetUsageBtn = Add(new TButton(this), OptionsTab, 16, 52, 120, 25);
            ResetUsageBtn.Action = ResetUsageDataActn;
            OtherLbl = Add(new TLabel(this), OptionsTab, 8, 92, 60, 13);
            OtherLbl.Caption = "Other";
            OptionsBevel2 = Add(new TBevel(this), OptionsTab, 70, 98, 266, 2);
            OptionsBevel2.Shape = TBevelShape.bsTopLine;
            LargeIconsChk = Add(new TCheckBox(this), OptionsTab, 16, 112, 300, 17);
            LargeIconsChk.Action = LargeIconsActn;
            ShowTipsChk = Add(new TCheckBox(this), OptionsTab, 16, 134, 300, 17);
            ShowTipsChk.Action = ShowHintsActn;
            // Indented to x 32 under the tips check box and 284 wide, so its right edge at 316
            // matches the other check boxes (16 + 300).
            ShortCutTipsChk = Add(new TCheckBox(this), OptionsTab, 32, 156, 284, 17);
            ShortCutTipsChk.Action = ShowShortCutsInTipsActn;
            Label1 = Add(new TLabel(this), OptionsTab, 16, 184, 100, 13);
            Label1.Caption = "&Menu animations:";
            MenuAnimationStyles = Add(new TComboBox(this), OptionsTab, 120, 180, 120, 21);
            MenuAnimationStyles.set_OnChange(MenuAnimationStylesChange);
            Label2 = Add(new TLabel(this), this, 8, 346, 200, 13);

            CloseBtn = Add(new TButton(this), this, 278, 340, 80, 25);
            CloseBtn.Action = CloseActn;
            CloseBtn.PopupMenu = CloseMenu;
            // Handlers are attached last. The form's SetBounds at the top ran before OnResize was
            // set, so that first sizing does not reach FormResize.
            set_OnCreate(FormCreate);
            OnResize = FormResize;
        }
    }
}

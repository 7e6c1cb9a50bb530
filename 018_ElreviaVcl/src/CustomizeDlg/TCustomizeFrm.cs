/*
 * Drives a customization dialog for an action manager. It lists the manager's actions by category,
 * lists its action bars with a set of bar options, and lets the user drag actions, whole
 * categories or separators onto bars. Assigning ActionManager clears the category data, registers
 * for free notifications and fills the list-source combo, and UpdateDialog rebuilds the category
 * and bar lists whenever the form becomes visible or the active action list changes. Each CatList
 * item owns a TStringList holding that category's actions as objects, and an all-actions category
 * is kept last. Notification keeps both lists in step when actions, bars or the manager are freed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.CustomizeDlg
{
    public partial class TCustomizeFrm : TForm
    {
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
        public Elrevia.Vcl.Controls.TImageList ActionImages;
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
        /// Bar item added to the manager on the first separator drag and reused as the holder of
        /// every separator client created afterwards; null until then.
        /// </summary>
        internal TActionBarItem FSeparatorBar;
        /// <summary>
        /// Backing field of ActionManager; written through SetActionManager and set to null by
        /// Notification when the manager is freed.
        /// </summary>
        internal TCustomActionManager FActionManager;
        /// <summary>
        /// Backing field of ActiveActionList; null means the dialog shows the manager's actions
        /// together with those of every linked list that has an action list.
        /// </summary>
        internal TCustomActionList FActiveActionList;

        /// <summary>
        /// Bit masks tested against the integer value of a component's ComponentState.
        /// </summary>
        private const int csDestroying = 8;
        private const int csDesigning = 16;

        /// <summary>
        /// Resource strings are loaded on every access; this one names the category used for
        /// actions whose Category is empty.
        /// </summary>
        private static string SNoCategory
        {
            get { return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNoCategory"); }
        }

        /// <summary>
        /// Names both the combined category in CatList and the first ListCombo entry, whose object
        /// is null.
        /// </summary>
        private static string SAllActions
        {
            get { return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SAllActions"); }
        }

        /// <summary>
        /// Confirmation text shown before usage data is reset.
        /// </summary>
        private static string SResetUsageData
        {
            get { return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SResetUsageData"); }
        }

        /// <summary>
        /// Shows the selected category's actions: its TStringList is copied into ActionsList, the
        /// first action is selected, and ActionsListClick fills the hint label. When the selected
        /// item carries no list, ActionsList keeps its previous items; with no selection nothing
        /// happens.
        /// </summary>
        public void CatListClick(object Sender)
        {
            if ((CatList.Items.Count != 0) && (CatList.ItemIndex != -1))
            {
                if (CatList.Items.get_Objects(CatList.ItemIndex) != null)
                {
                    ActionsList.Items.Assign((CatList.Items.get_Objects(CatList.ItemIndex) as TStringList));
                }
                // The hint is cleared first so an empty category leaves no stale description
                // behind.
                HintLbl.Caption = "";
                if (ActionsList.Items.Count > 0)
                {
                    ActionsList.ItemIndex = 0;
                    ActionsList.set_Selected(0, true);
                    ActionsListClick(Sender);
                }
            }
        }

        /// <summary>
        /// Builds a drag object carrying every selected action, so a multi-selection is dragged as
        /// a group; with nothing selected DragObject is left as passed in.
        /// </summary>
        public void ActionsListStartDrag(object Sender, ref TDragObject DragObject)
        {
            if ((ActionsList.Items.Count != 0) && (ActionsList.ItemIndex != -1))
            {
                DragObject = new TActionDragObject();
                (DragObject as TActionDragObject).ActionManager = ActionManager;

                int LastIndex = ActionsList.Items.Count - 1;
                for (int i = 0; i <= LastIndex; i++)
                {
                    if (ActionsList.get_Selected(i))
                    {
                        (DragObject as TActionDragObject).AddAction(ActionsList.Items.get_Objects(i) as TCustomAction);
                    } // if
                } // for
            } // if
        }

        /// <summary>
        /// Owner-draws one action row: the background, the image with a raised box when selected,
        /// the caption (or component name) after the image column, the shortcut right-aligned, and
        /// an inverted frame when the row is selected on the Actions tab. Bit 1 of State chooses
        /// the highlight path throughout.
        /// </summary>
        public void ActionsListDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
        {
            if ((ActionManager != null) && (ActionsList.Items.Count != 0))
            {
                // SelectionColors is indexed 1 for a highlighted row and 0 otherwise; it lives in
                // this namespace's Unit, which the static constructor initializes.
                Canvas.Font.Color = Unit.SelectionColors[((int)State & 1) != 0 ? 1 : 0];
                if (((int)State & 1) != 0)
                    ActionsList.Canvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clHighlight;
                else
                    ActionsList.Canvas.Brush.Color = ActionsList.Color;
                // The whole row is filled first so remnants of an earlier paint do not show
                // through.
                ActionsList.Canvas.FillRect(Rect);
                TCustomAction AnAction = null;
                if (ActionsList.Items.get_Objects(Index) is TCustomAction)
                    AnAction = ActionsList.Items.get_Objects(Index) as TCustomAction;

                if (AnAction != null)
                {
                    TRect TextRect = Rect;
                    // The image column is reserved whenever the action's list has images, even
                    // when this action's ImageIndex is out of range, so captions stay aligned
                    // across rows.
                    if (AnAction.ActionList.Images != null)
                    {
                        // ImageIndex must lie in 0..Count-1 of the list; -1 and larger values draw
                        // no icon.
                        if ((ActionsList.Items.get_Objects(Index) is TCustomAction) &&
                            (AnAction.ImageIndex > -1) &&
                            (AnAction.ImageIndex < AnAction.ActionList.Images.Count))
                        {
                            // A highlighted row gets a raised box in the list's normal color
                            // behind the icon; the brush is restored afterwards so it is back to
                            // the highlight color.
                            if (((int)State & 1) != 0)
                            {
                                TColor LastColor = ActionsList.Canvas.Brush.Color;
                                ActionsList.Canvas.Brush.Color = ActionsList.Color;

                                // The box spans the image size plus a few pixels: with 16x16
                                // images and Rect.Top 20 it covers x 1..20 and y 21..39.
                                TRect EdgeRect = Elrevia.Vcl.Types.Unit.Rect(1, Rect.Top + 1, AnAction.ActionList.Images.Width + 4, Rect.Top + AnAction.ActionList.Images.Height + 3);
                                ActionsList.Canvas.FillRect(EdgeRect);

                                Elrevia.Vcl.Windows.Unit.DrawEdge(ActionsList.Canvas.Handle, ref EdgeRect, Elrevia.Vcl.Windows.Unit.BDR_RAISEDINNER,
                                    Elrevia.Vcl.Windows.Unit.BF_RECT | Elrevia.Vcl.Windows.Unit.BF_MIDDLE);
                                ActionsList.Canvas.Brush.Color = LastColor;
                            }

                            TCustomImageList ImgList;
                            ImgList = AnAction.ActionList.Images;
                            // The icon is drawn at (2, Top+2) at the list's image size, with the
                            // list color as background and clNone as foreground.
                            Elrevia.Vcl.CommCtrl.Unit.ImageList_DrawEx(ImgList.Handle, AnAction.ImageIndex, ActionsList.Canvas.Handle, 2, Rect.Top + 2, AnAction.ActionList.Images.Width, AnAction.ActionList.Images.Height,
                            (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(ActionsList.Color), (uint)Elrevia.Vcl.Graphics.Unit.clNone, Elrevia.Vcl.CommCtrl.Unit.ILD_NORMAL);
                        }
                        // Text starts 6 pixels right of the image column, or 6 pixels from the
                        // left without images; 16-pixel images give a text left of 22.
                        TextRect.Left = AnAction.ActionList.Images.Width + 6;
                    }
                    else
                        TextRect.Left = 6;
                    string s;
                    // An empty caption falls back to the component name so every row shows some
                    // text.
                    if (!string.IsNullOrEmpty(AnAction.Caption))
                        s = AnAction.Caption;
                    else
                        s = Elrevia.Vcl.Classes.TComponentHelper.get_Name(AnAction);
                    // Single-line, vertically centered drawing inside TextRect; the same rectangle
                    // is reused for the shortcut.
                    Elrevia.Vcl.Windows.Unit.DrawText(ActionsList.Canvas.Handle, s, s?.Length ?? 0, ref TextRect, Elrevia.Vcl.Windows.Unit.DT_VCENTER | Elrevia.Vcl.Windows.Unit.DT_SINGLELINE | Elrevia.Vcl.Windows.Unit.DT_LEFT);
                    if (AnAction.ShortCut != 0)
                    {
                        // The shortcut is right-aligned 10 pixels in from the row's right edge.
                        TextRect.Right = TextRect.Right - 10;
                        string ShortCut = Elrevia.Vcl.Menus.Unit.ShortCutToText(AnAction.ShortCut);
                        Elrevia.Vcl.Windows.Unit.DrawText(ActionsList.Canvas.Handle, ShortCut, ShortCut?.Length ?? 0, ref TextRect, Elrevia.Vcl.Windows.Unit.DT_VCENTER | Elrevia.Vcl.Windows.Unit.DT_SINGLELINE | Elrevia.Vcl.Windows.Unit.DT_RIGHT);
                    }
                    // The frame appears only while the Actions tab is active; each PatBlt with
                    // DSTINVERT flips a one-pixel line of the existing pixels, giving top, bottom,
                    // left and right edges a few pixels inside the row.
                    if (ReferenceEquals(Tabs.ActivePage, ActionsTab) && (((int)State & 1) != 0))
                    {
                        ActionsList.Canvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clHighlight;
                        Elrevia.Vcl.Windows.Unit.PatBlt(ActionsList.Canvas.Handle, Rect.Left + 4, Rect.Top + 2, Rect.Right - Rect.Left - 8, 1, Elrevia.Vcl.Windows.Unit.DSTINVERT);
                        Elrevia.Vcl.Windows.Unit.PatBlt(ActionsList.Canvas.Handle, Rect.Left + 4, Rect.Bottom - 3, Rect.Right - Rect.Left - 8, 1, Elrevia.Vcl.Windows.Unit.DSTINVERT);
                        Elrevia.Vcl.Windows.Unit.PatBlt(ActionsList.Canvas.Handle, Rect.Left + 3, Rect.Top + 2, 1, Rect.Bottom - Rect.Top - 4, Elrevia.Vcl.Windows.Unit.DSTINVERT);
                        Elrevia.Vcl.Windows.Unit.PatBlt(ActionsList.Canvas.Handle, Rect.Right - Rect.Left - 4, Rect.Top + 2, 1, Rect.Bottom - Rect.Top - 4, Elrevia.Vcl.Windows.Unit.DSTINVERT);
                    }
                }
            }
        }

        public void CloseBtnClick(object Sender)
        {
            Close();
        }

        /// <summary>
        /// Starts dragging a whole category, carrying every action now in ActionsList, which
        /// CatListClick filled from that category. The drag is cancelled with no selection, no
        /// actions, or when the selected entry is the no-category or all-actions group, compared
        /// case-insensitively.
        /// </summary>
        public void CatListStartDrag(object Sender, ref TDragObject DragObject)
        {
            if ((CatList.Items.Count == 0) || (ActionsList.Items.Count == 0) || (CatList.ItemIndex == -1) || (Elrevia.Vcl.Units.SysUtils.CompareText(CatList.Items.get_Strings(CatList.ItemIndex), SNoCategory) == 0) || (Elrevia.Vcl.Units.SysUtils.CompareText(CatList.Items.get_Strings(CatList.ItemIndex), SAllActions) == 0))
                Elrevia.Vcl.Controls.Unit.CancelDrag();
            else
            // Build the drag object
            {
                DragObject = new TCategoryDragObject(CatList.Items.get_Strings(CatList.ItemIndex));
                (DragObject as TCategoryDragObject).ActionManager = ActionManager;

                int LastIndex = ActionsList.Items.Count - 1;
                for (int i = 0; i <= LastIndex; i++)
                {
                    TStrings Items = ActionsList.Items;
                    (DragObject as TActionDragObject).AddAction(Items.get_Objects(i) as TContainedAction);
                }
            }
        }

        /// <summary>
        /// Applies a checkbox change to the selected bar when that bar allows hiding: visibility
        /// goes through its ActionClient when it has one, otherwise straight to the control.
        /// </summary>
        public void ActionBarListClickCheck(object Sender)
        {
            TCheckListBox BarList = ActionBarList;
            if ((BarList.Items.Count != 0) && (BarList.ItemIndex >= 0) && (BarList.Items.get_Objects(BarList.ItemIndex) as TCustomActionBar).AllowHiding)
            {
                // Show or hide the bar
                if ((BarList.Items.get_Objects(BarList.ItemIndex) as TCustomActionBar).ActionClient != null)
                    (BarList.Items.get_Objects(BarList.ItemIndex) as TCustomActionBar).ActionClient.Visible = BarList[BarList.ItemIndex];
                else
                    ((TControl)(BarList.Items.get_Objects(BarList.ItemIndex) as TCustomActionBar)).Visible = BarList[BarList.ItemIndex];
                // Pending messages are processed so the bar appears or disappears before the
                // handler returns.
                Elrevia.Vcl.Forms.Unit.Application.ProcessMessages();
            }
        }

        /// <summary>
        /// Row height is the manager's image height plus 4 (16-pixel images give 20), else the
        /// absolute font height plus 8, because Font.Height can be negative (-11 gives 19).
        /// </summary>
        public void ActionsListMeasureItem(TWinControl Control, int Index, ref int Height)
        {
            if ((ActionManager != null) && (ActionManager.Images != null))
                Height = ActionManager.Images.Height + 4;
            else
                Height = System.Math.Abs(ActionsList.Font.Height) + 8;
        }

        /// <summary>
        /// Opens on the Actions tab with focus in the category list and an empty description.
        /// </summary>
        public void FormCreate(object Sender)
        {
            Tabs.ActivePage = ActionsTab;
            ActiveControl = CatList;
            HintLbl.Caption = "";
        }

        /// <summary>
        /// Shows the long part of the selected action's hint; an object that is not a TCustomAction
        /// leaves the label unchanged.
        /// </summary>
        public void ActionsListClick(object Sender)
        {
            if ((ActionsList.Items.Count != 0) && (ActionsList.ItemIndex != -1))
                if (ActionsList.Items.get_Objects(ActionsList.ItemIndex) is TCustomAction)
                {
                    TCustomAction ACustomAction = ((TCustomAction)(ActionsList.Items.get_Objects(ActionsList.ItemIndex)));
                    HintLbl.Caption = Elrevia.Vcl.Controls.Unit.GetLongHint(ACustomAction.Hint);
                }
        }

        /// <summary>
        /// Applies the chosen animation style to every menu bar in the bar list; the combo index is
        /// cast straight to TAnimationStyle, so the items must stay in that enum's order.
        /// </summary>
        public void MenuAnimationStylesChange(object Sender)
        {
            int LastIndex = ActionBarList.Items.Count - 1;
            for (int i = 0; i <= LastIndex; i++)
            {
                if (ActionBarList.Items.get_Objects(i) is TCustomActionMenuBar)
                {
                    TCustomActionMenuBar MenuBar = (TCustomActionMenuBar)(ActionBarList.Items.get_Objects(i));
                    MenuBar.AnimationStyle = (TAnimationStyle)MenuAnimationStyles.ItemIndex;
                } // if
            } // for
        }

        /// <summary>
        /// Reset is enabled only when the manager has default action bars to restore from and a bar
        /// is selected.
        /// </summary>
        public void ResetActnUpdate(object Sender)
        {
            TCustomAction SenderAction = (TCustomAction)Sender;
            SenderAction.Enabled = (ActionManager != null) && (ActionManager.DefaultActionBars != null) && (ActionBarList.ItemIndex != -1);
        }

        public void ResetActnExecute(object Sender)
        {
            // The list leaves out bars with no control, so the selected bar is found in the
            // manager's bars by itself rather than by its list index.
            TCustomActionBar Bar = ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as TCustomActionBar;
            ActionManager.ResetActionBar(ActionManager.FindActionBar(Bar, ActionManager.ActionBars).Index);
        }

        /// <summary>
        /// Resets usage data only when the dialog returns 1, the OK result, and a manager is
        /// assigned.
        /// </summary>
        public void ResetUsageDataActnExecute(object Sender)
        {
            if ((Elrevia.Vcl.Dialogs.Unit.MessageDlg(SResetUsageData, TMsgDlgType.mtConfirmation, Elrevia.Vcl.Dialogs.Unit.mbOKCancel, 0) == 1) && (FActionManager != null))
            {
                ActionManager.ResetUsageData();
            }
        }

        /// <summary>
        /// Copies the Recently-used checkbox into HideUnused of each menu bar that has an action
        /// client; toolbars are skipped.
        /// </summary>
        public void RecentlyUsedActnExecute(object Sender)
        {
            int LastIndex = ActionBarList.Items.Count - 1;
            for (int i = 0; i <= LastIndex; i++)
            {
                TStrings Items = ActionBarList.Items;
                if (((Items.get_Objects(i) as TCustomActionBar) is TCustomActionMenuBar) && ((Items.get_Objects(i) as TCustomActionBar).ActionClient != null))
                    (Items.get_Objects(i) as TCustomActionBar).ActionClient.Items.HideUnused = RecentlyUsedChk.get_Checked();
            }
        }

        /// <summary>
        /// Hint settings live on the manager's ActionBars collection, so they apply to all its
        /// bars.
        /// </summary>
        public void ShowHintsActnExecute(object Sender)
        {
            ActionManager.ActionBars.ShowHints = ShowHintsActn.Checked;
        }

        /// <summary>
        /// Hints can be toggled only when the manager has bars; the shortcut option also needs
        /// hints checked, so unchecking hints greys it out.
        /// </summary>
        public void ShowHintsActnUpdate(object Sender)
        {
            ShowHintsActn.Enabled = ActionManager.ActionBars.Count > 0;
            ShowShortCutsInTipsActn.Enabled = ShowHintsActn.Enabled && ShowHintsActn.Checked;
        }

        public void ShowShortCutsInTipsActnExecute(object Sender)
        {
            ActionManager.ActionBars.HintShortCuts = ShowShortCutsInTipsActn.Checked;
        }

        /// <summary>
        /// Enabled when at least one listed bar is a menu bar with an action client; the loop stops
        /// at the first such bar, and an empty list disables the action.
        /// </summary>
        public void RecentlyUsedActnUpdate(object Sender)
        {
            if (ActionBarList.Items.Count == 0)
                RecentlyUsedActn.Enabled = false;
            else
            {
                int LastIndex = ActionBarList.Items.Count - 1;
                for (int i = 0; i <= LastIndex; i++)
                {
                    TStrings Items = ActionBarList.Items;
                    if (((Items.get_Objects(i) as TCustomActionBar) is TCustomActionMenuBar) && ((Items.get_Objects(i) as TCustomActionBar).ActionClient != null))
                    {
                        RecentlyUsedActn.Enabled = true;
                        break;
                    }
                    else
                    {
                        RecentlyUsedActn.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the selected bar's caption options into the combo, using the enum value directly
        /// as the combo index.
        /// </summary>
        public void ActionBarListClick(object Sender)
        {
            if ((ActionBarList.Items.Count != 0) && (ActionBarList.ItemIndex != -1))
            {
                TCustomActionBar ActionBar = ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as TCustomActionBar;
                CaptionOptionsCombo.ItemIndex = (int)ActionBar.ActionClient.Items.CaptionOptions;
            }
        }

        /// <summary>
        /// Supplies the text for row Index from the selected category's list; AddAction stores
        /// empty strings there, so the visible captions come from ActionsListDrawItem.
        /// </summary>
        public void ActionsListData(TWinControl Control, int Index, ref string Data)
        {
            Data = (CatList.Items.get_Objects(CatList.ItemIndex) as TStringList).get_Strings(Index);
        }

        /// <summary>
        /// Sets SmallIcons on every toolbar in the bar list to the inverse of the Large icons
        /// check; menu bars are left alone.
        /// </summary>
        public void LargeIconsActnExecute(object Sender)
        {
            for (int Loop = 0; Loop <= ActionBarList.Items.Count - 1; Loop++)
            {
                if (ActionBarList.Items.get_Objects(Loop) is TCustomActionToolBar)
                {
                    TCustomActionBar ActionBar = ActionBarList.Items.get_Objects(Loop) as TCustomActionBar;
                    ActionBar.ActionClient.Items.SmallIcons = !LargeIconsActn.Checked;
                }
            }
        }

        /// <summary>
        /// The all-actions entry carries a null object, which clears ActiveActionList and makes
        /// UpdateDialog show every list.
        /// </summary>
        public void ListComboSelect(object Sender)
        {
            ActiveActionList = ListCombo.Items.get_Objects(ListCombo.ItemIndex) as TCustomActionList;
        }

        /// <summary>
        /// With Apply to all checked, the caption option goes to every toolbar; otherwise only to
        /// the selected bar. The combo index is cast through byte to TCaptionOptions, so item order
        /// must match the enum.
        /// </summary>
        public void CaptionOptionsComboChange(object Sender)
        {
            if (ApplyToAllActn.Checked)
            {
                for (int Loop = 0; Loop <= ActionBarList.Items.Count - 1; Loop++)
                {
                    if (ActionBarList.Items.get_Objects(Loop) is TCustomActionToolBar)
                    {
                        TCustomActionBar ActionBar = ActionBarList.Items.get_Objects(Loop) as TCustomActionBar;
                        ActionBar.ActionClient.Items.CaptionOptions = (TCaptionOptions)(byte)CaptionOptionsCombo.ItemIndex;
                    }
                }
            }
            else
            {
                TCustomActionBar ActionBar = ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as TCustomActionBar;
                ActionBar.ActionClient.Items.CaptionOptions = (TCaptionOptions)(byte)CaptionOptionsCombo.ItemIndex;
            }
        }

        /// <summary>
        /// Rows are repainted on resize because the shortcut text is right-aligned to each row's
        /// width.
        /// </summary>
        public void FormResize(object Sender)
        {
            ActionsList.Invalidate();
        }

        /// <summary>
        /// The check mirrors the first toolbar found: it is checked when that toolbar's SmallIcons
        /// is false, and unchecked when there is no toolbar.
        /// </summary>
        public void LargeIconsActnUpdate(object Sender)
        {
            for (int Loop = 0; Loop <= ActionBarList.Items.Count - 1; Loop++)
            {
                if (ActionBarList.Items.get_Objects(Loop) is TCustomActionToolBar)
                {
                    TCustomActionBar ActionBar = ActionBarList.Items.get_Objects(Loop) as TCustomActionBar;
                    LargeIconsActn.Checked = !ActionBar.ActionClient.Items.SmallIcons;
                    return;
                }
            }
            LargeIconsActn.Checked = false;
        }

        /// <summary>
        /// Starts dragging a separator. A bar item is created in the manager on first use and kept
        /// in FSeparatorBar; each drag adds a new client with caption "-" to it and hands that
        /// client, with this form, to the drag object.
        /// </summary>
        public void SeparatorBtnStartDrag(object Sender, ref TDragObject DragObject)
        {
            if (FSeparatorBar == null)
                FSeparatorBar = FActionManager.ActionBars.Add();

            // The control, created without an owner, only sets up the client and is freed in
            // finally once the drag object holds that client.
            TCustomActionControl FClone = new TCustomActionControl(null);
            try
            {
                FClone.DragMode = TDragMode.dmAutomatic;
                FClone.ActionClient = FSeparatorBar.Items.Add();
                FClone.Visible = false;
                FClone.Parent = this;
                FClone.Align = TAlign.alCustom;
                FClone.ActionClient.Caption = "-";
                FClone.DragMode = TDragMode.dmAutomatic;
                DragObject = new TActionSeparatorDragObject(this, FClone.ActionClient);
                (DragObject as TActionSeparatorDragObject).ActionManager = ActionManager;
            }
            finally
            {
                Elrevia.Delphi.TObjectHelper.Free(FClone);
            }
        }

        /// <summary>
        /// The option and the caption group are usable only while a bar is selected.
        /// </summary>
        public void ApplyToAllActnUpdate(object Sender)
        {
            TCustomAction SenderAction = (TCustomAction)Sender;
            SenderAction.Enabled = ActionBarList.ItemIndex != -1;
            CaptionOptionsGrp.Enabled = SenderAction.Enabled;
        }

        /// <summary>
        /// Swaps the manager: the old category data and free notification are dropped before the
        /// new value is stored. A run-time manager is put into asSuspendedEnabled, while at design
        /// time its state is left alone. Assigning the same manager again does nothing.
        /// </summary>
        internal void SetActionManager([In] TCustomActionManager Value)
        {
            if (!ReferenceEquals(FActionManager, Value))
            {
                // The listed actions belong to the old manager, so their free notifications are
                // removed before the switch.
                ClearCatList();
                if (FActionManager != null)
                    Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(FActionManager, this);

                FActionManager = Value;
                if (FActionManager != null)
                {
                    if (((int)TComponentHelper.get_ComponentState(FActionManager) & csDesigning) == 0)
                        FActionManager.State = TActionListState.asSuspendedEnabled;

                    Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(FActionManager, this);
                    SetupListCombo();
                }
            }
        }

        /// <summary>
        /// Fills ListCombo with the sources the user can browse: an all-actions entry with a null
        /// object, the manager itself, then each linked list whose ActionList is set. At run time
        /// with no linked lists, the combo panel is hidden instead and the list panel grows to 5
        /// pixels above the description box.
        /// </summary>
        internal void SetupListCombo()
        {
            if (FActionManager != null)
                if ((((int)TComponentHelper.get_ComponentState(FActionManager) & csDesigning) == 0) &&
                (FActionManager.LinkedActionLists.Count == 0))
                {
                    ComboPanel.Visible = false;
                    ListPanel.Height = DescGroupBox.Top - 5;
                }
                else
                {
                    ListCombo.Items.AddObject(SAllActions, null);
                    ListCombo.Items.AddObject(Elrevia.Vcl.Classes.TComponentHelper.get_Name(FActionManager), FActionManager);
                    int LastIndex = FActionManager.LinkedActionLists.Count - 1;
                    for (int i = 0; i <= LastIndex; i++)
                    {
                        if (FActionManager.LinkedActionLists[i].ActionList != null)
                            ListCombo.Items.AddObject(FActionManager.LinkedActionLists[i].Caption, FActionManager.LinkedActionLists[i].ActionList);
                    }
                    ListCombo.ItemIndex = 0;
                    // Two entries mean no linked list had an action list, so the manager is made
                    // active directly; two linked lists with one set give three entries, and the
                    // active list is left as it was.
                    if (ListCombo.Items.Count == 2)
                        ActiveActionList = FActionManager;
                }
        }

        /// <summary>
        /// Files one action under its category and under the all-actions category, creating either
        /// TStringList on first use, and returns the category name used. The form registers for the
        /// action's free notification so Notification can drop it later.
        /// </summary>
        protected internal string AddAction(TContainedAction AnAction)
        {
            string Result = default(string);
            if (AnAction != null)
            {
                AnAction.FreeNotification(this);
                if (string.IsNullOrEmpty(AnAction.Category))
                    Result = SNoCategory;
                else
                    Result = AnAction.Category;
                
                TStrings CatItems = CatList.Items;
                int CatIndex = CatList.Items.IndexOf(Result);
                if (CatIndex == -1)
                    CatIndex = CatList.Items.AddObject(Result, new TStringList());

                (CatItems.get_Objects(CatIndex) as TStringList).AddObject("", AnAction);
                // The same action is also added to the all-actions list, so each action sits in
                // two category lists.
                CatIndex = CatItems.IndexOf(SAllActions);
                if (CatIndex == -1)
                    CatIndex = CatItems.AddObject(SAllActions, new TStringList());

                (CatItems.get_Objects(CatIndex) as TStringList).AddObject("", AnAction);

                // All-actions is moved to the end after each addition so it stays last: File then
                // Edit actions give File, All, Edit before the move and File, Edit, All after.
                CatItems.Move(CatIndex, CatItems.Count - 1);
            } // if

            return Result;
        }

        /// <summary>
        /// Reports whether AShortCut is already used, checking the selected action first and then
        /// every other TCustomAction of the manager, against primary and secondary shortcuts.
        /// Action returns the match, or the selected action when none matched, or null with no
        /// selection. Linked lists are not searched.
        /// </summary>
        protected internal bool IsDupShortCut(TShortCut AShortCut, ref TContainedAction Action)
        {
            af f;
            f.AShortCut = AShortCut;
            Action = null;
            int LastIndex, j;
            bool Result = false;

            if (ActionsList.ItemIndex != -1)
            {
                Action = ActionsList.Items.get_Objects(ActionsList.ItemIndex) as TContainedAction;
                Result = HasShortCut(ref f, ActionsList.Items.get_Objects(ActionsList.ItemIndex) as TContainedAction);
                if (!Result)
                {
                    LastIndex = ActionManager.ActionCount - 1;
                    for (j = 0; j <= LastIndex; j++)
                    {
                        if (!ReferenceEquals(ActionManager[j], ActionsList.Items.get_Objects(ActionsList.ItemIndex)) &&
                            (ActionManager[j] is TCustomAction))
                        {
                            Result = HasShortCut(ref f, ActionManager[j]);
                            if (Result)
                            {
                                Action = ActionManager[j];
                                break;
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Removes this form's free notifications from every listed action, frees each category's
        /// TStringList, then empties CatList. An action listed in two categories is unregistered
        /// once per list.
        /// </summary>
        protected internal virtual void ClearCatList()
        {
            CatList.Items.BeginUpdate();
            try
            {
                TStringList Temp;
                int LastAction, j;
                int LastCategory = CatList.Items.Count - 1;
                for (int i = 0; i <= LastCategory; i++)
                {
                    if (CatList.Items.get_Objects(i) != null)
                    {
                        Temp = (TStringList)CatList.Items.get_Objects(i);
                        LastAction = Temp.Count - 1;
                        for (j = 0; j <= LastAction; j++)
                        {
                            TComponentHelper.RemoveFreeNotification(Temp.get_Objects(j) as Component, this);
                        }
                        TObjectHelper.Free(CatList.Items.get_Objects(i));
                    }
                }
                CatList.Clear();
            }
            finally
            {
                CatList.Items.EndUpdate();
            }
        }

        /// <summary>
        /// Handles removals only. Losing the manager closes the dialog. A removed action is deleted
        /// from every category list unless this form is itself being destroyed, and a removed bar
        /// is deleted from the bar list.
        /// </summary>
        protected override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (ReferenceEquals(AComponent, FActionManager))
                {
                    FActionManager = null;
                    Close();
                }
                else
                {
                    int ActionIndex;
                    if ((AComponent is TBasicAction) &&
                    (((int)TComponentHelper.get_ComponentState(this) & csDestroying) == 0))
                    {
                        bool CatListChanged = false;
                        TStrings CatItems = CatList.Items;
                        // Categories are scanned from last to first so that deleting one does not
                        // shift entries not yet visited.
                        for (int i = CatItems.Count - 1; i >= 0; i--)
                        {
                            ActionIndex = (CatItems.get_Objects(i) as TStringList).IndexOfObject(AComponent);
                            if (ActionIndex != -1)
                            {
                                (CatItems.get_Objects(i) as TStringList).Delete(ActionIndex);
                                CatListChanged = true;
                            }
                            // A category left empty is deleted, and the action list is cleared
                            // because it may have been showing that category.
                            if ((CatItems.get_Objects(i) as TStringList).Count == 0)
                            {
                                CatList.Items.Delete(i);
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
                        // When any list changed, CatListClick reloads ActionsList from the
                        // category now selected.
                        if (CatListChanged)
                            CatListClick(null);
                    }
                    else if (AComponent is TCustomActionBar)
                    {
                        int LastIndex = ActionBarList.Items.Count - 1;
                        for (int i = 0; i <= LastIndex; i++)
                        {
                            if (ReferenceEquals(AComponent, ActionBarList.Items.get_Objects(i)))
                            {
                                ActionBarList.Items.Delete(i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the bar list from the manager, listing only bar items that have a control. Each
        /// bar is switched to design mode and registered for free notification; its check shows its
        /// visibility, and its checkbox is enabled only when hiding is allowed.
        /// </summary>
        protected internal void FindActionBars()
        {
            if (ActionManager != null)
            {
                ActionBarList.Items.BeginUpdate();
                int LastIndex, Loop;
                int ItemIndex = ActionBarList.ItemIndex;
                try
                {
                    ActionBarList.Clear();
                    LastIndex = ActionManager.ActionBars.Count - 1;
                    for (Loop = 0; Loop <= LastIndex; Loop++)
                    {
                        if (ActionManager.ActionBars[Loop].ActionBar != null)
                        {
                            TActionBarItem AnActionBar = ActionManager.ActionBars[Loop];
                            AnActionBar.ActionBar.FreeNotification(this);
                            AnActionBar.ActionBar.DesignMode = true;
                            ActionBarList.Items.AddObject(AnActionBar.ActionBar.Caption, AnActionBar.ActionBar);
                            ActionBarList[ActionBarList.Items.Count - 1] = ((TControl)AnActionBar.ActionBar).Visible;
                            ActionBarList.set_ItemEnabled(ActionBarList.Items.Count - 1, AnActionBar.ActionBar.AllowHiding);
                            // A main menu bar with a client sets the Recently-used check and the
                            // animation combo; with several such bars the last one wins.
                            if ((AnActionBar.ActionBar is TCustomActionMainMenuBar) && (AnActionBar.ActionBar.ActionClient != null))
                            {
                                RecentlyUsedActn.Checked = AnActionBar.ActionBar.ActionClient.Items.HideUnused;
                                MenuAnimationStyles.ItemIndex = (int)(byte)(AnActionBar.ActionBar as TCustomActionMenuBar).AnimationStyle;
                            } // if
                        } // if
                    } // for

                }
                finally
                {
                    ActionBarList.Items.EndUpdate();
                    // The previous selection index is restored, or the first bar is chosen when
                    // there was none, and ActionBarListClick refreshes the caption options.
                    if (ItemIndex == -1 && (ActionBarList.Items.Count > 0))
                        ActionBarList.ItemIndex = 0;
                    else
                        ActionBarList.ItemIndex = ItemIndex;
                    ActionBarListClick(null);
                } // try
            }
        }

        /// <summary>
        /// Changing the active list rebuilds the dialog; setting the same list again is ignored.
        /// </summary>
        protected internal void SetActiveActionList([In] TCustomActionList Value)
        {
            if (!ReferenceEquals(FActiveActionList, Value))
            {
                FActiveActionList = Value;
                UpdateDialog();
            }
        }

        /// <summary>
        /// Rebuilds categories and bars: the selected category name is kept, the lists are cleared,
        /// and hint options and bars are reloaded. Actions then come from the active list alone, or
        /// from the manager and each linked list when none is active. Afterwards the old category
        /// is reselected if it still exists, else the category of the last action added.
        /// </summary>
        protected internal virtual void UpdateDialog()
        {
            CatList.Items.BeginUpdate();

            string FirstCategory = default(string), SelectedCategory = default(string);
            int LastIndex, j;
            try
            {
                if (CatList.ItemIndex != -1)
                    SelectedCategory = CatList.Items.get_Strings(CatList.ItemIndex);

                ClearCatList();
                if (FActionManager != null)
                {
                    // ShowHints is read only when bars exist; otherwise the check keeps its
                    // current value.
                    if (ActionManager.ActionBars.Count > 0)
                        ShowHintsActn.Checked = ActionManager.ActionBars.ShowHints;

                    ShowShortCutsInTipsActn.Checked = ActionManager.ActionBars.HintShortCuts;
                    FindActionBars();
                    if (FActiveActionList == null)
                    {
                        // AddActions returns the category of the last action it added, not the
                        // first.
                        if (FActionManager.ActionCount > 0)
                            FirstCategory = AddActions(this, FActionManager);

                        LastIndex = FActionManager.LinkedActionLists.Count - 1;
                        for (j = 0; j <= LastIndex; j++)
                        {
                            // Each assigned linked list overwrites FirstCategory, so the category
                            // finally selected comes from the last list.
                            if (FActionManager.LinkedActionLists[j].ActionList != null)
                                FirstCategory = AddActions(this, FActionManager.LinkedActionLists[j].ActionList);
                        } // for
                    }
                    else if (FActiveActionList.ActionCount > 0)
                        FirstCategory = AddActions(this, FActiveActionList);
                }
            }
            finally
            {
                CatList.Items.EndUpdate();
                // ActionsList is emptied so it stays blank until SelectCategory picks a category
                // and refills it.
                ActionsList.Items.Clear();
                if (!string.IsNullOrEmpty(SelectedCategory))
                    SelectCategory(this, SelectedCategory);
                else
                    SelectCategory(this, FirstCategory);
            }
        }

        /// <summary>
        /// Reloads the dialog each time it becomes visible so it reflects changes made while
        /// hidden.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_VISIBLECHANGED)]
        public virtual void CMVisiblechanged(ref TMessage Message)
        {
            base.CMVisibleChanged(ref Message);
            if (Visible)
                UpdateDialog();
        }

        /// <summary>
        /// Setting this goes through SetActionManager, which does the clearing and registration.
        /// </summary>
        [BrowsableAttribute(false)]
        public TCustomActionManager ActionManager
        {
            get
            {
                return FActionManager;
            }
            [param: In]
            set
            {
                SetActionManager(value);
            }
        }

        /// <summary>
        /// Setting this goes through SetActiveActionList, which rebuilds the dialog on change.
        /// </summary>
        [BrowsableAttribute(false)]
        public TCustomActionList ActiveActionList
        {
            get
            {
                return FActiveActionList;
            }
            [param: In]
            set
            {
                SetActiveActionList(value);
            }
        }

        /// <summary>
        /// Builds the form's contents through CreateForm.
        /// </summary>
        public TCustomizeFrm(Component AOwner) : base(AOwner)
        {
            CreateForm();
        }

        /// <summary>
        /// Passes Dummy and Marker to the base constructor and does not call CreateForm.
        /// </summary>
        public TCustomizeFrm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va Marker) : base(AOwner, Dummy, Marker)
        {
        }

        /// <summary>
        /// Forces the CustomizeDlg Unit's static constructor to run before this class is used, so
        /// its shared values such as SelectionColors are set.
        /// </summary>
        static TCustomizeFrm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CustomizeDlg.Unit).TypeHandle);
        }

        /// <summary>
        /// Adds every action of ActionList in index order and returns the category of the last one,
        /// or an empty string when the list has no actions.
        /// </summary>
        private static string AddActions([In] TCustomizeFrm _this, TCustomActionList ActionList)
        {
            int i;
            string Result = "";
            int LastIndex = ActionList.ActionCount - 1;
            for (i = 0; i <= LastIndex; i++)
            {
                Result = _this.AddAction(ActionList[i]);
            } // for

            return Result;
        }

        /// <summary>
        /// Selects the named category and refreshes the action list only when CatList has a window
        /// handle and the name is listed; otherwise nothing changes.
        /// </summary>
        private static void SelectCategory([In] TCustomizeFrm _this, string SelectedCategory)
        {
            if (_this.CatList.HandleAllocated() && (_this.CatList.Items.IndexOf(SelectedCategory) != -1))
            {
                _this.CatList.ItemIndex = _this.CatList.Items.IndexOf(SelectedCategory);
                _this.CatListClick(null);
            } // if
        }

        /// <summary>
        /// True only for a TCustomAction whose primary shortcut equals the one sought or whose
        /// SecondaryShortCuts contains it.
        /// </summary>
        private static bool HasShortCut([In] ref af _this, TContainedAction TempAction)
        {
            bool Result = (TempAction is TCustomAction) &&
                (((TempAction as TCustomAction).ShortCut == _this.AShortCut) ||
                (((TempAction as TCustomAction).SecondaryShortCuts != null) &&
                (((TempAction as TCustomAction).SecondaryShortCuts.IndexOfShortCut(_this.AShortCut)) >= 0)));

            return Result;
        }

    }
}

namespace Elrevia.Vcl.CustomizeDlg
{
    /// <summary>IsDupShortCut's locals that HasShortCut reads: the shortcut looked for.</summary>
    internal struct af
    {
        public Elrevia.Vcl.Classes.TShortCut AShortCut;
    }
}

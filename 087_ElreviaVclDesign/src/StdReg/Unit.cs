/*
 * Installs design-time support for a set of visual component classes: palette pages, editors,
 * streaming registrations, action categories and property categories. The static constructor first
 * loads the tool-item captions from resources. It then forces the static constructors of every
 * unit this code draws on, so their state exists before any registration runs. Register performs a
 * fixed sequence of calls: no-icon and streaming class lists, three palette pages, component
 * editors, property editors, dock form classes, sprig types, standard actions and finally property
 * categories. The string constants are resource keys that LoadResString resolves against this
 * class's type, and ActionCategoryKey builds a prefixed lookup key from an action category name.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.CategoryButtons;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.DockTabSet;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.ActnEdit;
using Elrevia.Vcl.Design.ActnRes;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.ColnEdit;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Design.DsnConst;
using Elrevia.Vcl.Design.ImgEdit;
using Elrevia.Vcl.Design.ItemEdit;
using Elrevia.Vcl.Design.MaskProp;
using Elrevia.Vcl.Design.MaskText;
using Elrevia.Vcl.Design.NodeEdit;
using Elrevia.Vcl.Design.PicEdit;
using Elrevia.Vcl.Design.StrEdit;
using Elrevia.Vcl.Design.ValueEdit;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.ExtActns;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Mask;
using Elrevia.Vcl.MaskUtils;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.SelectionCtrl;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Tabs;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ValEdit;
using Elrevia.Vcl.AppEvnts;
using Elrevia.Vcl.Grids;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.StdReg
{
	public partial class Unit
	{
		/// <summary>
		/// Each constant of this kind holds a resource key made of a namespace, a colon and an
		/// identifier, not the text shown to users. The text is fetched at run time by passing the
		/// key together with this class's type to LoadResString, as the static constructor does for
		/// the tool-item keys. Editing a value therefore changes which resource entry is looked up,
		/// not the caption itself.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNextFrame = "Elrevia.Vcl.Design.StdReg:SNextFrame";
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SPrevFrame = "Elrevia.Vcl.Design.StdReg:SPrevFrame";
		/// <summary>
		/// Loaded into element 0 of NewToolItemCaptions by the static constructor.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNewToolButton = "Elrevia.Vcl.Design.StdReg:SNewToolButton";
		/// <summary>
		/// Loaded into element 1 of NewToolItemCaptions by the static constructor.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNewToolSeparator = "Elrevia.Vcl.Design.StdReg:SNewToolSeparator";
		
		/// <summary>
		/// Holds the two localized tool-item captions in a fixed order: index 0 from SNewToolButton
		/// and index 1 from SNewToolSeparator. The static constructor assigns it, so the CLR fills
		/// it before any static member of this class is reached. The field is not readonly, so
		/// other code in the assembly can still replace the array or its elements.
		/// </summary>
		internal static string[] NewToolItemCaptions;
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SSeparatorCaption = "Elrevia.Vcl.Design.StdReg:SSeparatorCaption";
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SActionNoCategory = "Elrevia.Vcl.Design.StdReg:SActionNoCategory";
		
		/// <summary>
		/// Runs once, before the first use of any member of this class, in three steps: load the
		/// caption array, force the dependent units' initializers, then call ie. If a resource load
		/// or one of the forced initializers throws, this initializer fails. Every later access to
		/// this class, Register included, then throws TypeInitializationException.
		/// </summary>
		static Unit()
		{
			// Both captions are resolved with this class's type plus the key. Keep the element
			// order in step with the index meanings described on the field, because the array is
			// addressed by position, not by key.
			NewToolItemCaptions = new string[] {
				Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdReg.Unit), SNewToolButton),
				Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdReg.Unit), SNewToolSeparator)
			};
			// RuntimeHelpers.RunClassConstructor runs a type's static constructor only if it has
			// not run yet and otherwise does nothing. Each call therefore guarantees that unit's
			// static state exists before Register or ActionCategoryKey can run. Units not yet
			// initialized are set up in the listed order, so reordering the list can change which
			// initializer finds another already done.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			// SysUtils is reached through Elrevia.Vcl.Units.SysUtils here, the same type whose
			// Format method ActionCategoryKey calls.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			// TreeIntf has no using directive above and is named in full. It supplies
			// RegisterSprigType, which Register calls for menus and actions.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Mask.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MaskUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MaskText.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MaskProp.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ItemEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NodeEdit.Unit).TypeHandle);
			// DsnConst owns the resource keys Register loads for palette page names and standard
			// action categories, so it must be initialized before those lookups.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ColnEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CheckLst.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ImgEdit.Unit).TypeHandle);
			// ActnEdit and ActnRes back the action list editor and the third argument passed to
			// most of the RegisterActions calls in Register.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ActnEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ActnRes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.AppEvnts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ValEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StrEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ValueEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CategoryButtons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SelectionCtrl.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ButtonGroup.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Tabs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DockTabSet.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PicEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			// Called last, after every dependent unit has been initialized.
			ie();
		}
		
		/// <summary>
		/// Builds a lookup key by joining a fixed tag and the given category with a dot. It uses
		/// the Delphi-style Format from SysUtils, whose two %s placeholders are filled in order
		/// from args. For the category "Edit" the result is "&lt;ActionCategory&gt;.Edit", and for
		/// "File" it is "&lt;ActionCategory&gt;.File".
		/// </summary>
		internal static string ActionCategoryKey(
			[In] string category)
		{
			// The placeholders are consumed left to right, so the order of the args array is what
			// puts the tag before the category.
			string format = "%s.%s";
			// The tag is a literal, not a resource string, so only the category part of the key
			// can vary with localization.
			object[] args = new object[] {
				"<ActionCategory>",
				category
			};
			return Elrevia.Vcl.Units.SysUtils.Format(format, args);
		}
		
		/// <summary>
		/// Performs every registration of this unit in one pass, in a fixed order. Because it is a
		/// static member, the static constructor has always finished before the first statement
		/// here runs. Each group loads its localized name, builds an array and hands it to one
		/// registration routine, so a group can be edited without touching the others.
		/// </summary>
		public static void Register()
		{
			// TTabSheet, TToolButton and TAction are flagged as having no palette icon. None of
			// the three is placed in a palette page array below. The same three are registered for
			// streaming further down.
			Elrevia.Delphi.ClassReference[] noIconClasses = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.ComCtrls.TTabSheet.nl.csh, Elrevia.Vcl.ComCtrls.TToolButton.id.cnd, Elrevia.Vcl.ActnList.TAction.MetaTAction.Instance};
			Elrevia.Vcl.Classes.Unit.RegisterNoIcon(noIconClasses);
			// Palette page names come from DsnConst resources, so page captions follow the
			// localized strings. The key suffix srStandard selects this first page.
			string standardPage = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:srStandard");
			// The Standard page gets menus, basic edit and list controls, containers and
			// TActionList; TAction itself stays off the page. The array order is the order handed
			// to RegisterComponents.
			Elrevia.Delphi.ClassReference[] standardComponents = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.Menus.TMainMenu.hy.MainMenuClass, Elrevia.Vcl.Menus.TPopupMenu.hu.PopupMenuClass, Elrevia.Vcl.StdCtrls.TLabel.MetaTLabel.Instance, Elrevia.Vcl.StdCtrls.TEdit.MetaTEdit.Instance, Elrevia.Vcl.StdCtrls.TMemo.MetaTMemo.Instance, Elrevia.Vcl.StdCtrls.TButton.kn.cpk, Elrevia.Vcl.StdCtrls.TCheckBox.pl.cuf, Elrevia.Vcl.StdCtrls.TRadioButton.TRadioButtonMeta.Instance, Elrevia.Vcl.StdCtrls.TListBox.pm.cug, Elrevia.Vcl.StdCtrls.TComboBox.pj.cud, Elrevia.Vcl.StdCtrls.TScrollBar.pn.cuh, Elrevia.Vcl.StdCtrls.TGroupBox.MetaTGroupBox.Instance, Elrevia.Vcl.ExtCtrls.TRadioGroup.MetaTRadioGroup.Instance, Elrevia.Vcl.ExtCtrls.TPanel.MetaTPanel.Instance, Elrevia.Vcl.ActnList.TActionList.MetaClass.bgv};
			Elrevia.Vcl.Classes.Unit.RegisterComponents(standardPage, standardComponents);
			string additionalPage = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:srAdditional");
			// The Additional page gathers buttons, grids, graphic and layout controls, value and
			// label editors, color pickers and the tab set.
			Elrevia.Delphi.ClassReference[] additionalComponents = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.Buttons.TBitBtn.TBitBtnClass.cpk, Elrevia.Vcl.Buttons.TSpeedButton.sf.cwx, Elrevia.Vcl.Mask.TMaskEdit.MetaTMaskEdit.Instance, Elrevia.Vcl.Grids.TStringGrid.ClassInfo.Instance, Elrevia.Vcl.Grids.TDrawGrid.rq.cwi, Elrevia.Vcl.ExtCtrls.TImage.MetaTImage.Instance, Elrevia.Vcl.ExtCtrls.TShape.kt.cpq, Elrevia.Vcl.ExtCtrls.TBevel.MetaTBevel.Instance, Elrevia.Vcl.Forms.TScrollBox.MetaTScrollBox.Instance, Elrevia.Vcl.CheckLst.TCheckListBox.MetaTCheckListBox.Instance, Elrevia.Vcl.ExtCtrls.TSplitter.TSplitterClass.Instance, Elrevia.Vcl.StdCtrls.TStaticText.StaticTextClass.StaticTextInstance, Elrevia.Vcl.ExtCtrls.TControlBar.lm.cqj, Elrevia.Vcl.AppEvnts.TApplicationEvents.MetaTApplicationEvents.Instance, Elrevia.Vcl.ValEdit.TValueListEditor.TValueListEditorMeta.cwr, Elrevia.Vcl.ExtCtrls.TLabeledEdit.MetaTLabeledEdit.Instance, Elrevia.Vcl.ExtCtrls.TColorBox.ly.cqv, Elrevia.Vcl.ExtCtrls.TColorListBox.md.cra, Elrevia.Vcl.Tabs.TTabSet.ul.czd};
			Elrevia.Vcl.Classes.Unit.RegisterComponents(additionalPage, additionalComponents);
			// The Win32 controls page is looked up under the srWin95 key, so the variable name and
			// the resource key differ.
			string win32Page = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:srWin95");
			// TTabControl, TPageControl and TToolBar are placed here, but their child classes
			// TTabSheet and TToolButton are not, matching the no-icon list above.
			Elrevia.Delphi.ClassReference[] win32Components = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.ComCtrls.TTabControl.nk.csg, Elrevia.Vcl.ComCtrls.TPageControl.MetaTPageControl.Instance, Elrevia.Vcl.Controls.TImageList.MetaTImageList.Instance, Elrevia.Vcl.ComCtrls.TRichEdit.MetaTRichEdit.Instance, Elrevia.Vcl.ComCtrls.TTrackBar.MetaTTrackBar.Instance, Elrevia.Vcl.ComCtrls.TProgressBar.TProgressBarMeta.cta, Elrevia.Vcl.ComCtrls.TUpDown.ClassInfoClass.UpDownClassInfo, Elrevia.Vcl.ComCtrls.THotKey.oq.ctl, Elrevia.Vcl.ComCtrls.TAnimate.TAnimateMetaclass.Instance, Elrevia.Vcl.ComCtrls.TDateTimePicker.MetaTDateTimePicker.Instance, Elrevia.Vcl.ComCtrls.TMonthCalendar.MetaTMonthCalendar.Instance, Elrevia.Vcl.ComCtrls.TTreeView.oc.csy, Elrevia.Vcl.ComCtrls.TListView.os.ctm, Elrevia.Vcl.ComCtrls.THeaderControl.nu.csq, Elrevia.Vcl.ComCtrls.TStatusBar.nq.csm, Elrevia.Vcl.ComCtrls.TToolBar.MetaTToolBar.Instance, Elrevia.Vcl.ComCtrls.TCoolBar.ow.ctq, Elrevia.Vcl.ComCtrls.TPageScroller.pf.ctz, Elrevia.Vcl.ComCtrls.TComboBoxEx.MetaTComboBoxEx.cua};
			Elrevia.Vcl.Classes.Unit.RegisterComponents(win32Page, win32Components);
			// Holds the same three references as noIconClasses but in a separate array. A class
			// added to one list has to be added to the other by hand for the two registrations to
			// stay in step.
			Elrevia.Delphi.ClassReference[] streamedClasses = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.ComCtrls.TTabSheet.nl.csh, Elrevia.Vcl.ComCtrls.TToolButton.id.cnd, Elrevia.Vcl.ActnList.TAction.MetaTAction.Instance};
			Elrevia.Vcl.Classes.Unit.RegisterClasses(streamedClasses);
			// Each call binds one component class to one editor class. TPageControlEditor is bound
			// to both TPageControl and TTabSheet, and TToolBarEditor to both TToolBar and
			// TToolButton, so each container shares one editor with its child class.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ExtCtrls.TImage.MetaTImage.Instance, Elrevia.Vcl.Design.PicEdit.TGraphicEditor.av.gb);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TPageControl.MetaTPageControl.Instance, TPageControlEditor.aw.gc);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TTabSheet.nl.csh, TPageControlEditor.aw.gc);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.Controls.TImageList.MetaTImageList.Instance, TImageListEditor.ax.gd);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TAnimate.TAnimateMetaclass.Instance, TAnimateEditor.ay.ge);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TToolBar.MetaTToolBar.Instance, TToolBarEditor.az.gf);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TToolButton.id.cnd, TToolBarEditor.az.gf);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TStatusBar.nq.csm, TStatusBarCompEditor.ba.gg);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.THeaderControl.nu.csq, THeaderControlCompEditor.bb.gh);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TListView.os.ctm, TListViewEditor.bc.gi);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TTreeView.oc.csy, TTreeViewEditor.bd.gj);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ComCtrls.TCoolBar.ow.ctq, TCoolBarEditor.be.gk);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.Mask.TMaskEdit.MetaTMaskEdit.Instance, TMaskCompEditor.bf.gl);
			// The action list and dialog editors are bound to the base classes TCustomActionList
			// and TCommonDialog rather than to a concrete descendant.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.ActnList.TCustomActionList.ni.aul, TActionListEditor.bg.gm);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.Dialogs.TCommonDialog.iw.cnt, TCommonDialogEditor.bh.gn);
			// The type-wide property editor registrations pass a null owner class and an empty
			// property name. The later calls for ActivePage, FileName, Control, Category,
			// SecondaryShortCuts and Strings name a specific owner class and property instead.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TCollection), null, "", Elrevia.Vcl.Design.ColnEdit.TCollectionProperty.x.fe);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TPicture), null, "", Elrevia.Vcl.Design.PicEdit.TPictureProperty.at.fz);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TGraphic), null, "", Elrevia.Vcl.Design.PicEdit.TGraphicProperty.au.ga);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TBrushStyle), null, "", Elrevia.Vcl.Design.VCLEditors.TBrushStyleProperty.MetaTBrushStyleProperty.Instance);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TPenStyle), null, "", Elrevia.Vcl.Design.VCLEditors.TPenStyleProperty.MetaTPenStyleProperty.Instance);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.MaskUtils.TEditMask), null, "", Elrevia.Vcl.Design.MaskProp.TMaskProperty.aa.fh);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.MaskUtils.TMaskedText), null, "", Elrevia.Vcl.Design.MaskText.TMaskTextProperty.ac.fj);
			// The editor for TTabSheet values is tied to TPageControl's ActivePage property.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ComCtrls.TTabSheet), Elrevia.Vcl.ComCtrls.TPageControl.MetaTPageControl.Instance, "ActivePage", Elrevia.Vcl.Design.StdReg.TActivePageProperty.bi.go);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ComCtrls.TListItems), null, "", Elrevia.Vcl.Design.StdReg.TListItemsProperty.bj.gp);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ComCtrls.TTreeNodes), null, "", Elrevia.Vcl.Design.StdReg.TTreeNodesProperty.bk.gq);
			// The string-typed FileName registration names TAnimate as owner, unlike the type-only
			// TCollection or TPicture entries.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.ComCtrls.TAnimate.TAnimateMetaclass.Instance, "FileName", Elrevia.Vcl.Design.StdReg.TAnimateFileProperty.bl.gr);
			// TCoolBand and TPageScroller both have a TWinControl property named Control, each
			// paired with its own editor class. That is why they take two separate registrations.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TWinControl), Elrevia.Vcl.ComCtrls.TCoolBand.ov.ctp, "Control", Elrevia.Vcl.Design.StdReg.TBandControlProperty.bm.gs);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TDate), null, "", Elrevia.Vcl.Design.DesignEditors.TDateProperty.MetaTDateProperty.Instance);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TTime), null, "", Elrevia.Vcl.Design.DesignEditors.TTimeProperty.MetaTTimeProperty.Instance);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TWinControl), Elrevia.Vcl.ComCtrls.TPageScroller.pf.ctz, "Control", Elrevia.Vcl.Design.StdReg.TPageScrollerControlProperty.bn.gt);
			// The string Category property of TContainedAction gets TActionCategoryProperty, with
			// the owner class and property name given.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.ActnList.TContainedAction.gi.cli, "Category", Elrevia.Vcl.Design.StdReg.TActionCategoryProperty.bo.gu);
			// TImageIndex gets four registrations, each with a different owner class.
			// GetClassReference turns the .NET types MarshalByRefObject and Component into the
			// class reference this API takes, and Component derives from MarshalByRefObject in
			// .NET. TMenuItem and TListColumn use their own class references.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ImgList.TImageIndex), Elrevia.Delphi.Units.System.GetClassReference(typeof(System.MarshalByRefObject).TypeHandle), "", Elrevia.Vcl.Design.StdReg.TPersistentImageIndexPropertyEditor.bp.gv);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ImgList.TImageIndex), Elrevia.Delphi.Units.System.GetClassReference(typeof(System.ComponentModel.Component).TypeHandle), "", Elrevia.Vcl.Design.StdReg.TComponentImageIndexPropertyEditor.bq.gw);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ImgList.TImageIndex), Elrevia.Vcl.Menus.TMenuItem.MetaTMenuItem.cle, "", Elrevia.Vcl.Design.StdReg.TMenuItemImageIndexPropertyEditor.br.gx);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ImgList.TImageIndex), Elrevia.Vcl.ComCtrls.TListColumn.mz.crv, "", Elrevia.Vcl.Design.StdReg.TListViewColumnImageIndexPropertyEditor.bs.gy);
			// TStringListProperty covers TStrings in general and is reused later for
			// SecondaryShortCuts on TCustomAction. The Strings property of TValueListEditor is
			// paired with TValueListProperty instead.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TStrings), null, "", Elrevia.Vcl.Design.StrEdit.TStringListProperty.ai.fp);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TStrings), Elrevia.Vcl.ValEdit.TValueListEditor.TValueListEditorMeta.cwr, "Strings", Elrevia.Vcl.Design.StrEdit.TValueListProperty.al.fs);
			// Dock form classes are registered for streaming only; neither appears in any palette
			// page array.
			Elrevia.Delphi.ClassReference[] dockFormClasses = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.Forms.TCustomDockForm.gu.clu, Elrevia.Vcl.ToolWin.TToolDockForm.MetaTToolDockForm.Instance};
			Elrevia.Vcl.Classes.Unit.RegisterClasses(dockFormClasses);
			// Each sprig registration pairs a menu or action class with a sprig class from this
			// namespace. It relies on TreeIntf having been initialized in the static constructor.
			Elrevia.Vcl.Design.TreeIntf.Unit.RegisterSprigType(Elrevia.Vcl.Menus.TMenu.hs.cms, Elrevia.Vcl.Design.StdReg.TMenuSprig.bt.gz);
			Elrevia.Vcl.Design.TreeIntf.Unit.RegisterSprigType(Elrevia.Vcl.Menus.TMenuItem.MetaTMenuItem.cle, Elrevia.Vcl.Design.StdReg.TMenuItemSprig.bu.ha);
			Elrevia.Vcl.Design.TreeIntf.Unit.RegisterSprigType(Elrevia.Vcl.ActnList.TCustomActionList.ni.aul, Elrevia.Vcl.Design.StdReg.TCustomActionListSprig.bv.hb);
			Elrevia.Vcl.Design.TreeIntf.Unit.RegisterSprigType(Elrevia.Vcl.ActnList.TContainedAction.gi.cli, Elrevia.Vcl.Design.StdReg.TContainedActionSprig.bw.hc);
			// The first RegisterActions call uses noCategory and a null third argument. Every
			// later call loads its category name from DsnConst and passes the same
			// TStandardActions argument.
			string noCategory = "";
			Elrevia.Vcl.ActnList.Unit.RegisterActions(noCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.ActnList.TAction.MetaTAction.Instance, Elrevia.Vcl.Controls.TControlAction.MetaTControlAction.Instance}, null);
			string editCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SEditCategory");
			// The edit category lists its six clipboard, selection, undo and delete actions in the
			// order given.
			Elrevia.Vcl.ActnList.Unit.RegisterActions(editCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.StdActns.TEditCut.MetaTEditCut.Instance, Elrevia.Vcl.StdActns.TEditCopy.MetaTEditCopy.Instance, Elrevia.Vcl.StdActns.TEditPaste.MetaTEditPaste.Instance, Elrevia.Vcl.StdActns.TEditSelectAll.MetaTEditSelectAll.Instance, Elrevia.Vcl.StdActns.TEditUndo.MetaTEditUndo.Instance, Elrevia.Vcl.StdActns.TEditDelete.MetaTEditDelete.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string formatCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SFormat");
			// The format category, loaded under the SFormat key, holds rich edit style and
			// alignment actions from ExtActns.
			Elrevia.Vcl.ActnList.Unit.RegisterActions(formatCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.ExtActns.TRichEditBold.MetaTRichEditBold.Instance, Elrevia.Vcl.ExtActns.TRichEditItalic.MetaTRichEditItalic.Instance, Elrevia.Vcl.ExtActns.TRichEditUnderline.MetaTRichEditUnderline.Instance, Elrevia.Vcl.ExtActns.TRichEditStrikeOut.MetaTRichEditStrikeOut.Instance, Elrevia.Vcl.ExtActns.TRichEditBullets.MetaTRichEditBullets.Instance, Elrevia.Vcl.ExtActns.TRichEditAlignLeft.MetaTRichEditAlignLeft.Instance, Elrevia.Vcl.ExtActns.TRichEditAlignRight.MetaTRichEditAlignRight.Instance, Elrevia.Vcl.ExtActns.TRichEditAlignCenter.MetaTRichEditAlignCenter.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string helpCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SHelpCategory");
			Elrevia.Vcl.ActnList.Unit.RegisterActions(helpCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.StdActns.THelpContents.MetaTHelpContents.Instance, Elrevia.Vcl.StdActns.THelpTopicSearch.MetaTHelpTopicSearch.Instance, Elrevia.Vcl.StdActns.THelpOnHelp.MetaTHelpOnHelp.Instance, Elrevia.Vcl.StdActns.THelpContextAction.MetaTHelpContextAction.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string windowCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SWindowCategory");
			Elrevia.Vcl.ActnList.Unit.RegisterActions(windowCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.StdActns.TWindowClose.MetaTWindowClose.Instance, Elrevia.Vcl.StdActns.TWindowCascade.MetaTWindowCascade.Instance, Elrevia.Vcl.StdActns.TWindowTileHorizontal.MetaTWindowTileHorizontal.Instance, Elrevia.Vcl.StdActns.TWindowTileVertical.MetaTWindowTileVertical.Instance, Elrevia.Vcl.StdActns.TWindowMinimizeAll.MetaTWindowMinimizeAll.Instance, Elrevia.Vcl.StdActns.TWindowArrange.MetaTWindowArrange.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string fileCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SFileCategory");
			// The file category mixes StdActns types with TFileRun, which comes from ExtActns.
			Elrevia.Vcl.ActnList.Unit.RegisterActions(fileCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.StdActns.TFileOpen.MetaTFileOpen.Instance, Elrevia.Vcl.StdActns.TFileOpenWith.MetaTFileOpenWith.Instance, Elrevia.Vcl.StdActns.TFileSaveAs.MetaTFileSaveAs.Instance, Elrevia.Vcl.StdActns.TFilePrintSetup.MetaTFilePrintSetup.Instance, Elrevia.Vcl.StdActns.TFilePageSetup.MetaTFilePageSetup.Instance, Elrevia.Vcl.ExtActns.TFileRun.MetaTFileRun.Instance, Elrevia.Vcl.StdActns.TFileExit.MetaTFileExit.Instance, Elrevia.Vcl.StdActns.TBrowseForFolder.MetaTBrowseForFolder.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string searchCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SSearchCategory");
			Elrevia.Vcl.ActnList.Unit.RegisterActions(searchCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.StdActns.TSearchFind.MetaTSearchFind.Instance, Elrevia.Vcl.StdActns.TSearchFindNext.MetaTSearchFindNext.Instance, Elrevia.Vcl.StdActns.TSearchReplace.MetaTSearchReplace.Instance, Elrevia.Vcl.StdActns.TSearchFindFirst.MetaTSearchFindFirst.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string tabCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:STabCategory");
			Elrevia.Vcl.ActnList.Unit.RegisterActions(tabCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.ExtActns.TPreviousTab.MetaTPreviousTab.Instance, Elrevia.Vcl.ExtActns.TNextTab.MetaTNextTab.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string listCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SListCategory");
			Elrevia.Vcl.ActnList.Unit.RegisterActions(listCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.ExtActns.TListControlCopySelection.MetaTListControlCopySelection.Instance, Elrevia.Vcl.ExtActns.TListControlDeleteSelection.MetaTListControlDeleteSelection.Instance, Elrevia.Vcl.ExtActns.TListControlSelectAll.MetaTListControlSelectAll.Instance, Elrevia.Vcl.ExtActns.TListControlClearSelection.MetaTListControlClearSelection.Instance, Elrevia.Vcl.ExtActns.TListControlMoveSelection.MetaTListControlMoveSelection.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string dialogCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SDialogCategory");
			// The dialog category mixes the picture actions from ExtActns with color, font and
			// print dialog actions from StdActns.
			Elrevia.Vcl.ActnList.Unit.RegisterActions(dialogCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.ExtActns.TOpenPicture.MetaTOpenPicture.Instance, Elrevia.Vcl.ExtActns.TSavePicture.MetaTSavePicture.Instance, Elrevia.Vcl.StdActns.TColorSelect.MetaTColorSelect.Instance, Elrevia.Vcl.StdActns.TFontEdit.MetaTFontEdit.Instance, Elrevia.Vcl.StdActns.TPrintDlg.MetaTPrintDlg.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			string internetCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SInternetCategory");
			Elrevia.Vcl.ActnList.Unit.RegisterActions(internetCategory, new Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction[] {Elrevia.Vcl.ExtActns.TBrowseURL.MetaTBrowseURL.Instance, Elrevia.Vcl.ExtActns.TDownLoadURL.MetaTDownLoadURL.Instance, Elrevia.Vcl.ExtActns.TSendMail.MetaTSendMail.Instance}, Elrevia.Vcl.Design.ActnRes.TStandardActions.t.fa);
			// Runs after the action categories are in place and reuses the string-list editor for
			// the TShortCutList property SecondaryShortCuts on TCustomAction.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.ActnList.TShortCutList), Elrevia.Vcl.ActnList.TCustomAction.MetaTCustomAction.Instance, "SecondaryShortCuts", Elrevia.Vcl.Design.StrEdit.TStringListProperty.ai.fp);
			// From here on, category names come from DesignIntf resources rather than DsnConst.
			// Each block passes an object array to RegisterPropertiesInCategory.
			string actionCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sActionCategoryName");
			object[] actionProperties = new object[] {
				"Action",
				"Caption",
				"Checked",
				"Enabled",
				"HelpContext",
				"Hint",
				"ImageIndex",
				"ShortCut",
				"Visible"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(actionCategoryName, actionProperties);
			string dragDropCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDragNDropCategoryName");
			// Entries containing '*' are passed unchanged beside literal names such as
			// UseDockManager; matching them against property names is left to
			// RegisterPropertiesInCategory.
			object[] dragDropProperties = new object[] {
				"Drag*",
				"Dock*",
				"UseDockManager",
				"OnDockOver",
				"OnGetSiteInfo",
				"OnDragOver",
				"On*Drop",
				"On*Drag",
				"On*Dock"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(dragDropCategoryName, dragDropProperties);
			string helpCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sHelpCategoryName");
			// The four entries place '*' both after and before Help and Hint.
			object[] helpProperties = new object[] {
				"Help*",
				"*Help",
				"Hint*",
				"*Hint"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(helpCategoryName, helpProperties);
			string layoutCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLayoutCategoryName");
			// Left, Top, Width, Height, Align, AutoSize, Scaled, OnResize, OnConstrained and
			// OnCanResize are also passed to the visual category. Left, Top, Width, Height and
			// Constraints also reach the localizable category, so the same names go to more than
			// one category.
			object[] layoutProperties = new object[] {
				"Left",
				"Top",
				"Width",
				"Height",
				"TabOrder",
				"TabStop",
				"Align",
				"Anchors",
				"Constraints",
				"AutoSize",
				"AutoScroll",
				"Scaled",
				"OnResize",
				"OnConstrained",
				"OnCanResize"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(layoutCategoryName, layoutProperties);
			string legacyCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLegacyCategoryName");
			object[] legacyProperties = new object[] {
				"Ctl3d",
				"ParentCtl3d",
				"OldCreateOrder"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(legacyCategoryName, legacyProperties);
			string linkageCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLinkageCategoryName");
			// The linkage list holds only types, Component and IInterface, and no names. The
			// object[] parameter lets a block pass either form.
			object[] linkageTypes = new object[] {
				typeof(System.ComponentModel.Component),
				typeof(Elrevia.Delphi.System.IInterface)
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(linkageCategoryName, linkageTypes);
			string localeCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocaleCategoryName");
			object[] localeProperties = new object[] {
				"Ime*",
				"BiDi*",
				"ParentBiDi*"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(localeCategoryName, localeProperties);
			string visualCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sVisualCategoryName");
			// The visual list ends with six types (TFont, TColor, TBrush, TPen, TCursor and
			// TGraphic) after its property names, so one array mixes both forms.
			object[] visualProperties = new object[] {
				"Left",
				"Top",
				"Width",
				"Height",
				"Visible",
				"Enabled",
				"Caption",
				"Align",
				"Alignment",
				"ParentColor",
				"ParentFont",
				"Bevel*",
				"Border*",
				"ClientHeight",
				"ClientWidth",
				"Scaled",
				"AutoSize",
				"EditMask",
				"OnShow",
				"OnPaint",
				"OnClose",
				"OnCloseQuery",
				"OnResize",
				"OnConstrained",
				"OnActivate",
				"OnDeactivate",
				"OnCanResize",
				"OnHide",
				typeof(Elrevia.Vcl.Graphics.TFont),
				typeof(Elrevia.Vcl.Graphics.TColor),
				typeof(Elrevia.Vcl.Graphics.TBrush),
				typeof(Elrevia.Vcl.Graphics.TPen),
				typeof(Elrevia.Vcl.Controls.TCursor),
				typeof(Elrevia.Vcl.Graphics.TGraphic)
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(visualCategoryName, visualProperties);
			string inputCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sInputCategoryName");
			// Enabled also appears in the action and visual lists, and AutoScroll in the layout
			// list.
			object[] inputProperties = new object[] {
				"AutoScroll",
				"KeyPreview",
				"ReadOnly",
				"Enabled",
				"OnClick",
				"OnDblClick",
				"OnShortCut",
				"OnKey*",
				"OnMouse*"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(inputCategoryName, inputProperties);
			string localizableCategoryName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			// A flat name list that applies to any owner class. The per-class entries that follow
			// add names tied to one class each.
			object[] localizableProperties = new object[] {
				"BiDiMode",
				"Caption",
				"Constraints",
				"EditMask",
				"Glyph",
				"Height",
				"Hint",
				"Icon",
				"ImeMode",
				"ImeName",
				"Left",
				"ParentBiDiMode",
				"ParentFont",
				"Picture",
				"Text",
				"Top",
				"Width"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(localizableCategoryName, localizableProperties);
			// The eighteen per-class blocks from here on use the overload that takes a class
			// reference and a string array. Every one of them loads sLocalizableCategoryName, even
			// where the variable is named after the class, as formCategory is here. Putting a
			// class's names in another category means changing the resource key, not the variable.
			string formCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.Forms.TCustomForm.go formClass = Elrevia.Vcl.Forms.TCustomForm.go.clo;
			string[] formProperties = new string[] {
				"ClientHeight",
				"ClientWidth",
				"HelpFile"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(formCategory, formClass, formProperties);
			string hotKeyCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			// The THotKey block lists the single name Hotkey.
			Elrevia.Vcl.ComCtrls.THotKey.oq hotKeyClass = Elrevia.Vcl.ComCtrls.THotKey.oq.ctl;
			string[] hotKeyProperties = new string[] {
				"Hotkey"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(hotKeyCategory, hotKeyClass, hotKeyProperties);
			string mainMenuCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.Menus.TMainMenu.hy mainMenuClass = Elrevia.Vcl.Menus.TMainMenu.hy.MainMenuClass;
			string[] mainMenuProperties = new string[] {
				"Items"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(mainMenuCategory, mainMenuClass, mainMenuProperties);
			string popupMenuCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.Menus.TPopupMenu.hu popupMenuClass = Elrevia.Vcl.Menus.TPopupMenu.hu.PopupMenuClass;
			string[] popupMenuProperties = new string[] {
				"Items"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(popupMenuCategory, popupMenuClass, popupMenuProperties);
			string splitterCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.ExtCtrls.TSplitter.TSplitterClass splitterClass = Elrevia.Vcl.ExtCtrls.TSplitter.TSplitterClass.Instance;
			string[] splitterProperties = new string[] {
				"MinSize"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(splitterCategory, splitterClass, splitterProperties);
			string customEditCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			// PasswordChar is registered against TCustomEdit, the base class, so the entry is not
			// tied to TEdit alone.
			Elrevia.Vcl.StdCtrls.TCustomEdit.ks customEditClass = Elrevia.Vcl.StdCtrls.TCustomEdit.ks.cpp;
			string[] customEditProperties = new string[] {
				"PasswordChar"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(customEditCategory, customEditClass, customEditProperties);
			string statusBarCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.ComCtrls.TStatusBar.nq statusBarClass = Elrevia.Vcl.ComCtrls.TStatusBar.nq.csm;
			string[] statusBarProperties = new string[] {
				"SimpleText"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(statusBarCategory, statusBarClass, statusBarProperties);
			string menuItemCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.Menus.TMenuItem.MetaTMenuItem menuItemClass = Elrevia.Vcl.Menus.TMenuItem.MetaTMenuItem.cle;
			string[] menuItemProperties = new string[] {
				"ShortCut"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(menuItemCategory, menuItemClass, menuItemProperties);
			string speedButtonCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.Buttons.TSpeedButton.sf speedButtonClass = Elrevia.Vcl.Buttons.TSpeedButton.sf.cwx;
			string[] speedButtonProperties = new string[] {
				"Margin",
				"Spacing"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(speedButtonCategory, speedButtonClass, speedButtonProperties);
			string actionLocalizableCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.ActnList.TAction.MetaTAction actionClass = Elrevia.Vcl.ActnList.TAction.MetaTAction.Instance;
			string[] actionLocalizableProperties = new string[] {
				"Category",
				"ShortCut"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(actionLocalizableCategory, actionClass, actionLocalizableProperties);
			string radioGroupCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			// TRadioGroup gets Columns here, while Items is registered a few blocks below on
			// TCustomRadioGroup.
			Elrevia.Vcl.ExtCtrls.TRadioGroup.MetaTRadioGroup radioGroupClass = Elrevia.Vcl.ExtCtrls.TRadioGroup.MetaTRadioGroup.Instance;
			string[] radioGroupProperties = new string[] {
				"Columns"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(radioGroupCategory, radioGroupClass, radioGroupProperties);
			string toolBarCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.ComCtrls.TToolBar.MetaTToolBar toolBarClass = Elrevia.Vcl.ComCtrls.TToolBar.MetaTToolBar.Instance;
			string[] toolBarProperties = new string[] {
				"ButtonHeight",
				"ButtonWidth"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(toolBarCategory, toolBarClass, toolBarProperties);
			string memoCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			// TCustomMemo's Lines, TCustomComboBox's Items, TCustomTabControl's Tabs and
			// TCustomListBox's Items are all registered on base classes rather than on the palette
			// classes.
			Elrevia.Vcl.StdCtrls.TCustomMemo.oh memoClass = Elrevia.Vcl.StdCtrls.TCustomMemo.oh.ctd;
			string[] memoProperties = new string[] {
				"Lines"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(memoCategory, memoClass, memoProperties);
			string comboBoxCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.StdCtrls.TCustomComboBox.lr comboBoxClass = Elrevia.Vcl.StdCtrls.TCustomComboBox.lr.cqo;
			string[] comboBoxProperties = new string[] {
				"Items"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(comboBoxCategory, comboBoxClass, comboBoxProperties);
			string customRadioGroupCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.ExtCtrls.TCustomRadioGroup.MetaClass customRadioGroupClass = Elrevia.Vcl.ExtCtrls.TCustomRadioGroup.MetaClass.Instance;
			string[] customRadioGroupProperties = new string[] {
				"Items"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(customRadioGroupCategory, customRadioGroupClass, customRadioGroupProperties);
			string tabControlCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.ComCtrls.TCustomTabControl.ni tabControlClass = Elrevia.Vcl.ComCtrls.TCustomTabControl.cse;
			string[] tabControlProperties = new string[] {
				"Tabs"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(tabControlCategory, tabControlClass, tabControlProperties);
			string tabSetCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.Tabs.TTabSet.ul tabSetClass = Elrevia.Vcl.Tabs.TTabSet.ul.czd;
			string[] tabSetProperties = new string[] {
				"Tabs"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(tabSetCategory, tabSetClass, tabSetProperties);
			string listBoxCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			Elrevia.Vcl.StdCtrls.TCustomListBox.ma listBoxClass = Elrevia.Vcl.StdCtrls.TCustomListBox.ma.cqx;
			string[] listBoxProperties = new string[] {
				"Items"
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(listBoxCategory, listBoxClass, listBoxProperties);
			string localizableTypesCategory = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName");
			// After the per-class blocks, whole types (list columns and items, status panels, tree
			// nodes, header sections, image lists, size constraints and fonts) are added to the
			// localizable category.
			object[] localizableTypes = new object[] {
				typeof(Elrevia.Vcl.ComCtrls.TListColumns),
				typeof(Elrevia.Vcl.ComCtrls.TListItems),
				typeof(Elrevia.Vcl.ComCtrls.TStatusPanels),
				typeof(Elrevia.Vcl.ComCtrls.TTreeNodes),
				typeof(Elrevia.Vcl.ComCtrls.THeaderSections),
				typeof(Elrevia.Vcl.Controls.TImageList),
				typeof(Elrevia.Vcl.Controls.TSizeConstraints),
				typeof(Elrevia.Vcl.Graphics.TFont)
			};
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(localizableTypesCategory, localizableTypes);
			// TMenuItem is flagged as having no palette icon in a separate call at the very end,
			// after its property editor and sprig registrations, rather than in the list at the
			// top of the method.
			Elrevia.Delphi.ClassReference[] menuItemNoIcon = new Elrevia.Delphi.ClassReference[] {Elrevia.Vcl.Menus.TMenuItem.MetaTMenuItem.cle};
			Elrevia.Vcl.Classes.Unit.RegisterNoIcon(menuItemNoIcon);
		}
		
		/// <summary>
		/// The body is empty, so the call at the end of the static constructor does no work and
		/// changes no state.
		/// </summary>
		public static void ie()
		{
		}
	}
}

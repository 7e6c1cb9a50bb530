/*
 * Backs two design-time editors: one keeps an action list designer's list view in step with its
 * image list, and one edits the columns of a list view. TActionImageListListener registers with
 * the action list's image list and, on each change, makes the designer's list view reload its
 * images. TStandardActions is a data module that only declares one field per standard action, plus
 * an action list and an image list. TListViewColumns keeps a working copy of each column as a
 * TColInfo in FInfoList, in the same order as the rows of ColumnListBox. Edits go to those copies
 * and reach the real columns only when ApplyClick rebuilds them.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Elrevia.Vcl.Design.ActnRes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Design.DsnConst;

namespace Elrevia.Vcl.Design.ActnEdit
{
	public partial class TActionImageListListener: global::Elrevia.Vcl.ImgList.TChangeLink
	{
		/// <summary>
		/// Designer whose Actions.Images this link listens to and whose ListView1 it refreshes.
		/// </summary>
		internal TActionListDesigner FDesigner;

		public TActionImageListListener(TActionListDesigner Designer): base()
		{
			FDesigner = Designer;
			// Registers only when an image list is present; without one, no change notifications
			// arrive.
			if (Designer.Actions.Images != null)
				FDesigner.Actions.Images.RegisterChanges(this);
			// The handler is attached after registering, and it is the only code that reacts to
			// the notifications.
			base.set_OnChange(ImageListChanged);
		}

		public override void Destroy()
		{
			// Guarded so that a second Destroy neither unregisters again nor destroys the base
			// twice.
			if (!Disposed_)
			{
				// Both Actions and Images are checked for null here, because either may be missing
				// at teardown even if the image list existed when this link was built.
				if (FDesigner.Actions != null && FDesigner.Actions.Images != null)
					FDesigner.Actions.Images.UnRegisterChanges(this);
				base.Destroy();
				Disposed_ = true;
			}
		}

		public void ImageListChanged(object Sender)
		{
			// Refresh the view by reassigning its image lists
			global::Elrevia.Vcl.ImgList.TCustomImageList savedImageList = FDesigner.ListView1.LargeImages;
			// Clearing to null before restoring makes the assignment a real change of value, so
			// the list view takes up the image list again instead of being handed the value it
			// already holds.
			FDesigner.ListView1.LargeImages = null;
			FDesigner.ListView1.LargeImages = savedImageList;

			// Same null-then-restore step for the small images, reusing the saved variable.
			savedImageList = FDesigner.ListView1.SmallImages;
			FDesigner.ListView1.SmallImages = null;
			FDesigner.ListView1.SmallImages = savedImageList;
		}
	}

	public class TActionListDesignerClass: global::Elrevia.Delphi.TAliasTypeBase
	{
		public TActionListDesignerClass(): base()
		{
		}

		/// <summary>
		/// Returns the type named r nested in TActionListDesigner.
		/// </summary>
		public Type GetOriginalType()
		{
			return typeof(TActionListDesigner.r);
		}
	}

}

namespace Elrevia.Vcl.Design.ActnRes
{
	public partial class TStandardActions: global::Elrevia.Vcl.Classes.TDataModule
	{
		/// <summary>
		/// Public component fields with no logic of their own; each holds one standard action
		/// instance.
		/// </summary>
		public global::Elrevia.Vcl.ActnList.TActionList ActionList1;
		public global::Elrevia.Vcl.StdActns.TEditCut EditCut1;
		public global::Elrevia.Vcl.StdActns.TEditCopy EditCopy1;
		public global::Elrevia.Vcl.StdActns.TEditPaste EditPaste1;
		public global::Elrevia.Vcl.StdActns.TWindowArrange WindowArrange1;
		public global::Elrevia.Vcl.StdActns.TWindowCascade WindowCascade1;
		public global::Elrevia.Vcl.StdActns.TWindowClose WindowClose1;
		public global::Elrevia.Vcl.StdActns.TWindowMinimizeAll WindowMinimizeAll1;
		public global::Elrevia.Vcl.StdActns.TWindowTileHorizontal WindowTileHorizontal1;
		public global::Elrevia.Vcl.StdActns.TWindowTileVertical WindowTileVertical1;
		public global::Elrevia.Vcl.Controls.TImageList ImageList1;
		public global::Elrevia.Vcl.StdActns.TEditDelete EditDelete1;
		public global::Elrevia.Vcl.StdActns.TEditSelectAll EditSelectAll1;
		public global::Elrevia.Vcl.StdActns.TEditUndo EditUndo1;
		public global::Elrevia.Vcl.StdActns.THelpContents HelpContents1;
		public global::Elrevia.Vcl.StdActns.THelpOnHelp HelpOnHelp1;
		public global::Elrevia.Vcl.StdActns.THelpTopicSearch HelpTopicSearch1;
		public global::Elrevia.Vcl.StdActns.TFileExit FileExit1;
		public global::Elrevia.Vcl.StdActns.TFileOpen FileOpen1;
		public global::Elrevia.Vcl.StdActns.TFilePrintSetup FilePrintSetup1;
		public global::Elrevia.Vcl.StdActns.TFileSaveAs FileSaveAs1;
		public global::Elrevia.Vcl.ExtActns.TRichEditBold RichEditBold1;
		public global::Elrevia.Vcl.ExtActns.TRichEditItalic RichEditItalic1;
		public global::Elrevia.Vcl.ExtActns.TRichEditUnderline RichEditUnderline1;
		public global::Elrevia.Vcl.StdActns.TSearchFind SearchFind1;
		public global::Elrevia.Vcl.StdActns.TSearchFindNext SearchFindNext1;
		public global::Elrevia.Vcl.StdActns.TSearchReplace SearchReplace1;
		public global::Elrevia.Vcl.ExtActns.TRichEditAlignCenter RichEditAlignCenter1;
		public global::Elrevia.Vcl.ExtActns.TRichEditAlignLeft RichEditAlignLeft1;
		public global::Elrevia.Vcl.ExtActns.TRichEditAlignRight RichEditAlignRight1;
		public global::Elrevia.Vcl.ExtActns.TRichEditBullets RichEditBullets1;
		public global::Elrevia.Vcl.ExtActns.TRichEditStrikeOut RichEditStrikeOut1;
		public global::Elrevia.Vcl.StdActns.TColorSelect ColorSelect1;
		public global::Elrevia.Vcl.StdActns.TFontEdit FontEdit1;
		public global::Elrevia.Vcl.ExtActns.TOpenPicture OpenPicture1;
		public global::Elrevia.Vcl.ExtActns.TSavePicture SavePicture1;
		public global::Elrevia.Vcl.ExtActns.TFileRun FileRun1;
		public global::Elrevia.Vcl.ExtActns.TPreviousTab PreviousTab1;
		public global::Elrevia.Vcl.ExtActns.TNextTab NextTab1;
		public global::Elrevia.Vcl.StdActns.TSearchFindFirst SearchFindFirst1;
		public global::Elrevia.Vcl.StdActns.THelpContextAction HelpContextAction1;
		public global::Elrevia.Vcl.ExtActns.TBrowseURL BrowseURL1;
		public global::Elrevia.Vcl.ExtActns.TDownLoadURL DownLoadURL1;
		public global::Elrevia.Vcl.ExtActns.TListControlCopySelection ListControlCopySelection1;
		public global::Elrevia.Vcl.ExtActns.TListControlDeleteSelection ListControlDeleteSelection1;
		public global::Elrevia.Vcl.ExtActns.TListControlSelectAll ListControlSelectAll1;
		public global::Elrevia.Vcl.ExtActns.TListControlClearSelection ListControlClearSelection1;
		public global::Elrevia.Vcl.ExtActns.TListControlMoveSelection ListControlMoveSelection1;
		public global::Elrevia.Vcl.ExtActns.TSendMail SendMail1;
		public global::Elrevia.Vcl.StdActns.TPrintDlg PrintDlg1;
		public global::Elrevia.Vcl.StdActns.TFileOpenWith FileOpenWith1;
		public global::Elrevia.Vcl.StdActns.TFilePageSetup FilePageSetup1;
		public TStandardActions(global::System.ComponentModel.Component AOwner): base(AOwner)
		{
		}

		/// <summary>
		/// Passes Dummy and Dummy1 straight to the base constructor; both default to 0.
		/// </summary>
		public TStandardActions(global::System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)]int Dummy, [global::System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((global::Elrevia.Vcl.Classes.TCreateNewMarker) 0)]global::Elrevia.Vcl.Classes.TCreateNewMarker Dummy1): base(AOwner, Dummy, Dummy1)
		{
		}
	}

}

namespace Elrevia.Vcl.Design.ColEdit
{
	public partial class TColInfo: global::System.IDisposable
	{
		/// <summary>
		/// List this entry adds itself to. Index is this entry's position in that list, so moving
		/// entries changes Index.
		/// </summary>
		internal global::Elrevia.Vcl.Classes.TList FOwner;
		internal string FCaption;
		internal int FWidth;
		/// <summary>
		/// Position of the column when editing began, or the entry's list position for a new entry.
		/// ShowColInfo disables alignment when it is 0.
		/// </summary>
		internal int FOrgIndex;
		internal global::Elrevia.Vcl.Classes.TAlignment FAlignment;
		/// <summary>
		/// -2 pairs with HWidthBtn and -1 with IWidthBtn. Any other value is treated as a fixed
		/// width.
		/// </summary>
		internal global::Elrevia.Vcl.ComCtrls.TWidth FWidthType;
		internal int GetIndex()
		{
			// Linear IndexOf search, so each read of Index costs a scan of the owner list.
			return Owner.IndexOf(this);
		}

		public TColInfo(global::Elrevia.Vcl.Classes.TList AOwner, global::Elrevia.Vcl.ComCtrls.TListColumn Column): base()
		{
			FOwner = AOwner;
			// Adds itself before the fields are filled, so in the else branch Index already gives
			// the new position; for example, a third entry gets FOrgIndex 2.
			AOwner.Add(this);
			if (Column != null)
			{
				FCaption = Column.Caption;
				FWidth = (int) Column.Width;
				FWidthType = Column.WidthType;
				FOrgIndex = Column.Index;
				FAlignment = (global::Elrevia.Vcl.Classes.TAlignment)Column.Alignment;
			}
			else
			{
				// A new column starts 50 wide and left-justified with no caption, so GetItemText
				// shows DefaultText for it.
				FWidth = 50;
				FOrgIndex = Index;
				FAlignment = global::Elrevia.Vcl.Classes.TAlignment.taLeftJustify;
			}
		}

		protected internal bool Disposed_ = false;
		public virtual void Dispose()
		{
			// Guarded so a repeated Dispose does not try to remove the entry from the owner list
			// twice.
			if (!Disposed_)
			{
				Owner.Remove(this);
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public int Index
		{
			get
			{
				return GetIndex();
			}
		}

		[Browsable(false)]
		public global::Elrevia.Vcl.Classes.TList Owner
		{
			get
			{
				return FOwner;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static members forward Self unchanged to TObjectHelper.
		/// </summary>
		public static string ClassName(u Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(u Self, [global::System.Runtime.InteropServices.In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(u Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(u Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(u Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(u Self, [global::System.Runtime.InteropServices.In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(u Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

	}

	public partial class TListViewColumns: global::Elrevia.Vcl.Forms.TForm
	{
		public global::Elrevia.Vcl.StdCtrls.TGroupBox ColumnGroupBox;
		public global::Elrevia.Vcl.StdCtrls.TGroupBox PropGroupBox;
		public global::Elrevia.Vcl.StdCtrls.TListBox ColumnListBox;
		public global::Elrevia.Vcl.StdCtrls.TButton New;
		public global::Elrevia.Vcl.StdCtrls.TButton Delete;
		public global::Elrevia.Vcl.StdCtrls.TButton Ok;
		public global::Elrevia.Vcl.StdCtrls.TButton Cancel;
		public global::Elrevia.Vcl.StdCtrls.TButton Apply;
		public global::Elrevia.Vcl.StdCtrls.TButton Help;
		public global::Elrevia.Vcl.StdCtrls.TLabel Label1;
		public global::Elrevia.Vcl.StdCtrls.TLabel Label4;
		public global::Elrevia.Vcl.StdCtrls.TEdit TextEdit;
		public global::Elrevia.Vcl.StdCtrls.TComboBox AlignmentEdit;
		public global::Elrevia.Vcl.StdCtrls.TGroupBox GroupBox1;
		public global::Elrevia.Vcl.StdCtrls.TEdit WidthEdit;
		public global::Elrevia.Vcl.StdCtrls.TRadioButton HWidthBtn;
		public global::Elrevia.Vcl.StdCtrls.TRadioButton IWidthBtn;
		public global::Elrevia.Vcl.StdCtrls.TRadioButton WidthBtn;
		/// <summary>
		/// Working column copies, one per ColumnListBox row and in the same order. The list is
		/// created in FormCreate and emptied and freed in FormDestroy.
		/// </summary>
		internal global::Elrevia.Vcl.Classes.TList FInfoList;
		internal string FDefaultText;
		/// <summary>
		/// Row being dragged. It is set when a drag starts and reset to -1 when the drag ends.
		/// </summary>
		internal int FDragIndex;
		internal global::Elrevia.Vcl.ComCtrls.TListColumns FColumns;
		public void ValueChanged(object Sender)
		{
			Apply.Enabled = true;
			// Text changes go into the caption straight away, so the row label follows the typing.
			if (object.Equals(Sender, TextEdit)) TextEditExit(Sender);
		}

		public void DeleteClick(object Sender)
		{
			if (ColumnListBox.ItemIndex != -1)
			{
				// The position is saved before the row is deleted; it is used to pick the next
				// selection and the first row to renumber.
				int Index = ColumnListBox.ItemIndex;
				// The entry is looked up while ItemIndex still points at the row being removed.
				this[ColumnListBox.ItemIndex].Free();
				ColumnListBox.Items.Delete(ColumnListBox.ItemIndex);
				if (ColumnListBox.Items.Count > 0)
				{
					// If the last row was removed, selection steps back one. For example, deleting
					// row 3 of 4 leaves 3 rows, Index 3 equals the count and becomes 2.
					if (Index == ColumnListBox.Items.Count)
						Index--;
					// Row labels carry the list position, so every row from the deleted position
					// onward is relabelled; for example, "2 - A" becomes "1 - A".
					for (int I = Index; I <= ColumnListBox.Items.Count - 1; I++)
						SetItemText(I, GetItemText(this[I]));
					ColumnListBox.ItemIndex = Index;
				}
				// Refills the editors for the new selection, or clears them if the list is now
				// empty.
				ColumnListBoxClick(null);
			}
			// UpdateButtons turns Apply off, so it must run before Apply is re-enabled on the next
			// line.
			UpdateButtons();
			Apply.Enabled = true;
		}

		public void TextEditExit(object Sender)
		{
			if (ColumnListBox.ItemIndex != -1)
			{
				this[ColumnListBox.ItemIndex].FCaption = TextEdit.Text;
				SetItemText(ColumnListBox.ItemIndex, GetItemText(this[ColumnListBox.ItemIndex]));
			}
		}

		public void IndexEditExit(object Sender)
		{
		}

		public void WidthEditExit(object Sender)
		{
			// Skipped when focus went to Cancel, so cancelling never runs the integer parse. Empty
			// text leaves the stored width unchanged.
			if (!object.Equals(ActiveControl, Cancel))
			{
				try
				{
					if (ColumnListBox.ItemIndex != -1 && WidthEdit.Text != "")
						this[ColumnListBox.ItemIndex].FWidth = global::Elrevia.Vcl.Units.SysUtils.StrToInt(WidthEdit.Text);
				}
				catch
				{
					// A failed parse calls Unit.a on the width box and then rethrows, so the width
					// stays unchanged and the caller still sees the error.
					Unit.a(WidthEdit);
					throw;
				}
			}
		}

		public void ColumnListBoxClick(object Sender)
		{
			// Apply.Enabled is restored around ShowColInfo, so filling the editors for display
			// does not count as an unapplied change.
			bool ApplyEnabled = Apply.Enabled;
			if (ColumnListBox.ItemIndex != -1)
				ShowColInfo(this[ColumnListBox.ItemIndex]);
			else
				ShowColInfo(null);
			Apply.Enabled = ApplyEnabled;
		}

		public void NewClick(object Sender)
		{
			// Commits pending editor values to the current entry before selection moves to the new
			// one.
			SaveEdits();
			// The constructor appends the entry to FInfoList, so Info.Index matches the row added
			// next.
			TColInfo Info = new TColInfo(FInfoList, null);
			ColumnListBox.Items.Add(GetItemText(Info));
			ColumnListBox.ItemIndex = Info.Index;
			ShowColInfo(Info);
			UpdateButtons();
			TextEdit.SetFocus();
			// Re-enabled after UpdateButtons, which had just turned it off.
			Apply.Enabled = true;
		}

		public void FormCreate(object Sender)
		{
			FDefaultText = DsnConst.Unit.SUntitled;
			FInfoList = new TList();
			this.HelpContext = (global::Elrevia.Vcl.Classes.THelpContext) 26110;
		}

		public void ApplyClick(object Sender)
		{
			SaveEdits();
			// The real columns are rebuilt from scratch. UpdateColumn finds its entry through
			// Column.Index, so each Add must yield indexes 0, 1, 2 and so on, in order.
			Columns.Clear();
			for (int Index = 0; Index <= InfoList.Count - 1; Index++)
			{
				UpdateColumn(Columns.Add());
				// Relabels each row with its list position after the rebuild.
				SetItemText(Index, GetItemText(InfoList[Index] as TColInfo));
			}
			Apply.Enabled = false;
			global::Elrevia.Vcl.ComCtrls.TListView ListView = Columns.Owner() as global::Elrevia.Vcl.ComCtrls.TListView;
			// Redraws every item so the new column settings show.
			ListView.UpdateItems(0, ListView.Items.Count - 1);
			// Refreshes the editors, since UpdateColumn may have replaced FWidth with the width
			// the column reports.
			ColumnListBoxClick(null);
		}

		public void AlignmentEditExit(object Sender)
		{
			if (ColumnListBox.ItemIndex != -1)
				this[ColumnListBox.ItemIndex].FAlignment = (global::Elrevia.Vcl.Classes.TAlignment) AlignmentEdit.ItemIndex;
		}

		public void FormDestroy(object Sender)
		{
			// Frees entries from the end until the list is empty, then frees the list itself.
			while (FInfoList.Count > 0)
				(FInfoList.Last() as TColInfo).Free();
			FInfoList.Free();
		}

		public void ColumnListBoxDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			int Item = ColumnListBox.ItemAtPos(global::Elrevia.Vcl.Types.Unit.Point(X, Y), true);
			// Dropping a row on itself is refused. The row under the cursor is selected to show
			// the target.
			Accept = Item != FDragIndex;
			if (Item != -1)
				ColumnListBox.ItemIndex = Item;
		}

		public void ColumnListBoxDragDrop(object Sender, object Source, int X, int Y)
		{
			int Item = ColumnListBox.ItemAtPos(global::Elrevia.Vcl.Types.Unit.Point(X, Y), true);
			int DestItem = Item;
			if ((Item != -1) && (FDragIndex != -1))
			{
				// Moves the row and its entry together, so the two lists stay aligned.
				ColumnListBox.Items.Move(FDragIndex, Item);
				InfoList.Move(FDragIndex, Item);
				// Relabelling starts at the lower of the two positions. Dragging row 1 to row 4
				// relabels from 1; dragging 4 to 1 also starts at 1.
				if (FDragIndex < Item)
					Item = FDragIndex;
				for (int Index = Item; Index <= ColumnListBox.Items.Count - 1; Index++)
					SetItemText(Index, GetItemText(this[Index]));
				Apply.Enabled = true;
				// DestItem keeps the drop target, because Item may have been lowered for
				// relabelling.
				ColumnListBox.ItemIndex = DestItem;
			}
		}

		public void ColumnListBoxStartDrag(object Sender, ref global::Elrevia.Vcl.Controls.TDragObject DragObject)
		{
			FDragIndex = ColumnListBox.ItemIndex;
		}

		public void ColumnListBoxEndDrag(object Sender, object Target, int X, int Y)
		{
			FDragIndex = -1;
		}

		public void ColumnListBoxMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			// A drag begins only when the press lands on the row already selected; a first click
			// just selects it.
			if (ColumnListBox.ItemAtPos(global::Elrevia.Vcl.Types.Unit.Point(X, Y), true) == ColumnListBox.ItemIndex)
				ColumnListBox.BeginDrag(false, -1);
		}

		public void HWidthBtnClick(object Sender)
		{
			if (ColumnListBox.ItemIndex != -1)
			{
				TColInfo Info = this[ColumnListBox.ItemIndex];
				if (object.Equals(Sender, HWidthBtn))
					Info.FWidthType = unchecked((global::Elrevia.Vcl.ComCtrls.TWidth) (-2));
				else if (object.Equals(Sender, IWidthBtn))
					Info.FWidthType = unchecked((global::Elrevia.Vcl.ComCtrls.TWidth) (-1));
				else if (object.Equals(Sender, WidthBtn))
				{
					// For a fixed width, the text is parsed and stored both as the width and as
					// the width type. For example, "120" sets both to 120, and invalid text throws
					// before either changes.
					Info.FWidth = global::Elrevia.Vcl.Units.SysUtils.StrToInt(WidthEdit.Text);
					Info.FWidthType = (global::Elrevia.Vcl.ComCtrls.TWidth) Info.FWidth;
				}
				// The width box is editable only while the fixed-width button is the sender.
				WidthEdit.Enabled = object.Equals(Sender, WidthBtn);
				Apply.Enabled = true;
			}
		}

		public void HelpClick(object Sender)
		{
			global::Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int) this.HelpContext);
		}

		/// <summary>
		/// Runs each editor's exit handler, so all pending values reach the current entry before
		/// New or Apply.
		/// </summary>
		internal void SaveEdits()
		{
			TextEditExit(null);
			IndexEditExit(null);
			WidthEditExit(null);
			AlignmentEditExit(null);
		}

		internal void UpdateColumn(global::Elrevia.Vcl.ComCtrls.TListColumn Column)
		{
			TColInfo Info = InfoList[Column.Index] as TColInfo;
			Column.Caption = Info.FCaption;
			// The special width types -1 and -2 are passed to the column as they are; any other
			// type uses the stored width.
			if ((int) Info.FWidthType == -1)
				Column.Width = unchecked((global::Elrevia.Vcl.ComCtrls.TWidth) (-1));
			else if ((int) Info.FWidthType == -2)
				Column.Width = unchecked((global::Elrevia.Vcl.ComCtrls.TWidth) (-2));
			else
				Column.Width = (global::Elrevia.Vcl.ComCtrls.TWidth) Info.FWidth;
			// Reads the width back from the column, so after Apply FWidth holds whatever the
			// column reports, also for the special types.
			Info.FWidth = (int) Column.Width;
			Column.Alignment = (global::Elrevia.Vcl.TAlignment)Info.FAlignment;
		}

		internal TColInfo GetColInfo(int Index)
		{
			return InfoList[Index] as TColInfo;
		}

		internal string GetItemText(TColInfo Info)
		{
			// A missing caption falls back to DefaultText. For example, an entry at position 2
			// without a caption gives "2 - " followed by DefaultText.
			string Result = Info.FCaption;
			if (string.IsNullOrEmpty(Result))
				Result = DefaultText;
			string fmt = "%d - %s";
			// The number is the entry's current position in InfoList, which is why moves and
			// deletes must relabel the rows after them.
			object[] Args = new object [] {InfoList.IndexOf(Info), Result};
			global::Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result, fmt, Args);
			return Result;
		}

		internal void ShowColInfo(TColInfo Info)
		{
			if (Info != null)
			{
				TextEdit.Text = Info.FCaption;
				WidthEdit.Text = global::Elrevia.Vcl.Units.SysUtils.IntToStr(Info.FWidth);
				if ((int) Info.FWidthType == -2)
					HWidthBtn.set_Checked(true);
				else if ((int) Info.FWidthType == -1)
					IWidthBtn.set_Checked(true);
				else
					WidthBtn.set_Checked(true);
				AlignmentEdit.ItemIndex = (int) Info.FAlignment;
				// Alignment is locked for the column that began at index 0.
				AlignmentEdit.Enabled = Info.FOrgIndex != 0;
			}
			else
			{
				// No entry selected: the editors are cleared, and WidthBtn is checked as the
				// neutral choice.
				TextEdit.Text = "";
				WidthEdit.Text = "";
				WidthBtn.set_Checked(true);
				AlignmentEdit.ItemIndex = -1;
			}
		}

		internal void SetItemText(int Index, [global::System.Runtime.InteropServices.In]string S)
		{
			Elrevia.Vcl.StdCtrls.TListBox LB = ColumnListBox;
			// The selected index is saved and restored, so changing a row's text keeps the current
			// selection.
			int TempIndex = LB.ItemIndex;
			LB.Items[Index] = S;
			LB.ItemIndex = TempIndex;
		}

		internal void UpdateButtons()
		{
			// Deleting and editing properties are possible only while at least one row exists.
			Delete.Enabled = ColumnListBox.Items.Count > 0;
			PropGroupBox.Enabled = Delete.Enabled;
			// Always turns Apply off, so callers that made a change re-enable it afterwards.
			Apply.Enabled = false;
			// Alignment is judged here by the current row position, whereas ShowColInfo judges it
			// by FOrgIndex.
			AlignmentEdit.Enabled = ColumnListBox.ItemIndex > 0;
		}

		[Browsable(false), global::System.Runtime.CompilerServices.IndexerName("ColItems")]
		public TColInfo this[int Index]
		{
			get
			{
				// Returns the entry at that position, cast to TColInfo.
				return GetColInfo(Index);
			}
		}

		[Browsable(false)]
		public global::Elrevia.Vcl.ComCtrls.TListColumns Columns
		{
			get
			{
				return FColumns;
			}
		}

		[Browsable(false)]
		public string DefaultText
		{
			get
			{
				return FDefaultText;
			}
		}

		[Browsable(false)]
		public global::Elrevia.Vcl.Classes.TList InfoList
		{
			get
			{
				return FInfoList;
			}
		}

		public TListViewColumns(global::System.ComponentModel.Component AOwner): base(AOwner)
		{
		}

		public TListViewColumns(global::System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)]int Dummy, [global::System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((global::Elrevia.Vcl.Forms.va) 0)]global::Elrevia.Vcl.Forms.va Dummy1): base(AOwner, Dummy, Dummy1)
		{
		}
	}
}

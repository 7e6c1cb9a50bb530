/*
 * Shows a drop-down of filter descriptions parsed from a '|'-separated Filter string and keeps the
 * matching file masks in a parallel MaskList. The list is built when the window handle is created,
 * and again when Filter changes while a handle exists. Each selection or change pushes the chosen
 * mask into a linked TFileListBox. The link runs both ways: SetFileListBox sets the list box's
 * FFilterCombo back-reference, and a free notification clears FFileList when that list box is
 * removed. Most other members only republish inherited properties and events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.FileCtrl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.FileCtrl")]
	[SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted=true)]
	public partial class TFilterComboBox : TCustomComboBox
	{
		/// <summary>
		/// Raw filter text in "description|mask|description|mask" form. It starts as the
		/// SDefaultFilter resource string and is split into entries only by BuildList.
		/// </summary>
		internal string FFilter;
		/// <summary>
		/// Linked file list box, or null. Assign it only through SetFileListBox so the list box's
		/// FFilterCombo back-reference stays consistent.
		/// </summary>
		internal TFileListBox FFileList;
		/// <summary>
		/// Masks stored at the same index as their descriptions in Items. BuildList adds to both
		/// lists in the same loop pass, so an ItemIndex is valid for both.
		/// </summary>
		internal TStringList MaskList;

		/// <summary>
		/// Returns true when Filter differs from the resource default, using the case-sensitive
		/// AnsiCompareStr. Only a filter other than the default then needs to be written out.
		/// </summary>
		internal bool IsFilterStored()
		{
			bool Result = Elrevia.Vcl.Units.SysUtils.AnsiCompareStr(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SDefaultFilter), FFilter) != 0;
			return Result;
		}

		/// <summary>
		/// When nothing is selected, this selects the last entry as a side effect, so merely
		/// reading Mask can change ItemIndex. With three entries and ItemIndex -1 it selects index
		/// 2 and returns that entry's mask. An empty list leaves no valid index and yields "*.*".
		/// </summary>
		internal string GetMask()
		{
			string Result;
			if (ItemIndex < 0)
			{
				ItemIndex = Items.Count - 1;
			}
			if (ItemIndex >= 0)
			{
				Result = MaskList.get_Strings(ItemIndex);
			}
			else
			{
				Result = "*.*";
			}
			return Result;
		}

		/// <summary>
		/// Compares with AnsiCompareFileName and does nothing when the values are equal, so neither
		/// BuildList nor Change runs. Without a handle the rebuild waits for CreateWnd, but Change
		/// still runs and pushes the current Mask.
		/// </summary>
		internal void SetFilter([In] string NewFilter)
		{
			if (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(NewFilter, FFilter) != 0)
			{
				FFilter = NewFilter;
				if (HandleAllocated())
				{
					BuildList();
				}
				Change();
			}
		}

		/// <summary>
		/// Clears the old list box's back-reference before relinking. FreeNotification lets
		/// Notification null FFileList when the new list box goes away. Passing null simply
		/// unlinks.
		/// </summary>
		internal void SetFileListBox(TFileListBox Value)
		{
			if (FFileList != null)
			{
				FFileList.FFilterCombo = null;
			}
			FFileList = Value;
			if (FFileList != null)
			{
				((TControl)FFileList).FreeNotification((Component)this);
				FFileList.FFilterCombo = this;
			}
		}

		/// <summary>
		/// Sends the selected mask to the linked list box before the inherited change handling
		/// runs. Reading Mask here may also select the last entry through GetMask.
		/// </summary>
		protected override void Change()
		{
			if (FFileList != null)
			{
				FFileList.Mask = Mask;
			}
			base.Change();
		}

		/// <summary>
		/// The list is filled only once a window exists, because SetFilter skips BuildList when no
		/// handle is allocated.
		/// </summary>
		protected override void CreateWnd()
		{
			base.CreateWnd();
			BuildList();
		}

		/// <summary>
		/// Calls Change after a click, so picking an entry updates the linked list box's mask.
		/// </summary>
		public override void Click()
		{
			base.Click();
			Change();
		}

		/// <summary>
		/// Example: "Text (*.txt)|*.txt|All (*.*)|*.*" adds "Text (*.txt)" with "*.txt", then "All
		/// (*.*)" with "*.*". The loop ends once no '|' remains after a mask. A filter with no '|'
		/// at all adds nothing. A trailing description without its own '|' mask, as in "A|a|B", is
		/// not added.
		/// </summary>
		protected internal void BuildList()
		{
			// Both lists are cleared together so their indexes stay aligned.
			Clear();
            MaskList.Clear();
			int P;
			string S = Filter;
			P = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", S);
			if (P != 0)
			{
				do
				{
					// Copy and Delete use 1-based positions. With P at the first '|', T is the
					// text before it, and Delete removes that text together with the '|'.
					string T = Elrevia.Delphi.Units.System.Copy(S, 1, P - 1);
					Elrevia.Delphi.Units.System.Delete(ref S, 1, P);
					P = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", S);
					string M;
					// If another '|' follows, the mask ends there. Otherwise the rest of S is the
					// last mask and S is emptied, which ends the loop.
					if (P > 0)
					{
						M = Elrevia.Delphi.Units.System.Copy(S, 1, P - 1);
						Elrevia.Delphi.Units.System.Delete(ref S, 1, P);
					}
					else
					{
						M = S;
						S = "";
					}
					Items.Add(T);
                    MaskList.Add(M);
					P = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", S);
				} while (!(P == 0));
			}
			// Selects the first entry after a rebuild. When the list is empty this leaves no valid
			// entry, and GetMask then falls back to "*.*".
			ItemIndex = 0;
		}

		protected override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Drops the reference when the linked file list box is being removed, so Change never
			// writes to a destroyed control.
			if (Operation == TOperation.opRemove && object.Equals(AComponent, FFileList))
			{
				FFileList = null;
			}
		}

		public TFilterComboBox(Component AOwner)
			 : base((Component)AOwner)
		{
			// A drop-down list style lets the user pick only listed entries, so ItemIndex always
			// names a description that has a mask.
			Style = TComboBoxStyle.csDropDownList;
			FFilter = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SDefaultFilter);
			// MaskList must exist before any BuildList or GetMask call, and CreateWnd triggers one
			// of those.
			MaskList = new TStringList();
		}

		public override void Dispose()
		{
			// The Disposed_ guard makes repeated Dispose calls free MaskList only once.
			if (!Disposed_)
			{
                MaskList.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Read-only. The value comes from GetMask and can change ItemIndex as a side effect.
		/// </summary>
		[Browsable(false)]
		public string Mask
		{
			get
			{
				string Result = GetMask();
				return Result;
			}
		}

		[TCaption]
		[Browsable(false)]
		public string Text
		{
			[return: TCaption]
			get
			{
				string Result = base.Text;
				return Result;
			}
			[param: In]
			[param: TCaption]
			set
			{
				base.Text = value;
			}
		}
		/// <summary>
		/// From here on, properties and stored_ methods republish inherited members unchanged, only
		/// changing their visibility and attributes. Filter and FileList are the exceptions that
		/// route through this class's own logic.
		/// </summary>
		[DefaultValue(TAlign.alNone)]
		[Browsable(true)]
		public TAlign Align
		{
			get
			{
				TAlign Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		}
		public TAnchors Anchors
		{
			get
			{
				TAnchors Result = base.Anchors;
				return Result;
			}
			set
			{
				base.Anchors = value;
			}
		}
		public bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool AutoComplete
		{
			get
			{
				bool Result = base.AutoComplete;
				return Result;
			}
			set
			{
				base.AutoComplete = value;
			}
		}
		[DefaultValue(false)]
		[Browsable(true)]
		public bool AutoDropDown
		{
			get
			{
				bool Result = base.AutoDropDown;
				return Result;
			}
			set
			{
				base.AutoDropDown = value;
			}
		}
		[DefaultValue((short)15)]
		[Browsable(true)]
		public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges Result = base.BevelEdges;
				return Result;
			}
			[param: In]
			set
			{
				base.BevelEdges = value;
			}
		}
		[DefaultValue(TBevelCut.bvRaised)]
		[Browsable(true)]
		public TBevelCut BevelInner
		{
			get
			{
				TBevelCut Result = base.BevelInner;
				return Result;
			}
			[param: In]
			set
			{
				base.BevelInner = value;
			}
		}
		[DefaultValue(TBevelKind.bkNone)]
		[Browsable(true)]
		public TBevelKind BevelKind
		{
			get
			{
				TBevelKind Result = base.BevelKind;
				return Result;
			}
			[param: In]
			set
			{
				base.BevelKind = value;
			}
		}
		[DefaultValue(TBevelCut.bvLowered)]
		[Browsable(true)]
		public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut Result = base.BevelOuter;
				return Result;
			}
			[param: In]
			set
			{
				base.BevelOuter = value;
			}
		}
		public Elrevia.Vcl.Graphics.TColor Color
		{
			get
			{
				Elrevia.Vcl.Graphics.TColor Result = base.Color;
				return Result;
			}
			set
			{
				base.Color = value;
			}
		}
		public bool stored_Color()
		{
			bool Result = base.stored_Color();
			return Result;
		}

		[Browsable(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result = base.Constraints;
				return Result;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}
		public bool Ctl3D
		{
			get
			{
				bool Result = base.Ctl3D;
				return Result;
			}
			set
			{
				base.Ctl3D = value;
			}
		}
		public bool stored_Ctl3D()
		{
			bool Result = base.stored_Ctl3D();
			return Result;
		}

		[DefaultValue(TDragMode.dmManual)]
		[Browsable(true)]
		public TDragMode DragMode
		{
			get
			{
				TDragMode Result = base.DragMode;
				return Result;
			}
			set
			{
				base.DragMode = value;
			}
		}
		[DefaultValue((short)(-12))]
		[Browsable(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor Result = base.DragCursor;
				return Result;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		public bool Enabled
		{
			get
			{
				bool Result = base.Enabled;
				return Result;
			}
			set
			{
				base.Enabled = value;
			}
		}
		public bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		}

		/// <summary>
		/// Setting this goes through SetFileListBox so both sides of the link and the free
		/// notification are updated.
		/// </summary>
		[Browsable(true)]
		public TFileListBox FileList
		{
			get
			{
				TFileListBox Result = FFileList;
				return Result;
			}
			set
			{
				SetFileListBox(value);
			}
		}
		/// <summary>
		/// Setting this may rebuild the entries and raise Change. Getting it returns the raw,
		/// unparsed text.
		/// </summary>
		public string Filter
		{
			get
			{
				string Result = FFilter;
				return Result;
			}
			[param: In]
			set
			{
				SetFilter(value);
			}
		}
		/// <summary>
		/// Unlike the other stored_ methods, this one decides from IsFilterStored rather than from
		/// the base class.
		/// </summary>
		public bool stored_Filter()
		{
			bool Result = IsFilterStored();
			return Result;
		}

		public Elrevia.Vcl.Graphics.TFont Font
		{
			get
			{
				Elrevia.Vcl.Graphics.TFont Result = base.Font;
				return Result;
			}
			set
			{
				base.Font = value;
			}
		}
		public bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		}

		[TImeName]
		[Browsable(true)]
		public string ImeName
		{
			[return: TImeName]
			get
			{
				string Result = base.ImeName;
				return Result;
			}
			[param: TImeName]
			set
			{
				base.ImeName = value;
			}
		}
		[DefaultValue(TImeMode.imDontCare)]
		[Browsable(true)]
		public TImeMode ImeMode
		{
			get
			{
				TImeMode Result = base.ImeMode;
				return Result;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		[DefaultValue(false)]
		[Browsable(true)]
		public bool ParentColor
		{
			get
			{
				bool Result = base.ParentColor;
				return Result;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentCtl3D
		{
			get
			{
				bool Result = base.ParentCtl3D;
				return Result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentFont
		{
			get
			{
				bool Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ParentShowHint
		{
			get
			{
				bool Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		public bool ShowHint
		{
			get
			{
				bool Result = base.ShowHint;
				return Result;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		[DefaultValue(true)]
		[Browsable(true)]
		public bool TabStop
		{
			get
			{
				bool Result = base.TabStop;
				return Result;
			}
			set
			{
				base.TabStop = value;
			}
		}
		public bool Visible
		{
			get
			{
				bool Result = base.Visible;
				return Result;
			}
			set
			{
				base.Visible = value;
			}
		}
		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}

		/// <summary>
		/// Synchronized accessors lock on this instance while the inherited handler is read or
		/// replaced. The same pattern repeats for each event below.
		/// </summary>
		public TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnChange();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnChange(value);
			}
		}
		public TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnClick();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnClick(value);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}

		public TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TContextPopupEvent Result = base.get_OnContextPopup();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnContextPopup(value);
			}
		}
		public TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnDblClick();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnDblClick(value);
			}
		}
		public TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TDragDropEvent Result = base.get_OnDragDrop();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnDragDrop(value);
			}
		}
		public TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TDragOverEvent Result = base.get_OnDragOver();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnDragOver(value);
			}
		}
		public TNotifyEvent OnDropDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnDropDown();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnDropDown(value);
			}
		}
		public TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TEndDragEvent Result = base.get_OnEndDrag();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnEndDrag(value);
			}
		}
		public TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnEnter();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnEnter(value);
			}
		}
		public TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnExit();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnExit(value);
			}
		}
		public TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TKeyEvent Result = base.get_OnKeyDown();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnKeyDown(value);
			}
		}
		public TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TKeyPressEvent Result = base.get_OnKeyPress();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnKeyPress(value);
			}
		}
		public TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TKeyEvent Result = base.get_OnKeyUp();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnKeyUp(value);
			}
		}
		public TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnMouseEnter();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnMouseEnter(value);
			}
		}
		public TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent Result = base.get_OnMouseLeave();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnMouseLeave(value);
			}
		}
		public TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TStartDragEvent Result = base.get_OnStartDrag();
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.set_OnStartDrag(value);
			}
		}

		/// <summary>
		/// Forces the class constructor of Elrevia.Vcl.FileCtrl.Unit to run before this type is
		/// first used.
		/// </summary>
		static TFilterComboBox()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
		}
	}
}

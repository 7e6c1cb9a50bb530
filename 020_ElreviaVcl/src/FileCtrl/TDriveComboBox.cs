/*
 * Shows the machine's logical drives in an owner-drawn combo box, each row with an icon for its
 * drive type, and keeps one current drive letter in step with an optional linked directory list
 * box. The item list is built from the logical drive bitmask whenever the window is created, so a
 * font change, which recreates the window, rebuilds it; a text-case change rebuilds it directly.
 * After each rebuild the stored letter is selected again. Clicking a row goes through Drive and
 * SetDrive, which store the letter, select the matching row, pass the letter to the linked list
 * box and raise Change. The five icons are loaded before the item height is computed and are freed
 * on Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.FileCtrl
{
public partial class TDriveComboBox : TCustomComboBox
{
	/// <summary>
	/// Linked directory list box, which points back here through its FDriveCombo field;
	/// Notification clears this when that component is removed.
	/// </summary>
	internal TDirectoryListBox FDirList;
	/// <summary>
	/// Current drive letter, stored in the case TextCase chooses, or '\0' when there is no drive
	/// letter, as when the working directory starts with a backslash.
	/// </summary>
	internal char FDrive;
	internal TTextCase FTextCase;
	/// <summary>
	/// Icons shared by all items of one drive type; BuildList stores them as item objects and
	/// DrawItem reads them back from there.
	/// </summary>
	protected internal Elrevia.Vcl.Graphics.TBitmap FloppyBMP;
	protected internal Elrevia.Vcl.Graphics.TBitmap FixedBMP;
	protected internal Elrevia.Vcl.Graphics.TBitmap NetworkBMP;
	protected internal Elrevia.Vcl.Graphics.TBitmap CDROMBMP;
	protected internal Elrevia.Vcl.Graphics.TBitmap RAMBMP;
	/// <summary>
	/// Clears the old list box's back-reference before linking the new one, so the old one no
	/// longer points here; FreeNotification makes the new list box's removal reach Notification.
	/// </summary>
	internal void SetDirListBox(TDirectoryListBox value)
	{
		if ( FDirList != null )
			FDirList.FDriveCombo = null;
		FDirList = value;
		if ( FDirList != null )
		{
			FDirList.FDriveCombo = this;
			FDirList.FreeNotification(this);
		}
	}

	internal void SetDrive(char value)
	{
		// Acts only when nothing is selected or the letter differs ignoring case; e.g. with a row
		// selected and FDrive 'c', setting 'C' does nothing and raises no Change.
		if ( ItemIndex < 0 ||
		Elrevia.Delphi.Units.System.UpCase(value) != Elrevia.Delphi.Units.System.UpCase(FDrive))
		{
			// '\0' stores no drive and clears the selection, but the linked list box and Change
			// are still notified below.
			if ( value == '\0' )
			{
				FDrive = value;
				ItemIndex = -1;
			}
			else
			{
				// Stores the letter in the chosen case; the lower-case branch adds 32 to the
				// upper-case code, e.g. 'C' (67) becomes 'c' (99).
				if ( TextCase == TTextCase.tcUpperCase )
					FDrive = Elrevia.Delphi.Units.System.UpCase(value);
				else
					FDrive = System.Convert.ToChar(Elrevia.Delphi.Units.System.UpCase(value) + 32);
				int last;
				int index;
				index = 0;
				// Linear search for the first item whose first character matches the letter
				// ignoring case and whose second is a colon, the form every BuildList item has; if
				// none matches, ItemIndex keeps its previous value.
				last = Items.Count - 1;
				if ( index <= last )
				{
					// last becomes Count so the do-while stops right after checking index Count -
					// 1.
					last++;
					do
					{
						string item = Items[index];
						if ( Elrevia.Delphi.Units.System.UpCase(item[0]) == Elrevia.Delphi.Units.System.UpCase(FDrive) &&
						item[1] == ':' )
						{
							ItemIndex = index;
							break;
						}
						index++;
					} while ( index != last );
				}
			}
			// The list box gets the stored letter through the Drive getter, and Change runs only
			// after both controls are updated.
			if ( FDirList != null )
				FDirList.SetDrive(System.Convert.ToChar(Drive));
			Change();
		}
	}

	internal void SetTextCase(TTextCase value)
	{
		// FTextCase is set first because BuildList reads TextCase to choose the case of every
		// letter; SetDrive then reapplies the saved letter in the new case.
		FTextCase = value;
		char oldDrive = FDrive;
		BuildList();
		SetDrive(oldDrive);
	}

	internal void LoadBitmaps()
	{
		// Every icon comes from resources in this assembly under the "Elrevia.Vcl.FileCtrl"
		// namespace.
		Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
		FloppyBMP = new Elrevia.Vcl.Graphics.TBitmap();
		FloppyBMP.LoadFromResourceName("FLOPPY", "Elrevia.Vcl.FileCtrl", assembly, null);
		FixedBMP = new Elrevia.Vcl.Graphics.TBitmap();
		FixedBMP.LoadFromResourceName("HARD", "Elrevia.Vcl.FileCtrl", assembly, null);
		NetworkBMP = new Elrevia.Vcl.Graphics.TBitmap();
		NetworkBMP.LoadFromResourceName("NETWORK", "Elrevia.Vcl.FileCtrl", assembly, null);
		CDROMBMP = new Elrevia.Vcl.Graphics.TBitmap();
		CDROMBMP.LoadFromResourceName("CDROM", "Elrevia.Vcl.FileCtrl", assembly, null);
		RAMBMP = new Elrevia.Vcl.Graphics.TBitmap();
		RAMBMP.LoadFromResourceName("RAM", "Elrevia.Vcl.FileCtrl", assembly, null);
	}

	/// <summary>
	/// Item height is the larger of the font's item height and the floppy icon's height, so every
	/// row is at least as tall as that icon; FloppyBMP must already be loaded, as the constructor
	/// ensures.
	/// </summary>
	internal void ResetItemHeight()
	{
		int height;
		height = Unit.GetItemHeight(Font);
		if ( height < FloppyBMP.Height )
			height = FloppyBMP.Height;
		ItemHeight = height;
	}

	/// <summary>
	/// After a font change the item height is recomputed and the window recreated, which runs
	/// CreateWnd and so rebuilds the list and reselects the drive.
	/// </summary>
	[Elrevia.Delphi.MessageMethodAttribute(45070)] public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
	{
		base.CMFontChanged(ref Message);
		ResetItemHeight();
		RecreateWnd();
	}

	protected override void CreateWnd()
	{
		base.CreateWnd();
		// Items are filled only once the base window exists; SetDrive then reselects the stored
		// letter, pushes it to the linked list box and raises Change.
		BuildList();
		SetDrive(FDrive);
	}

	protected override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
	{
		Elrevia.Vcl.Graphics.TCanvas canvas;
		int bitmapWidth;
		Elrevia.Vcl.Graphics.TBitmap bitmap;
		canvas = Canvas;
		canvas.FillRect(Rect);
		// Rows without a bitmap still reserve 16 pixels, so their text starts 22 pixels (16 + 6)
		// right of the row's left edge.
		bitmapWidth = 16;
		bitmap = Items.get_Objects(Index) as Elrevia.Vcl.Graphics.TBitmap;
		if ( bitmap != null )
		{
			bitmapWidth = bitmap.Width;
			// The icon sits 2 pixels from the left and is centred vertically: with Top 0, Bottom
			// 20 and height 16 its top is (0 + 20 - 16) / 2 = 2. The bitmap's bottom-left pixel is
			// the colour BrushCopy replaces with the canvas brush.
			canvas.BrushCopy(Elrevia.Vcl.Types.Unit.Bounds(Rect.Left + 2, (Rect.Top + Rect.Bottom - bitmap.Height) / 2, bitmap.Width, bitmap.Height), bitmap, Elrevia.Vcl.Types.Unit.Bounds(0, 0, bitmap.Width, bitmap.Height), bitmap.Canvas[0, bitmap.Height - 1]);
		}
		// Text starts 6 pixels past the icon width.
		Rect.Left = Rect.Left + bitmapWidth + 6;
		Elrevia.Vcl.Windows.Unit.DrawText(Canvas.Handle, Items[Index], -1, ref Rect, 2084);
	}

	public override void Click()
	{
		base.Click();
		// A selected row's first character, its drive letter, goes through the Drive setter into
		// SetDrive; picking the row that already matches FDrive changes nothing further.
		if ( ItemIndex >= 0 )
			Drive = Items[ItemIndex][0];
	}

	protected internal virtual void BuildList()
	{
		// Clears the items and walks 26 bits of the logical drive bitmask, bit 0 for 'a'; each set
		// bit with one of the five handled drive types adds one item whose object is that type's
		// icon.
		this.Clear();
		t driveInfo = new t();
		int driveNum;
		uint mask;
		TDriveType driveType;
		uint drives;
		drives = Elrevia.Vcl.Windows.Unit.GetLogicalDrives();
		mask = 1;
		driveNum = 0;
		do
		{
			if (  ( mask & drives ) != 0 )
			{
				// mask is shifted on both branches so it tracks bit driveNum; e.g. with drives =
				// 12 (bits 2 and 3) only driveNum 2 'c' and 3 'd' add items.
				mask <<= 1;
				// 97 + driveNum gives a lower-case letter, e.g. 2 gives 'c'; the type query is
				// made with that letter and ":\\" before any upper-casing.
				driveInfo.DriveChar = System.Convert.ToChar(driveNum + 97);
				driveType = ( TDriveType ) Elrevia.Vcl.Windows.Unit.GetDriveType(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(driveInfo.DriveChar) + ":\\");
				if ( TextCase == TTextCase.tcUpperCase )
					driveInfo.DriveChar = Elrevia.Delphi.Units.System.UpCase(driveInfo.DriveChar);
				// Drive types outside these five cases add no item. Floppy rows show only the
				// letter and colon; the others show the letter and a label from Unit.VolumeID or
				// Unit.NetworkVolume.
				switch (  driveType )
				{
					case TDriveType.dtFloppy:
						Items.AddObject(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(driveInfo.DriveChar) + ":", FloppyBMP);
						break;
					case TDriveType.dtFixed:
						AddItem(ref driveInfo, this, Unit.VolumeID(driveInfo.DriveChar), FixedBMP);
						break;
					case TDriveType.dtNetwork:
						AddItem(ref driveInfo, this, Unit.NetworkVolume(driveInfo.DriveChar), NetworkBMP);
						break;
					case TDriveType.dtCDROM:
						AddItem(ref driveInfo, this, Unit.VolumeID(driveInfo.DriveChar), CDROMBMP);
						break;
					case TDriveType.dtRAM:
						AddItem(ref driveInfo, this, Unit.VolumeID(driveInfo.DriveChar), RAMBMP);
						break;
				}
			}
			else
				mask <<= 1;
			driveNum++;
		} while (driveNum != 26);
	}

	/// <summary>
	/// Format "%s: %s" turns letter 'c' and label L into "c: L"; the bitmap is attached as the
	/// item's object for DrawItem.
	/// </summary>
	private static void AddItem(ref t driveInfo, TDriveComboBox comboBox, string label, object bitmap)
	{
		comboBox.Items.AddObject(Elrevia.Vcl.Units.SysUtils.Format("%s: %s", new object[] { driveInfo.DriveChar, label }), bitmap);
	}

	protected override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		// Drops the reference when the linked list box is removed, so later SetDrive calls no
		// longer reach it.
		if ( Operation == Elrevia.Vcl.Classes.TOperation.opRemove && object.Equals(AComponent, FDirList) )
			FDirList = null;
	}

	public TDriveComboBox(System.ComponentModel.Component AOwner) : base(AOwner)
	{
		// Owner-drawn fixed style routes row painting through DrawItem with one height for all
		// rows.
		Style = TComboBoxStyle.csOwnerDrawFixed;
		// Bitmaps must load before ResetItemHeight, which reads FloppyBMP.
		LoadBitmaps();
		string currentDir;
		currentDir = System.String.Empty;
		// GetDir with 0 reads the current directory of the default drive; its first character
		// becomes the drive letter, and a leading backslash, as in a network path, means no
		// letter, stored as '\0'.
		Elrevia.Delphi.Units.System.GetDir(( byte ) 0 , ref currentDir);
		FDrive = currentDir[0];
		if ( FDrive == '\\' )
			FDrive = '\0';
		ResetItemHeight();
	}

	public override void Dispose()
	{
		// Disposed_ makes a second call do nothing; the icons are freed before the base disposal.
		if (  ! Disposed_ )
		{
			FloppyBMP.Free();
			FixedBMP.Free();
			NetworkBMP.Free();
			CDROMBMP.Free();
			RAMBMP.Free();
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Hidden from the property browser; reads and writes pass straight to the base Text.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public string Text
	{
		[return: Elrevia.Vcl.Controls.TCaption]
		get
		{
			return base.Text;
		}
		[param: Elrevia.Vcl.Controls.TCaption]
		set
		{
			base.Text = value;
		}
	}
	/// <summary>
	/// Returns '\0' when no drive is set; the setter goes through SetDrive, which ignores a
	/// same-letter change while a row is selected.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public char Drive
	{
		get
		{
			return System.Convert.ToChar(FDrive);
		}
		set
		{
			SetDrive(System.Convert.ToChar(value));
		}
	}
	/// <summary>
	/// This get_, set_ and stored_ group and the later ones forward to the inherited members
	/// unchanged.
	/// </summary>
	public Elrevia.Vcl.Controls.TAnchors get_Anchors()
	{
		return Anchors;
	}

	public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
	{
		Anchors = Value;
	}

	public bool stored_Anchors()
	{
		return base.stored_Anchors();
	}

	/// <summary>
	/// The properties from here on republish inherited members for the property browser and forward
	/// to base unchanged.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)- 1)]
	[System.ComponentModel.Browsable(true)]
	public bool AutoComplete
	{
		get
		{
			return base.AutoComplete;
		}
		set
		{
			base.AutoComplete = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public bool AutoDropDown
	{
		get
		{
			return base.AutoDropDown;
		}
		set
		{
			base.AutoDropDown = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)15)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TBevelEdges BevelEdges
	{
		get
		{
			return base.BevelEdges;
		}
		set
		{
			base.BevelEdges = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)2)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TBevelCut BevelInner
	{
		get
		{
			return base.BevelInner;
		}
		set
		{
			base.BevelInner = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TBevelKind BevelKind
	{
		get
		{
			return base.BevelKind;
		}
		set
		{
			base.BevelKind = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)1)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TBevelCut BevelOuter
	{
		get
		{
			return base.BevelOuter;
		}
		set
		{
			base.BevelOuter = value;
		}
	}
	public Elrevia.Vcl.Graphics.TColor get_Color()
	{
		return Color;
	}

	public void set_Color(Elrevia.Vcl.Graphics.TColor Value)
	{
		Color = Value;
	}

	public bool stored_Color()
	{
		return base.stored_Color();
	}

	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TSizeConstraints Constraints
	{
		get
		{
			return base.Constraints;
		}
		set
		{
			base.Constraints = value;
		}
	}
	public bool get_Ctl3D()
	{
		return Ctl3D;
	}

	public void set_Ctl3D(bool Value)
	{
		Ctl3D = Value;
	}

	public bool stored_Ctl3D()
	{
		return base.stored_Ctl3D();
	}

	/// <summary>
	/// Setting goes through SetDirListBox so both sides stay linked and removal of the list box is
	/// tracked.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public TDirectoryListBox DirList
	{
		get
		{
			return FDirList;
		}
		set
		{
			SetDirListBox(value);
		}
	}
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TDragMode DragMode
	{
		get
		{
			return base.DragMode;
		}
		set
		{
			base.DragMode = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)- 12)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TCursor DragCursor
	{
		get
		{
			return base.DragCursor;
		}
		set
		{
			base.DragCursor = value;
		}
	}
	public bool get_Enabled()
	{
		return Enabled;
	}

	public void set_Enabled(bool Value)
	{
		Enabled = Value;
	}

	public bool stored_Enabled()
	{
		return base.stored_Enabled();
	}

	public Elrevia.Vcl.Graphics.TFont get_Font()
	{
		return Font;
	}

	public void set_Font(Elrevia.Vcl.Graphics.TFont Value)
	{
		Font = Value;
	}

	public bool stored_Font()
	{
		return base.stored_Font();
	}

	[System.ComponentModel.DefaultValue((short)3)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TImeMode ImeMode
	{
		get
		{
			return base.ImeMode;
		}
		set
		{
			base.ImeMode = value;
		}
	}
	[Elrevia.Vcl.Controls.TImeName]
	[System.ComponentModel.Browsable(true)]
	public string ImeName
	{
		[return: Elrevia.Vcl.Controls.TImeName]
		get
		{
			return base.ImeName;
		}
		[param: Elrevia.Vcl.Controls.TImeName]
		set
		{
			base.ImeName = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public bool ParentColor
	{
		get
		{
			return base.ParentColor;
		}
		set
		{
			base.ParentColor = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)- 1)]
	[System.ComponentModel.Browsable(true)]
	public bool ParentCtl3D
	{
		get
		{
			return base.ParentCtl3D;
		}
		set
		{
			base.ParentCtl3D = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)- 1)]
	[System.ComponentModel.Browsable(true)]
	public bool ParentFont
	{
		get
		{
			return base.ParentFont;
		}
		set
		{
			base.ParentFont = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)- 1)]
	[System.ComponentModel.Browsable(true)]
	public bool ParentShowHint
	{
		get
		{
			return base.ParentShowHint;
		}
		set
		{
			base.ParentShowHint = value;
		}
	}
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
	{
		get
		{
			return base.PopupMenu;
		}
		set
		{
			base.PopupMenu = value;
		}
	}
	public bool get_ShowHint()
	{
		return ShowHint;
	}

	public void set_ShowHint(bool Value)
	{
		ShowHint = Value;
	}

	public bool stored_ShowHint()
	{
		return base.stored_ShowHint();
	}

	[System.ComponentModel.DefaultValue((short)- 1)]
	[System.ComponentModel.Browsable(true)]
	public Elrevia.Vcl.Controls.TTabOrder TabOrder
	{
		get
		{
			return base.TabOrder;
		}
		set
		{
			base.TabOrder = value;
		}
	}
	[System.ComponentModel.DefaultValue((short)- 1)]
	[System.ComponentModel.Browsable(true)]
	public bool TabStop
	{
		get
		{
			return base.TabStop;
		}
		set
		{
			base.TabStop = value;
		}
	}
	/// <summary>
	/// Setting rebuilds the whole list and reapplies the current drive, even when the value is
	/// unchanged.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public TTextCase TextCase
	{
		get
		{
			return FTextCase;
		}
		set
		{
			SetTextCase(value);
		}
	}
	public bool get_Visible()
	{
		return Visible;
	}

	public void set_Visible(bool Value)
	{
		Visible = Value;
	}

	public bool stored_Visible()
	{
		return base.stored_Visible();
	}

	/// <summary>
	/// Synchronized makes each event accessor hold a lock on the instance while it forwards to the
	/// base accessor.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
	{
		return base.get_OnChange();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnChange(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
	{
		return base.get_OnClick();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnClick(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public bool stored_OnClick()
	{
		return base.stored_OnClick();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
	{
		return base.get_OnContextPopup();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
	{
		base.set_OnContextPopup(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick()
	{
		return base.get_OnDblClick();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnDblClick(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
	{
		return base.get_OnDragDrop();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
	{
		base.set_OnDragDrop(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
	{
		return base.get_OnDragOver();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
	{
		base.set_OnDragOver(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnDropDown()
	{
		return base.get_OnDropDown();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDropDown(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnDropDown(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
	{
		return base.get_OnEndDrag();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
	{
		base.set_OnEndDrag(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
	{
		return base.get_OnEnter();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnEnter(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
	{
		return base.get_OnExit();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnExit(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown()
	{
		return base.get_OnKeyDown();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value)
	{
		base.set_OnKeyDown(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress()
	{
		return base.get_OnKeyPress();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value)
	{
		base.set_OnKeyPress(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp()
	{
		return base.get_OnKeyUp();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value)
	{
		base.set_OnKeyUp(Value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
	{
		return base.get_OnStartDrag();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
	{
		base.set_OnStartDrag(Value);
	}

	/// <summary>
	/// Runs the static constructor of Elrevia.Vcl.FileCtrl.Unit before this class is used.
	/// </summary>
	static TDriveComboBox()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( Elrevia.Vcl.FileCtrl.Unit ).TypeHandle);
	}

}
}

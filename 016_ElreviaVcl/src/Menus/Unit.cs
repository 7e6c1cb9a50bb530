/*
 * Provides the shared helpers behind the menu classes: it converts shortcut key codes to and from
 * display text, handles '&' hotkey markers in captions, and builds menus and items in code. It
 * also merges the items of two menus by group index for callbacks, and draws owner-drawn items.
 * The static constructor registers Finalization and then calls dgl, which creates the command
 * pool, popup list and shortcut stack. Finalization frees those three objects, so every member
 * that uses them depends on that setup having run.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StrUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ActnList;

namespace Elrevia.Vcl.Menus
{
	#region Unit Menus
	#region Menus
	public class Unit
	{
		/// <summary>
		/// Created in dgl and freed in Finalization, together with ShortCutItems and CommandPool.
		/// </summary>
		public static TPopupList PopupList;
		public static TMenuItemStack ShortCutItems;
		public static String ValidMenuHotkeys = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public const Char cHotkeyPrefix = '&';
		public const Char cLineCaption = '-';
		public const String cDialogSuffix = "...";

		#region Win32 members
		#region Functions
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SendMessage([HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);
		
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int DefWindowProc([HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);
		#endregion
		#endregion

		#region Variables
		internal static readonly TMenuItemAutoFlag[] ItemAutoFlags = {TMenuItemAutoFlag.maAutomatic, TMenuItemAutoFlag.maManual};
		internal static readonly TMenuAutoFlag[] MenuAutoFlags = {TMenuAutoFlag.maAutomatic, TMenuAutoFlag.maManual, TMenuAutoFlag.maAutomatic};
		internal static readonly TMenuItemAutoFlag[] InvertedItemAutoFlags = {TMenuItemAutoFlag.maManual, TMenuItemAutoFlag.maAutomatic};
		internal static readonly Boolean[] AutoFlagStates = {true, false, true};
		/// <summary>
		/// The order matters: ShortCutToText and TextToShortCut read this array by position.
		/// Indexes 15, 16 and 17 are the Shift, Ctrl and Alt prefixes, and the lower indexes name
		/// the special keys.
		/// </summary>
		internal static String[] MenuKeyCaps = {
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcBkSp"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcTab"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcEsc"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcEnter"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcSpace"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcPgUp"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcPgDn"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcEnd"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcHome"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcLeft"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcUp"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcRight"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcDown"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcIns"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcDel"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcShift"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcCtrl"),
			Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SmkcAlt")};
		/// <summary>
		/// Tracks which menu command numbers are in use; UniqueCommand claims the lowest free one.
		/// </summary>
		internal static TBits CommandPool;
		internal static readonly UInt32[] CheckedFlags = {0u, 8u};
		internal static readonly UInt32[] EnabledFlags = {3u, 0u};
		internal static readonly UInt32[] BreakFlags = {0u, 64u, 32u};
		internal static readonly UInt32[] SeparatorFlags = {0u, 2048u};
		internal static readonly UInt32[] TypeBreakFlags = {0u, 64u, 32u};
		internal static readonly UInt32[] StateCheckedFlags = {0u, 8u};
		internal static readonly UInt32[] StateDefaultFlags = {0u, 4096u};
		internal static readonly UInt32[] StateEnabledFlags = {3u, 0u};
		internal static readonly UInt32[] RadioItemFlags = {0u, 512u};
		internal static readonly UInt32[] TypeSeparatorFlags = {0u, 2048u};
		internal static readonly UInt32[] RightToLeftFlags = {0u, 24576u};
		internal static readonly UInt32[] OwnerDrawFlags = {0u, 256u};
		internal static readonly UInt16[] AlignmentOrder = {0, 2, 1};
		internal static readonly int[] ImageOffsets = {4, 2};
		internal static readonly UInt16[,] PopupAlignFlags = {{0, 8, 4}, {8, 0, 4}};
		internal static readonly UInt16[] TrackButtonFlags = {2, 0};
		#endregion
		#region Methods
		#region Private methods
		/// <summary>
		/// Finds the VCL window under a screen point, then the control inside it at that point
		/// converted to client coordinates. If no child control is found it returns the window
		/// itself, and it returns null when no VCL window is at the point.
		/// </summary>
		internal static TControl FindControl(Elrevia.Vcl.Types.TPoint pos)
		{
			TWinControl window;
			TControl control = null;
			window = Elrevia.Vcl.Controls.Unit.FindVCLWindow(pos);
			if(window != null)
			{
				control = window.ControlAtPos(window.ScreenToClient(pos), false, false);
				if(control == null)
					control = window;
			}
			return control;
		}

		/// <summary>
		/// Always throws, so a call to it never returns normally.
		/// </summary>
		internal static void MenuError(String message)
		{ 
			throw new EMenuError(message);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Packs a key and modifiers into one value: the key stays in the low bits and Shift, Ctrl
		/// and Alt add 0x2000, 0x4000 and 0x8000. For example, key 65 with Ctrl gives 0x4041. A key
		/// with any bit set in its high byte is rejected and gives 0.
		/// </summary>
		public static TShortCut ShortCut(UInt16 Key, TShiftState Shift)
		{
			TShortCut result = (TShortCut)0;
			if((Key & 0xff00) == 0)
			{
				result = (TShortCut)Key;
				if((Shift & TShiftState.ssShift) != 0)
					result = (TShortCut)((UInt16)result + 0x2000);
				if((Shift & TShiftState.ssCtrl) != 0)
					result = (TShortCut)((UInt16)result + 0x4000);
				if((Shift & TShiftState.ssAlt) != 0)
					result = (TShortCut)((UInt16)result + 0x8000);
			}
			return result;
		}

		internal static String GetKeyName(TShortCut shortCut)
		{ 
			int scanCode;
			StringBuilder buffer;
			String name = "";
			// Converts the virtual key in the low byte to a scan code and shifts it into bits 16
			// and up, which is the lParam layout GetKeyNameText expects.
			scanCode = ((int)(Elrevia.Vcl.Windows.Unit.MapVirtualKey((UInt32)((UInt16)shortCut & 0xff), 0u))) << 16;
			// A scan code of 0 means there is no mapping, and the method returns an empty name.
			if(scanCode != 0) 
			{
				buffer = new StringBuilder(256);
				Elrevia.Vcl.Windows.Unit.GetKeyNameText(scanCode, buffer, buffer.Capacity);
				name = buffer.ToString();
			}
			return name;
		}

		/// <summary>
		/// Only the low byte selects the key name, and the modifier bits are added afterwards as
		/// prefixes in Shift, Ctrl, Alt order. For example, 0x4041 gives MenuKeyCaps[16] followed
		/// by "A".
		/// </summary>
		public static String ShortCutToText(TShortCut ShortCut)
		{
			Byte key = (Byte)((UInt16)ShortCut & 0xff);
			String text;
			String name;
			// Keys are mapped by range: 13 reads index 3 (SmkcEnter), 35 reads 4+3=7 (SmkcEnd),
			// and 45 reads index 13 (SmkcIns). Keys 96–105 become digits, so 97 gives '1', and
			// keys 112–135 become F1–F24, so 112 gives "F1". Any other key asks the system for its
			// name.
			if(key >= 8 && key <= 9)
				name = MenuKeyCaps[key - 8];
			else if(key == 13)
				name = MenuKeyCaps[3];
			else if(key == 27)
				name = MenuKeyCaps[2];
			else if(key >= 32 && key <= 40)
				name = MenuKeyCaps[4 + key - 32];
			else if(key >= 45 && key <= 46)
				name = MenuKeyCaps[13 + key - 45];
			else if(key >= 48 && key <= 57)
				name = "" + (Char)key;
			else if(key >= 65 && key <= 90)
				name = "" + (Char)key;
			else if(key >= 96 && key <= 105)
				name = "" + (Char)(key - 96 + 48);
			else if(key >= 112 && key <= 135)
				name = 'F' + Elrevia.Vcl.Units.SysUtils.IntToStr(key - 111);
			else
				name = GetKeyName(ShortCut);
			// If the key has no name, the result is empty even when modifier bits are set.
			if(!String.IsNullOrEmpty(name)) 
			{
				text = "";
				if(((UInt16)ShortCut & 0x2000) != 0)
					text = text + MenuKeyCaps[15];
				if(((UInt16)ShortCut & 0x4000) != 0)
					text = text + MenuKeyCaps[16];
				if(((UInt16)ShortCut & 0x8000) != 0)
					text = text + MenuKeyCaps[17];
				text = text + name;
			}
			else
				text = "";
			return text;
		}

		/// <summary>
		/// Removes front from the start of text only when text begins with it, ignoring case, and
		/// reports whether it did. Delete counts from 1, so it takes out exactly the first
		/// front.Length characters.
		/// </summary>
		internal static Boolean CompareFront(ref String text, String front)
		{ 
			Boolean result = false;
			String current = text;
			if(((current != null ? current.Length : 0) >= (front != null ? front.Length : 0)) && Elrevia.Vcl.StrUtils.Unit.StartsText(front, text))
			{
				result = true;
				Elrevia.Delphi.Units.System.Delete(ref text, 1, front != null ? front.Length : 0);
			}
			return result;
		}

		/// <summary>
		/// Modifier prefixes are removed one at a time until none match, so they may come in any
		/// order and may repeat. "^" counts as Ctrl in the same way as the Ctrl caption.
		/// </summary>
		public static TShortCut TextToShortCut(String Text)
		{ 
			TShortCut key, shift;
			TShortCut result = (TShortCut)0;
			shift = (TShortCut)0;
			while(true)
			{
				if(CompareFront(ref Text, MenuKeyCaps[15]))
					shift = (TShortCut)((UInt16)shift | 0x2000);
				else if(CompareFront(ref Text, "^"))
					shift = (TShortCut)((UInt16)shift | 0x4000);
				else if(CompareFront(ref Text, MenuKeyCaps[16]))
					shift = (TShortCut)((UInt16)shift | 0x4000);
				else if(CompareFront(ref Text, MenuKeyCaps[17]))
					shift = (TShortCut)((UInt16)shift | 0x8000);
				else
					break;
			}
			// The key part is found by trying each code from 8 to 597 and comparing its generated
			// text with what is left, ignoring case. The first match wins. If nothing matches, or
			// nothing is left after the prefixes, the result is 0 and any modifiers are dropped.
			if(!String.IsNullOrEmpty(Text)) 
			{
				key = (TShortCut)8;
				do
				{
					if(Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Text, ShortCutToText(key)) == 0)
					{
						result = (TShortCut)((UInt16)key | (UInt16)shift);
						break;
					}
					key = (TShortCut)((UInt16)key + 1);
				}
				while(key != (TShortCut)598);
			}
			return result;
		}

		/// <summary>
		/// OpenBit gives the lowest index that is not set yet. Setting it straight away means the
		/// next call returns a different number.
		/// </summary>
		internal static UInt16 UniqueCommand()
		{
			UInt16 command = (UInt16)(CommandPool.OpenBit());
			CommandPool[command] = true;
			return command;
		}
		#endregion
		/// <summary>
		/// Walks menu forward from index and passes each item to info.Func. It stops at the first
		/// item whose GroupIndex is above info.IIndex, or when Func returns true. index is left
		/// just past the last item visited, so the caller can continue from there.
		/// </summary>
		internal static Boolean IterateMenu(ref aw info, ref int index, TMenuItem menu, TIterator func)
		{
			TMenuItem item;
			Boolean done = false;
			if(menu != null) 
			{
				while(!done && (index < menu.Count)) 
				{
					item = menu[index];
					if((UInt32)(item.GroupIndex) > (UInt32)info.IIndex)
					{
						break;
					}
					done = info.Func(item);
					index = index + 1;
				}
			}
			return done;
		}

		/// <summary>
		/// Visits the items of two menus in GroupIndex order, like a merge, one whole group at a
		/// time. Whichever menu has the lower next group goes first, and menu1 wins a tie. The
		/// other menu's items in that group are then skipped. For example, with menu1 groups
		/// [0,0,2] and menu2 groups [1,2,3], the visits are m1[0], m1[1], m2[0], m1[2], m2[2].
		/// </summary>
		internal static void IterateMenus(TIterator func, TMenuItem menu1, TMenuItem menu2)
		{ 
			aw info;
			info.Func = func;
			int count1, count2;
			int index1 = (int)0;
			int index2 = (int)0;
			count1 = (int)0;
			count2 = (int)0;
			if(menu1 != null) 
				count1 = menu1.Count;
			if(menu2 != null)
				count2 = menu2.Count;
			Byte groupIndex2;
			Boolean done = false;
			while(!done && (index1 < count1 || index2 < count2))
			{
				// 255 marks a menu as used up, so the other menu's group is chosen while it still
				// has items.
				info.IIndex = (Byte)255;
				groupIndex2 = (Byte)255;
				if(index1 < count1)
					info.IIndex = menu1[index1].GroupIndex;
				if(index2 < count2)
					groupIndex2 = menu2[index2].GroupIndex;
				if((UInt32)(info.IIndex) <= (UInt32)(groupIndex2)) 
				{
					done = IterateMenu(ref info, ref index1, menu1, info.Func);
				}
				else
				{
					info.IIndex = groupIndex2;
					done = IterateMenu(ref info, ref index2, menu2, info.Func);
				}
				// Both cursors move past the group just handled. This is what keeps a group that
				// exists in both menus from being visited twice.
				while((index1 < count1) && ((UInt32)(menu1[index1].GroupIndex) <= (UInt32)(info.IIndex)))
					index1 = index1 + 1;
				while((index2 < count2) && ((UInt32)(menu2[index2].GroupIndex) <= (UInt32)(info.IIndex)))
					index2 = index2 + 1;
			}
		}

		/// <summary>
		/// Recurses through the merged tree by passing itself as the callback. It always returns
		/// false, so no branch stops the walk early. Each item notifies SubItemChanged only after
		/// its own sub-items have been updated.
		/// </summary>
		internal static Boolean UpdateItem(TMenuItem menuItem)
		{ 
			Boolean result = false;
			IterateMenus(new TIterator(UpdateItem), menuItem.ads, menuItem);
			menuItem.SubItemChanged((object)menuItem, menuItem, true);
			return result;
		}

		/// <summary>
		/// A null array counts as empty, so two nulls, or a null and an empty array, are equal.
		/// </summary>
		internal static Boolean SameBytes(Byte[] bytes1, Byte[] bytes2)
		{ 
			int length1 = bytes1 != null ? bytes1.Length : 0;
			int length2 = bytes2 != null ? bytes2.Length : 0;
			if(length1 != length2)
				return false;
			for(int index = 0; index < length1; index++)
			{
				if(bytes1[index] != bytes2[index])
					return false;
			}
			return true;
		}

		/// <summary>
		/// Gives the menu's owner to every item in the subtree that has no owner. Items that
		/// already have an owner keep it, but their children are still visited.
		/// </summary>
		internal static void SetOwner(ref db info, TMenuItem item)
		{ 
			if(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(item) == null) 
				Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(info.AMenu), item);
			for(int index = 0; index < item.Count; index++)
			{
				SetOwner(ref info, (TMenuItem)item[index]);
			}
		}

		/// <summary>
		/// Sets ownership for each item before adding it to the menu's item list. A null items
		/// array adds nothing.
		/// </summary>
		internal static void InitMenuItems(TMenu menu, params TMenuItem[] items)
		{ 
			db info;
			info.AMenu = menu;
			int count = items != null ? items.Length : 0;
			for(int index = 0; index < count; index++)
			{
				SetOwner(ref info, (TMenuItem)items[index]);
				info.AMenu.anr.Add(items[index]);
			}
		}

		public static TMainMenu NewMenu(Component Owner, String AName, params TMenuItem[] Items)
		{ 
			TMainMenu m = new TMainMenu(Owner);
			m.set_Name(AName);
			InitMenuItems(m, Items);
			return m;
		}

		public static TPopupMenu NewPopupMenu(Component Owner, String AName, TPopupAlignment Alignment, Boolean AutoPopup, params TMenuItem[] Items)
		{ 
			TPopupMenu m = new TPopupMenu(Owner);
			m.set_Name(AName);
			m.AutoPopup = AutoPopup;
			m.Alignment = Alignment;
			InitMenuItems(m, Items);
			return m;
		}

		/// <summary>
		/// Children are added first, then the caption and the other properties are set. The item
		/// has no owner until InitMenuItems assigns one when it is placed in a menu.
		/// </summary>
		public static TMenuItem NewSubMenu(String ACaption, THelpContext hCtx, String AName, TMenuItem[] Items, Boolean AEnabled = true)
		{ 
			TMenuItem item = new TMenuItem(null);
			int count = Items != null ? Items.Length : 0;
			for(int index = 0; index < count; index++)
			{
				item.Add((TMenuItem)Items[index]);
			}
			item.Caption = ACaption;
			item.HelpContext = hCtx;
			item.Name = AName;
			item.Enabled = AEnabled;
			return item;
		}

		public static TMenuItem NewItem(String ACaption, TShortCut AShortCut, Boolean AChecked, Boolean AEnabled, TNotifyEvent AOnClick, THelpContext hCtx, String AName)
		{ 
			TMenuItem m = new TMenuItem(null);
			m.Caption = ACaption;
			m.ShortCut = AShortCut;
			m.set_OnClick(AOnClick);
			m.HelpContext = hCtx;
			m.Checked = AChecked;
			m.Enabled = AEnabled;
			m.Name = AName;
			return m;
		}

		public static TMenuItem NewLine()
		{ 
			TMenuItem m = new TMenuItem(null);
			// The single cLineCaption character is the caption that marks the item as a separator
			// line.
			m.Caption = cLineCaption.ToString();
			return m;
		}

		public static void DrawMenuItem(TMenuItem MenuItem, TCanvas ACanvas, TRect ARect, TOwnerDrawState State)
		{ 
			int version;
			// version is 0 for Windows before 4 and for exactly 4.0, and 1 otherwise, so 4.10 or
			// 5.x turn on flat menus.
			if(Elrevia.Vcl.Units.SysUtils.Win32MajorVersion <= 4 && (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion != 4 || Elrevia.Vcl.Units.SysUtils.Win32MinorVersion <= 0))
				version = 0;
			else
				version = 1;
			Boolean topLevel;
			Boolean flatMenus = (version != 0);
			topLevel = MenuItem.GetParentComponent() is TMainMenu;
			// Selection colors apply to every selected item except a top-level main-menu item when
			// flat menus are on. That case falls through to the plain colors below.
			if(((State & TOwnerDrawState.odSelected) != 0) && (!topLevel || topLevel && !flatMenus))
			{
				ACanvas.Brush.Color = (TColor)(-16777203);
				ACanvas.Font.Color = (TColor)(-16777202);
			}
			else if(flatMenus && ((State & TOwnerDrawState.odInactive) != 0))
			{
				ACanvas.Brush.Color = (TColor)(-16777212);
				ACanvas.Font.Color = (TColor)(-16777199);
			}
			else
			{
				ACanvas.Brush.Color = (TColor)(-16777212);
				ACanvas.Font.Color = (TColor)(-16777209);
			}
			// Drawing is passed to the item once the canvas colors are set, along with whether it
			// is top-level.
			MenuItem.AdvancedDrawItem(ACanvas, ARect, State, topLevel);
		}

		/// <summary>
		/// Deletes each '&amp;'. The index then moves past the character that slid into its place,
		/// so "&amp;&amp;" becomes a literal "&amp;" and "&amp;File" becomes "File". With a Far
		/// East locale, a "(&amp;F)" group is removed whole, so "File(&amp;F)" becomes "File".
		/// </summary>
		public static String StripHotkey(String Text)
		{ 
			int index;
			String result = Text;
			index = 1;
			while(index <= (result != null ? result.Length : 0))
			{
				if(result[index - 1] == cHotkeyPrefix)
				{
					if(Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && index > 1 && ((result.Length - index) >= 2) && (result[index - 2] == '(') && (result[index + 1] == ')'))
						Elrevia.Delphi.Units.System.Delete(ref result, index - 1, 4);
					else
						Elrevia.Delphi.Units.System.Delete(ref result, index, 1);
				}
				index++;
			}
			return result;
		}

		/// <summary>
		/// Returns the character after the last single '&amp;', with case kept: "Save &amp;As"
		/// gives "A" and "A&amp;&amp;B&amp;C" gives "C". A doubled "&amp;&amp;" is skipped and a
		/// trailing '&amp;' is ignored. An empty result means there is no hotkey.
		/// </summary>
		public static String GetHotkey(String Text)
		{ 
			int index, length;
			String result = "";
			index = 1;
			length = Text != null ? Text.Length : 0;
			while(index <= length)
			{
				if(Text[index - 1] == cHotkeyPrefix && (length - index >= 1))
				{
					index++;
					if(Text[index - 1] != cHotkeyPrefix)
						result = "" + Text[index - 1];
				}
				index++;
			}
			return result;
		}

		/// <summary>
		/// Two captions match when they are equal after hotkey markers are removed, ignoring case.
		/// </summary>
		public static Boolean SameCaption(String Text1, String Text2)
		{ 
			return Elrevia.Vcl.Units.SysUtils.WideSameText(StripHotkey(Text1), StripHotkey(Text2));
		}
		#endregion
		#region Initialization & Finalization
		static Unit()
		{
			// Finalization is registered before dgl runs, so the objects that dgl creates are
			// freed at shutdown.
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			dgl();
		}

		public static void Finalization() 
		{ 
			try
			{
				ShortCutItems.Free();
				PopupList.Free();
				CommandPool.Free();
			}
			finally
			{
			}
		}

		/// <summary>
		/// Sets up the class group that TMenuItem and TMenu descendants join and registers
		/// TMenuItem. It then creates the shared command pool, popup list and shortcut stack.
		/// </summary>
		public static void dgl() 
		{ 
			Elrevia.Vcl.Classes.Unit.StartClassGroup(TControl.gb.clb);
			Elrevia.Vcl.Classes.Unit.ActivateClassGroup(TControl.gb.clb);
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TMenuItem.MetaTMenuItem.cle, TControl.gb.clb);
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TMenu.hs.cms, TControl.gb.clb);
			Elrevia.Vcl.Classes.Unit.RegisterClass(TMenuItem.MetaTMenuItem.cle);
			CommandPool = new TBits();
			PopupList = new TPopupList();
			ShortCutItems = new TMenuItemStack();
		}
		#endregion
	}
	#endregion
	#endregion
}

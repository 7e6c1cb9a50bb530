/*
 * Holds the shared state and helper routines of a menu component library. Shortcut helpers pack a
 * key code and Shift, Ctrl and Alt flags into one TShortCut value, turn it into display text using
 * localized key names, and parse such text back. Factory methods build main menus, popup menus and
 * items, and give every item of a new menu the menu's owner. IterateMenus walks two item lists
 * merged by GroupIndex and drives the recursive UpdateItem. The static constructor forces the
 * dependent units to initialize and then calls InitializeState, which creates the shared popup
 * list, shortcut stack and command bit pool.
 */
using System;
using System.Text;
using System.ComponentModel;
using Elrevia.Delphi.Units;
using Elrevia.Delphi.Libraries;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    //----------------------------------------------------------------------------------------
    public sealed class Menus
    {
        /// <summary>
        /// Created by InitializeState, which the static constructor calls, so both stay null only
        /// until the class has been initialized.
        /// </summary>
        public static TPopupList PopupList;
        public static TMenuItemStack ShortCutItems;
        /// <summary>
        /// Digits followed by the upper-case letters A to Z.
        /// </summary>
        public static string ValidMenuHotkeys = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// GetHotkey, StripHotkey and DoDrawVistaText test a literal '&amp;' rather than this
        /// constant, so changing it here alone does not change how they treat hotkeys.
        /// </summary>
        public const char cHotkeyPrefix = '&';
        /// <summary>
        /// NewLine gives separator items this one-character caption.
        /// </summary>
        public const char cLineCaption = '-';
        public const string cDialogSuffix = "...";
        /// <summary>
        /// Conversion tables read by ordinal: the source flag's position picks the result. The
        /// three-entry tables map a third item flag value to maAutomatic or true, the same result
        /// as its first value.
        /// </summary>
        internal static readonly TMenuItemAutoFlag[] cMenuAutoFlagToItem = new TMenuItemAutoFlag[] {TMenuItemAutoFlag.maAutomatic,TMenuItemAutoFlag.maManual};
        internal static readonly TMenuAutoFlag[] cItemAutoFlagToMenu = new TMenuAutoFlag[] {TMenuAutoFlag.maAutomatic,TMenuAutoFlag.maManual,TMenuAutoFlag.maAutomatic};
        internal static readonly TMenuItemAutoFlag[] cBooleanToItemAutoFlag = new TMenuItemAutoFlag[] {TMenuItemAutoFlag.maManual,TMenuItemAutoFlag.maAutomatic};
        internal static readonly bool[] cItemAutoFlagToBoolean = new bool[] {true,false,true};
        /// <summary>
        /// The order is fixed. Indices 0 to 14 are the key names chosen by ShortCutToText's switch,
        /// and 15, 16 and 17 are the Shift, Ctrl and Alt captions. ShortCutToText writes those
        /// three as prefixes and TextToShortCut strips them.
        /// </summary>
        internal static string[] MenuKeyCaps = new string[] {
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcBkSp"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcTab"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcEsc"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcEnter"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcSpace"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcPgUp"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcPgDn"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcEnd"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcHome"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcLeft"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcUp"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcRight"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcDown"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcIns"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcDel"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcShift"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcCtrl"),
            Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SmkcAlt")};
        /// <summary>
        /// Records which command numbers UniqueCommand has handed out. It is created by
        /// InitializeState.
        /// </summary>
        internal static TBits CommandPool;
        /// <summary>
        /// Lookup tables of flag bits read by position. For Checks, Breaks and Separators the value
        /// at index 0 is 0, so that entry adds no bits. For Enables it is the other way round:
        /// index 0 gives 3 and index 1 gives 0.
        /// </summary>
        internal static readonly uint[] Checks = new uint[] {0,8};
        internal static readonly uint[] Enables = new uint[] {3,0};
        internal static readonly uint[] Breaks = new uint[] {0,64,32};
        internal static readonly uint[] Separators = new uint[] {0,2048};
        /// <summary>
        /// DoDrawVistaText reads index 1 for enabled items and index 0 for disabled ones, so it
        /// passes state 1 or 3 to the themed text call.
        /// </summary>
        internal static readonly uint[] ItemTextStates = new uint[] {3,1};

        //----------------------------------------------------------------------------------------
        static Menus()
        {
        	// Forces the type initializers of the units this one depends on to run in this fixed
        	// order. InitializeState comes last because it uses Classes and the menu types.
        	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UxTheme).TypeHandle);
            Menus.InitializeState();
        }

        //----------------------------------------------------------------------------------------
        internal static TControl FindPopupControl(TPoint Pos)
        {
            TWinControl V;
            TControl Result = null;
            // The VCL window under the screen point comes first. With no such window the result
            // stays null.
            V = Controls.FindVCLWindow(Pos);
            if (V != null)
            {
                // The child control is looked up at the point converted to the window's client
                // coordinates. If there is no child there, the window itself is returned.
                Result = V.ControlAtPos(V.ScreenToClient(Pos), false, false,false);
                if (Result == null)
                    Result = V;
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static void Error(string Value)
        {
            // Every menu error is raised as EMenuError carrying the given message.
            throw new EMenuError((string)Value);
        }

        //----------------------------------------------------------------------------------------
        public static TShortCut ShortCut(ushort Key, TShiftState Shift)
        {
            TShortCut Result;
            Result = 0;
            // Only key codes that fit in the low byte are accepted. For example, Key 300 gives 0
            // whatever the Shift state.
            if ((Key >> 8) == 0)
            {
                Result = (TShortCut)Key;
                // Shift adds 8192, Ctrl adds 16384 and Alt adds 32768. For example, Key 65 with
                // ssCtrl gives 65 + 16384 = 16449.
                if ((Shift & TShiftState.ssShift) != 0)
                    Result = (TShortCut)((ushort)Result + 8192);
                if ((Shift & TShiftState.ssCtrl) != 0)
                    Result = (TShortCut)((ushort)Result + 16384);
                if ((Shift & TShiftState.ssAlt) != 0)
                    Result = (TShortCut)((ushort)Result + 32768);
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static string GetSpecialName(TShortCut ShortCut)
        {
            int ScanCode;
            StringBuilder Name;
            string Result = "";
            // Only the low byte of the shortcut is passed, to MapVirtualKey with map type 0
            // (virtual key to scan code). The scan code is then shifted into bits 16 and up, where
            // GetKeyNameText reads it from its lParam argument.
            ScanCode = (int)Windows.MapVirtualKey((byte)(ushort)ShortCut, 0) << 16;
            // A key with no scan code yields an empty name, and ShortCutToText then returns an
            // empty string for the whole shortcut.
            if(ScanCode != 0)
            {
                Name = new StringBuilder(256);
                Windows.GetKeyNameText(ScanCode,Name,Name.Capacity);
                Result = Name.ToString();
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static string ShortCutToText(TShortCut ShortCut)
        {
            string Name, Result;
            // The name depends only on the low byte. The modifier bits are read separately at the
            // end.
            byte Key = (byte)(ushort)ShortCut;
            switch (Key)
            {
            // 8 and 9 map to MenuKeyCaps entries 0 and 1, 13 to entry 3 and 27 to entry 2.
            case 8:
            case 9:
                Name = MenuKeyCaps[Key - 8];
                break;
            case 13:
                Name = MenuKeyCaps[3];
                break;
            case 27:
                Name = MenuKeyCaps[2];
                break;
            // The run 32 to 40 maps to entries 4 to 12, so 37 gives entry 37 - 32 + 4 = 9.
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
                Name = MenuKeyCaps[Key - 32 + 4];
                break;
            // 45 and 46 map to entries 13 and 14.
            case 45:
            case 46:
                Name = MenuKeyCaps[Key - 45 + 13];
                break;
            case 48:
            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
                Name = ((char)(Key - 48 + '0')).ToString();
                break;
            case 65:
            case 66:
            case 67:
            case 68:
            case 69:
            case 70:
            case 71:
            case 72:
            case 73:
            case 74:
            case 75:
            case 76:
            case 77:
            case 78:
            case 79:
            case 80:
            case 81:
            case 82:
            case 83:
            case 84:
            case 85:
            case 86:
            case 87:
            case 88:
            case 89:
            case 90:
                Name = ((char)(Key - 65 + 'A')).ToString();
                break;
            // Codes 96 to 105 show as the same digits as 48 to 57. Because TextToShortCut takes
            // the first code whose text matches, parsing "5" gives 53, never 101.
            case 96:
            case 97:
            case 98:
            case 99:
            case 100:
            case 101:
            case 102:
            case 103:
            case 104:
            case 105:
                Name = ((char)(Key - 96 + '0')).ToString();
                break;
            // Codes 112 to 135 become F1 to F24, for example 123 - 111 = 12 gives "F12".
            case 112:
            case 113:
            case 114:
            case 115:
            case 116:
            case 117:
            case 118:
            case 119:
            case 120:
            case 121:
            case 122:
            case 123:
            case 124:
            case 125:
            case 126:
            case 127:
            case 128:
            case 129:
            case 130:
            case 131:
            case 132:
            case 133:
            case 134:
            case 135:
                Name = "F" + System.Convert.ToString(Key - 111);
                break;
            // Any other code falls back to the keyboard layout's key name from GetSpecialName.
            default:
            	Name = GetSpecialName(ShortCut);
            	break;
            }
            // The modifier captions are prepended in the order Shift, Ctrl, Alt. For example,
            // 16449 becomes the Ctrl caption followed by "A".
            if (!string.IsNullOrEmpty(Name))
            {
                Result = "";
                if (((ushort)ShortCut & 8192) != 0) Result = Result + MenuKeyCaps[15];
                if (((ushort)ShortCut & 16384) != 0) Result = Result + MenuKeyCaps[16];
                if (((ushort)ShortCut & 32768) != 0) Result = Result + MenuKeyCaps[17];
                Result = Result + Name;
            }
            else
                Result = "";
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static bool ConsumePrefix(ref string Text, string Front)
        {
            bool Result = false;
            string Current = Text;
            // The prefix test ignores case. The length check makes a text shorter than Front fail
            // at once.
            if( (bool)( ((Current!=null)?Current.Length:0)>=((Front!=null)?Front.Length:0) ) && StrUtils.StartsText(Front,Text) )
            {
                Result = true;
                // On a match the prefix is removed from the caller's string through the ref
                // parameter, using a 1-based Delete of Front's full length.
                Elrevia.Delphi.Units.System.Delete(ref Text,1,((Front!=null)?Front.Length:0));
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static TShortCut TextToShortCut(string Text)
        {
            TShortCut I;
            int Equal;
            TShortCut Shift;
            TShortCut Result = 0;
            Shift = 0;
            // Modifier prefixes are stripped repeatedly and in any order until none matches. "^"
            // is taken as a second spelling of Ctrl, and repeating a modifier just sets its bit
            // again.
            while(true)
            {
                if (ConsumePrefix(ref Text, MenuKeyCaps[15]))
                    Shift = (TShortCut)(ushort)((ushort)Shift | 8192);
                else if (ConsumePrefix(ref Text, "^"))
                    Shift = (TShortCut)(ushort)((ushort)Shift | 16384);
                else if (ConsumePrefix(ref Text, MenuKeyCaps[16]))
                    Shift = (TShortCut)(ushort)((ushort)Shift | 16384);
                else if (ConsumePrefix(ref Text, MenuKeyCaps[17]))
                    Shift = (TShortCut)(ushort)((ushort)Shift | 32768);
                else
                    break;                
            }
            // Text that is empty after stripping, or that matches no key, returns 0.
            if (!string.IsNullOrEmpty(Text))
            {
                // The key is found by brute force: each code from 8 through 597 is formatted with
                // ShortCutToText and compared case-insensitively. The first match wins. For
                // example, "^A" strips "^" (Ctrl, 16384), leaves "A", matches code 65 and returns
                // 16449.
                I = (TShortCut)8;
                do
                {
                    Equal = SysUtils.WideCompareText(Text, ShortCutToText(I));
                    if (Equal == 0)
                    {
                        Result = (TShortCut)((ushort)I | (ushort)Shift);
                        break; 
                    }
                    {
                        I = (TShortCut)(ushort)((ushort)I + 1);
                    }
                }
                while (I != (TShortCut)598);
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static ushort UniqueCommand()
        {
            ushort Result;
            // The bit index from CommandPool.OpenBit is set before it is returned, which marks
            // that command number as taken in the pool.
            Result = (ushort)CommandPool.OpenBit();
            CommandPool.set_Bits((int)Result, true);
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static bool ProcessGroupItems(ref MenuIterationState State, ref int I, TMenuItem MenuItem, TIterator AFunc)
    	{
    	    TMenuItem Item;
            bool Result = false;
            if(MenuItem != null)
            {
                while (!Result && I < MenuItem.Count)
                {
                    Item = MenuItem[I];
                    // An item whose GroupIndex is above the group being handled ends the run.
                    if ((int)Item.GroupIndex > (int)State.IIndex) break;
                    Result = State.Func.Invoke(Item);
                    I = I + 1;
                }
            }
        	return Result;
    	}

        //----------------------------------------------------------------------------------------
        internal static void IterateMenus(TIterator Func, TMenuItem Menu1, TMenuItem Menu2)
    	{
            MenuIterationState temp;
            temp.Func = Func;
            int C1,C2;
            int I1=0;
            int I2=0;
            C1=0;
            C2=0;
            if(Menu1!=null) C1=Menu1.Count;
            if (Menu2 != null) C2 = Menu2.Count;
            byte GI1;
            bool Abort = false;
            // Merges the two lists group by group. Each round takes the lower GroupIndex from the
            // two current items, Menu1 winning ties, and handles that run. Both cursors then skip
            // items at or below that group, so Menu1's group replaces Menu2's group with the same
            // number. Example: Menu1 groups [0,2] and Menu2 groups [0,1,3] are visited as 0 from
            // Menu1, 1 from Menu2, 2 from Menu1 and 3 from Menu2.
            while (!Abort && (I1 < C1 || I2 < C2))
            {
                // 255 stands for an exhausted list, so the other list's current item has the lower
                // or equal group index.
                temp.IIndex = 255;
                GI1 = 255;
                if (I1 < C1) temp.IIndex = Menu1[I1].GroupIndex;
                if (I2 < C2) GI1 = Menu2[I2].GroupIndex;
                // When Func returns true the outer loop ends after this round's cursor skips.
                if((int)temp.IIndex <= (int)GI1)
                    Abort = Menus.ProcessGroupItems(ref temp,ref I1, Menu1, temp.Func);
                else
                {
                    temp.IIndex = GI1;
                    Abort = Menus.ProcessGroupItems(ref temp,ref I2, Menu2, temp.Func);
                }
                while (I1 < C1 && (int)Menu1[I1].GroupIndex <= (int)temp.IIndex) I1++;
                while (I2 < C2 && (int)Menu2[I2].GroupIndex <= (int)temp.IIndex) I2++;
            }
    	}

        //----------------------------------------------------------------------------------------
        internal static unsafe void DoDrawVistaText(TMenuItem MenuItem, TCanvas ACanvas, string ACaption, ref TRect Rect, bool Selected, int Flags)
        {
            TMenu Menu;
            string Text;
            // dwSize must hold the structure size for the themed call.
            DTTOPTS Options = new DTTOPTS();
            Options.dwSize = (uint)sizeof(DTTOPTS);
            Options.dwFlags = 8193;
            if ((Flags & 1024) == 1024) Options.dwFlags = Options.dwFlags | 512;
            // The text colour comes from the canvas font, converted to RGB.
            Options.crText = (uint)Graphics.ColorToRGB(ACanvas.Font.Color);
            Menu = MenuItem.GetParentMenu();
            // In right-to-left menus Flags gains the 2 and 131072 bits before drawing.
            if (Menu != null && Menu.IsRightToLeft())
            {
                if ((Flags & 0) == 0) Flags = Flags & ~0 | 2;
                    else if ((Flags & 2) == 2) Flags = Flags & ~2 | 0;
                Flags |= 131072;
            }
            // When Flags carries 1024, an empty caption, or one that is only "&", gets a trailing
            // space. The themed call then receives at least one character that is not a hotkey
            // marker.
            Text = ACaption;
            if ((Flags & 1024) != 0)
                if (string.IsNullOrEmpty(Text) || Text[0] == '&' && Text.Length == 1) Text = Text + " ";
            // A clear brush keeps the text call from painting over the background.
            ACanvas.Brush.Style = TBrushStyle.bsClear;
            if (MenuItem.Default) ACanvas.Font.Style = ACanvas.Font.Style | TFontStyles.fsBold;
            // The default item is drawn in bold. Enabled picks entry 1 or 0 of ItemTextStates as
            // the part state.
            UxTheme.DrawThemeTextEx(Themes.ThemeServices()[TThemedElement.teMenu], ACanvas.Handle, 14, (int)ItemTextStates[(MenuItem.Enabled) ? 1 : 0],
                                    Text, (Text != null) ? Text.Length : 0, (uint)Flags, ref Rect, ref Options);
        }

        //----------------------------------------------------------------------------------------
        internal static bool UpdateItem(TMenuItem MenuItem)
        {
            bool Result = false;
            // UpdateItem passes itself as the iterator, so every item of the merged menu and of
            // this item's own list is updated recursively. Where groups overlap, FMerged comes
            // first and wins.
            IterateMenus(new TIterator(UpdateItem), MenuItem.FMerged, MenuItem);
            // Once the subitems are handled, the item reports itself as changed with the third
            // argument set to true.
            MenuItem.SubItemChanged(MenuItem, MenuItem, true);
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static bool ImageEqual(byte[] OldImage, byte[] NewImage)
        {
            int I, L;
            bool Result = false;
            // Null counts as length 0, so two null images are equal. Arrays of equal length are
            // then compared byte by byte.
            if (((OldImage!=null)?OldImage.Length:0) - 1 == ((NewImage!=null)?NewImage.Length:0) - 1)
            {
                Result = true;
                for(I = 0, L = ((OldImage!=null)?OldImage.Length:0) - 1; I <= L; I++)
                    if (OldImage[I] != NewImage[I])
                    {
                        Result = false;
                        break;
                    }
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        internal static void InsertOwnedItems(ref MenuInsertContext Context, TMenuItem Item)
        {
            int I, D;
            // An item with no owner gets the menu's owner. An item that already has one keeps it,
            // but its children are still walked.
            if (TComponentHelper.get_Owner(Item) == null) TComponentHelper.InsertComponent(TComponentHelper.get_Owner(Context.AMenu), Item);
            I = 0; D = Item.Count - 1;
            // Recurses into every child, so a whole tree built by NewSubMenu ends up owned.
            if (D >= I)
                do
                {
                    InsertOwnedItems(ref Context,Item[I]);
                    {I = I + 1;}
                }
                while (I != D + 1);
        }

        //----------------------------------------------------------------------------------------
        internal static void InitMenuItems(TMenu AMenu, params TMenuItem[] Items)
        {
            MenuInsertContext temp;
            temp.AMenu = AMenu;
            int I, D;
            I = 0; D = ((Items!=null)?Items.Length:0) - 1;
            if (D >= I)
                do
                {
                    // Ownership is set before the item is added to the menu's item list. A null or
                    // empty Items array adds nothing.
                    InsertOwnedItems(ref temp,Items[I]);
                    temp.AMenu.FItems.Add(Items[I]);
                    {I = I + 1;}
                }
                while (I != D + 1);
        }

        //----------------------------------------------------------------------------------------
        public static TMainMenu NewMenu(Component Owner, string AName, params TMenuItem[] Items)
        {
            TMainMenu Result;
            // The menu is named and filled through InitMenuItems, so its items take the owner
            // passed in here.
            Result = new TMainMenu(Owner);
            Result.Name = AName;
            InitMenuItems(Result,Items);
            return Result;	
        }

        //----------------------------------------------------------------------------------------
        public static TPopupMenu NewPopupMenu(Component Owner, string AName, TPopupAlignment Alignment,
                                              bool AutoPopup, params TMenuItem[] Items)
        {
            TPopupMenu Result;
            Result = new TPopupMenu(Owner);
            Result.Name = AName;
            Result.AutoPopup = AutoPopup;
            Result.Alignment = Alignment;
            // AutoPopup and Alignment are set before the items are added.
            InitMenuItems(Result,Items);
            return Result;	
        }

        //----------------------------------------------------------------------------------------
        public static TMenuItem NewSubMenu(string ACaption, THelpContext hCtx, 
                                           string AName, TMenuItem[] Items, bool AEnabled = true)
        {
            int I, D;
            // The submenu item is created with no owner, and InitMenuItems gives it one later.
            // Children are added in array order before the caption and other properties are set.
            TMenuItem Result = new TMenuItem(null);
            I = 0;
            D = ((Items!=null)?Items.Length:0) - 1;
            if (D >= I)
                do
                {
                    Result.Add(Items[I]);
                    {I = I + 1;}
                }
                while (I != D + 1);
            Result.Caption = ACaption;
            Result.HelpContext = hCtx;
            Result.Name = AName;
            Result.Enabled = AEnabled;
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static TMenuItem NewItem(string ACaption, TShortCut AShortCut, bool AChecked, 
            bool AEnabled, TNotifyEvent AOnClick, THelpContext hCtx, string AName)
        {
            // Items are created unowned, like NewSubMenu, so InitMenuItems can give them the
            // menu's owner.
            TMenuItem Result = new TMenuItem(null);
            Result.Caption = ACaption;
            Result.ShortCut = AShortCut;
            Result.set_OnClick(AOnClick);
            Result.HelpContext = hCtx;
            Result.Checked=AChecked;
            Result.Enabled = AEnabled;
            Result.Name = AName;
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static TMenuItem NewLine()
        {
            TMenuItem Result = new TMenuItem(null);
            // A caption of "-" makes the item a separator line.
            Result.Caption = cLineCaption.ToString();
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static void DrawMenuItem(TMenuItem MenuItem, TCanvas ACanvas, TRect ARect, TOwnerDrawState State)
        {
            int Tmp;
            bool IsWinXPUp;
            bool TopLevel;
            // Versions above 4.0 count as newer. They change how selected top-level main menu
            // items and inactive items are coloured.
            if ((SysUtils.Win32MajorVersion > 4) || (SysUtils.Win32MajorVersion == 4 && SysUtils.Win32MinorVersion > 0)) Tmp = 1;
                else Tmp = 0;
            IsWinXPUp = Tmp != 0;
            TopLevel = MenuItem.GetParentComponent() is TMainMenu;
            // Selected items get highlight colours, except a top-level item of a TMainMenu on a
            // newer version, which falls through to the other branches.
            if ((State & TOwnerDrawState.odSelected) != 0 && (!TopLevel || TopLevel && !IsWinXPUp))
            {
                ACanvas.Brush.Color = Graphics.clHighlight;
                ACanvas.Font.Color = Graphics.clHighlightText;
            }
            else
                if (IsWinXPUp && (State & TOwnerDrawState.odInactive) != 0)
                    {
                        ACanvas.Brush.Color = Graphics.clMenu;
                        // An inactive item is drawn in grey text on the menu colour.
                        ACanvas.Font.Color = Graphics.clGrayText;
                    }
                    else
                    {
                        ACanvas.Brush.Color = Graphics.clMenu;
                        ACanvas.Font.Color = Graphics.clMenuText;
                    }
            // After the canvas colours are set, the actual painting is left to the item, which is
            // told whether it sits at the top level.
            MenuItem.AdvancedDrawItem(ACanvas, ARect, State, TopLevel);
        }

        //----------------------------------------------------------------------------------------
        public static string StripHotkey(string Text)
        {
            int I;
            string Result = Text;
            I = 1;
            while (I <= ((Result != null) ? Result.Length : 0))
            {
                // Each '&' is removed and the loop then steps past the character after it, so "&&"
                // leaves one literal '&'.
                if (Result[I-1] == '&')
                {
                    // On far-East locales a hotkey written as "(&X)" after other text is removed
                    // whole: four characters from the '(' onwards. The length check ensures that
                    // the ')' position exists.
                    if (SysUtils.SysLocale.FarEast && I > 1 &&
                        Result.Length - I >= (int)2 && Result[I-1-1] == '(' && Result[I+2-1] == ')')
                        Elrevia.Delphi.Units.System.Delete(ref Result,I-1,4);
                    else
                        Elrevia.Delphi.Units.System.Delete(ref Result,I,1);
                }
                // The index moves on after every character, including right after a deletion.
                I += 1;
            }
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static string GetHotkey(string Text)
        {
            int I, L;
            string Result = "";
            I = 1;
            L = (Text != null) ? Text.Length : 0;
            if (I <= L)
                do
                {
                    // A '&' counts only when another character follows it. That character is then
                    // skipped by the extra increment.
                    if (Text[I-1] == '&' && L - I >= (int)1)
                    {
                        I = I + 1;
                        // A doubled "&&" is a literal ampersand and sets no hotkey. Later markers
                        // overwrite earlier ones, so "&A&B" yields "B" and "&File" yields "F".
                        if (Text[I-1] != '&') Result = Text[I-1].ToString();
                    }
                    {I = I + 1;}
                }
                while (I <= L);
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static bool SameCaption(string Text1, string Text2)
        {
            bool Result;
            string S1=StripHotkey(Text1);
            string S2=StripHotkey(Text2);
            // Hotkey markers are removed and the case is ignored, so "&File" and "file" are the
            // same caption.
            Result = SysUtils.WideCompareText(S1, S2) == 0;
            return Result;
        }

        //----------------------------------------------------------------------------------------
        public static void InitializeState()
        {
            // Registers TMenuItem, then creates the command pool, popup list and shortcut stack
            // that the static fields expose.
            Classes.RegisterClass((ClassFactoryBase)TMenuItem.ClassReference.Instance);
            CommandPool = new TBits();
            PopupList = new TPopupList();
            ShortCutItems = new TMenuItemStack();
        }
    }
}

using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The ComCtrls unit's tool bar tables, messages and menu hooks, which the tool bar and tool
    /// button read under these names (the flat Units/ComCtrls.cs, another translation, holds the
    /// tables and FindNextMenuButton; the hooks are in no file and are written from their callers):
    /// while a tool bar runs its menu loop (InitMenu .. CancelMenu) a press of a mouse button in
    /// another window ends the loop; while a button's drop-down menu is open (a menu-bar style
    /// button) the left and right keys, or the mouse over another such button, close it and
    /// switch to the next button (MenuButtonSwitched, MenuButtonIndex).
    /// </summary>
    public partial class Unit
    {
        internal const int ComCtlVersionIE3 = 0x00040046;
        internal const int ComCtlVersionIE4 = 0x00040047;
        internal const int ComCtlVersionIE401 = 0x00040048;
        internal const int ComCtlVersionIE5 = 0x00050050;
        internal const int ComCtlVersionIE501 = 0x00050051;

        // The Unicode forms of the tool bar messages that carry text.
        internal const int TB_SETBUTTONINFO = 1088;
        internal const int TB_INSERTBUTTON = 1091;
        internal const int TB_SAVERESTORE = 1100;
        internal const int TB_ADDSTRING = 1101;

        /// <summary>TToolButtonState's native bits: checked, pressed, enabled, hidden, indeterminate, wrap, ellipses, marked.</summary>
        internal static readonly ushort[] ButtonStates = { 1, 2, 4, 8, 16, 32, 64, 128 };
        /// <summary>TToolButtonStyle's native styles: button, check, drop-down, separator, divider (a separator), auto size.</summary>
        internal static readonly ushort[] ButtonStyles = { 0, 2, 8, 1, 1, 64 };
        /// <summary>Pressing a button down: TB_PRESSBUTTON, or TB_CHECKBUTTON for a check button.</summary>
        internal static readonly int[] ButtonStateMessages = { 1027, 1026 };
        internal static readonly uint[] FlatStyles = { 0, 0x800 };          // TBSTYLE_FLAT
        internal static readonly uint[] ListStyles = { 0, 0x1000 };         // TBSTYLE_LIST
        internal static readonly uint[] TransparentStyles = { 0, 0x8000 };  // TBSTYLE_TRANSPARENT
        internal static readonly uint[] CustomizeStyles = { 0, 0x20 };      // CCS_ADJUSTABLE
        internal static readonly uint[] ThemedStyles = { 0, 0x800 };        // a themed bar draws flat

        internal static TToolBar MenuToolBar;
        internal static TToolBar HookedToolBar;
        internal static int MenuButtonIndex;
        internal static bool MenuButtonSwitched;
        static uint ToolMenuHook, ToolMenuKeyHook;
        static readonly TFNHookProc ToolMenuHookProc = ToolMenuGetMsgHook;
        static readonly TFNHookProc ToolMenuKeyHookProc = ToolMenuKeyMsgHook;

        internal static void InitToolMenuHooks()
        {
            if (ToolMenuHook == 0)
                ToolMenuHook = Elrevia.Vcl.Windows.Unit.SetWindowsHookEx(3 /*WH_GETMESSAGE*/, ToolMenuHookProc, 0, Elrevia.Vcl.Windows.Unit.GetCurrentThreadId());
        }

        internal static void ReleaseToolMenuHooks()
        {
            if (ToolMenuHook != 0)
                Elrevia.Vcl.Windows.Unit.UnhookWindowsHookEx(ToolMenuHook);
            ToolMenuHook = 0;
            HookedToolBar = null;
        }

        internal static void InitToolMenuKeyHooks()
        {
            MenuButtonSwitched = false;
            if (ToolMenuKeyHook == 0)
                ToolMenuKeyHook = Elrevia.Vcl.Windows.Unit.SetWindowsHookEx(-1 /*WH_MSGFILTER*/, ToolMenuKeyHookProc, 0, Elrevia.Vcl.Windows.Unit.GetCurrentThreadId());
        }

        internal static void ReleaseToolMenuKeyHooks()
        {
            if (ToolMenuKeyHook != 0)
                Elrevia.Vcl.Windows.Unit.UnhookWindowsHookEx(ToolMenuKeyHook);
            ToolMenuKeyHook = 0;
            MenuToolBar = null;
        }

        static int ToolMenuGetMsgHook(int Code, int WParam, int LParam)
        {
            if (Code == 0 /*HC_ACTION*/ && HookedToolBar != null)
            {
                tagMSG Msg = (tagMSG)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagMSG));
                bool Press = Msg.message == 0x201 || Msg.message == 0x204 || Msg.message == 0x207 || Msg.message == 0xA1 || Msg.message == 0xA4;
                if (Press && (!HookedToolBar.HandleAllocated() || Msg.hwnd != HookedToolBar.Handle))
                    HookedToolBar.CancelMenu();
            }
            return Elrevia.Vcl.Windows.Unit.CallNextHookEx(ToolMenuHook, Code, WParam, LParam);
        }

        static int ToolMenuKeyMsgHook(int Code, int WParam, int LParam)
        {
            if (Code == 2 /*MSGF_MENU*/ && MenuToolBar != null)
            {
                tagMSG Msg = (tagMSG)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagMSG));
                TToolButton Next = null;
                if (Msg.message == 0x100 /*WM_KEYDOWN*/ && (Msg.wParam == 37 || Msg.wParam == 39))
                    Next = FindNextMenuButton((Msg.wParam == 39) != MenuToolBar.UseRightToLeftAlignment());
                else if (Msg.message == 0x200 /*WM_MOUSEMOVE*/ && MenuToolBar.HandleAllocated())
                {
                    Elrevia.Vcl.Types.TPoint P = MenuToolBar.ScreenToClient(Msg.pt);
                    for (int I = 0; I < MenuToolBar.ButtonCount; I++)
                    {
                        TToolButton B = MenuToolBar[I];
                        if (I != MenuButtonIndex && B.Visible && B.Enabled && B.Grouped && P.X >= B.Left && P.X < B.Left + B.Width && P.Y >= B.Top && P.Y < B.Top + B.Height)
                            Next = B;
                    }
                }
                if (Next != null && Next.Index != MenuButtonIndex)
                {
                    MenuButtonIndex = Next.Index;
                    MenuButtonSwitched = true;
                    Elrevia.Vcl.Windows.Unit.SendMessage(Msg.hwnd, 0x1F /*WM_CANCELMODE*/, 0, 0);
                    return 1;
                }
            }
            return Elrevia.Vcl.Windows.Unit.CallNextHookEx(ToolMenuKeyHook, Code, WParam, LParam);
        }

        /// <summary>
        /// Walks the buttons of MenuToolBar cyclically from MenuButtonIndex, wrapping at both ends.
        /// The starting button is tested last. Only a button that is visible, enabled and grouped
        /// is returned, and null is returned when none qualifies or there is no menu toolbar.
        /// </summary>
        internal static TToolButton FindNextMenuButton(bool Forward)
        {
            TToolButton result;
            int I;
            TToolBar Bar = MenuToolBar;
            if (Bar != null)
            {
                int Initial = MenuButtonIndex;
                I = Initial;
                int Count = Bar.ButtonCount;
                if (Forward)
                {
                    do
                    {
                        if (I == (Count - 1))
                        {
                            I = 0;
                        }
                        else
                        {
                            I = I + 1;
                        }

                        result = Bar[I];
                        if (result.Visible && result.Enabled && result.Grouped)
                        {
                            return result;
                        }
                    }
                    while (I != Initial);
                }
                else
                {
                    do
                    {
                        if (I == 0)
                        {
                            I = Count - 1;
                        }
                        else
                        {
                            I = I - 1;
                        }

                        result = Bar[I];
                        if (result.Visible && result.Enabled && result.Grouped)
                        {
                            return result;
                        }
                    }
                    while (I != Initial);
                }
            }

            result = null;
            return result;
        }
    }
}

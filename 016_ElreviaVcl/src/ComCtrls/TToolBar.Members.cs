using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>What the tool bar's members call and no file held, written from them.</summary>
    public partial class TToolBar
    {
        /// <summary>
        /// Sends the bar a message whose LParam is a string (TB_ADDSTRING: the caption, ended by
        /// two nulls as the message reads a list of strings); the native copy lives for the call.
        /// </summary>
        internal int Perform(uint Msg, int WParam, string LParam)
        {
            IntPtr Buffer = Marshal.StringToHGlobalUni((LParam ?? "") + "\0");
            try
            {
                return Perform(Msg, WParam, (int)Buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(Buffer);
            }
        }

        /// <summary>
        /// A press on a button with a menu: a menu-bar button (grouped, on a bar with menu
        /// buttons) starts the bar's menu loop from it; any other opens its drop-down.
        /// </summary>
        private static void OpenToolbarMenu(TToolBar ToolBar, TToolButton Button)
        {
            if (Button.Grouped && HasMenuButtons(ToolBar))
                ToolBar.TrackMenu(Button);
            else
                ToolBar.CheckMenuDropdown(Button);
        }
    }
}

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The form class a floating control is put in (the tool bar floats in a tool dock form).</summary>
        public TWinControl.ga FloatingDockSiteClass { get; set; }
    }
}

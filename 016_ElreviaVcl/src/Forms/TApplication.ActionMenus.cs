using Elrevia.Vcl.Controls;
using Elrevia.Vcl.MultiMon;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Forms
{
    /// <summary>What the action menus' loop (018) asks of the application while a menu is open.</summary>
    public partial class TApplication
    {
        /// <summary>
        /// A key message (WM_KEYDOWN ... WM_SYSDEADCHAR) that the control of its window takes as its
        /// key notification (CN_BASE + the message) and answers.
        /// </summary>
        public bool IsKeyMsg(ref tagMSG Msg)
        {
            if (Msg.message < 0x100 || Msg.message > 0x108) return false;
            TWinControl Wnd = Elrevia.Vcl.Controls.Unit.FindControl(Msg.hwnd);
            return Wnd != null && Wnd.Perform(0xBC00 + Msg.message, Msg.wParam, Msg.lParam) != 0;
        }

        /// <summary>An MDI child's system key (Ctrl+F4 ...) while the main form is an MDI frame with an active child: sent to that child.</summary>
        public bool IsMDIMsg(ref tagMSG Msg)
        {
            if (FMainForm == null || FMainForm.FormStyle != TFormStyle.fsMDIForm || FMainForm.ActiveMDIChild == null) return false;
            if (Msg.message != 0x104 && Msg.message != 0x105) return false;
            return FMainForm.ActiveMDIChild.Perform(Msg.message, Msg.wParam, Msg.lParam) != 0;
        }
    }

    public partial class TMonitor
    {
        /// <summary>The monitor's work area: its bounds less the task bar.</summary>
        public TRect WorkareaRect
        {
            get
            {
                tagMONITORINFO info = new tagMONITORINFO();
                info.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagMONITORINFO));
                Elrevia.Vcl.MultiMon.Unit.GetMonitorInfo(FHandle, ref info);
                return info.rcWork;
            }
        }
    }

    public partial class TScreen
    {
        /// <summary>The monitor that holds most of a screen rectangle; where none does, the one MonitorDefault names.</summary>
        public TMonitor MonitorFromRect(TRect Rect, TMonitorDefaultTo MonitorDefault)
        {
            int Handle = Elrevia.Vcl.MultiMon.Unit.MonitorFromRect(Rect, MonitorDefaultFlags[(int)MonitorDefault]);
            return Handle == 0 ? null : new TMonitor(Handle);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Vcl.MultiMon;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// A display monitor: its handle and the bounds GetMonitorInfo gives for it, which the common
    /// dialogs centre themselves on.
    /// </summary>
    public partial class TMonitor
    {
        internal int FHandle;

        public TMonitor([HMONITOR] int Handle)
        {
            FHandle = Handle;
        }

        [return: HMONITOR]
        public int Handle { get { return FHandle; } }

        public TRect BoundsRect
        {
            get
            {
                tagMONITORINFO info = new tagMONITORINFO();
                info.cbSize = (uint)Marshal.SizeOf(typeof(tagMONITORINFO));
                Elrevia.Vcl.MultiMon.Unit.GetMonitorInfo(FHandle, ref info);
                return info.rcMonitor;
            }
        }

        public int Left { get { return BoundsRect.Left; } }
        public int Top { get { return BoundsRect.Top; } }
        public int Width { get { TRect r = BoundsRect; return r.Right - r.Left; } }
        public int Height { get { TRect r = BoundsRect; return r.Bottom - r.Top; } }
    }

    public partial class TScreen
    {
        /// <summary>The monitor at Index, in the order EnumDisplayMonitors gives them.</summary>
        public TMonitor get_Monitors(int Index)
        {
            List<int> handles = new List<int>();
            TMonitorEnumProc proc = delegate(IntPtr hm, IntPtr dc, ref TRect r, IntPtr l) { handles.Add((int)hm); return true; };
            Elrevia.Vcl.MultiMon.Unit.EnumDisplayMonitors(0, IntPtr.Zero, proc, 0);
            GC.KeepAlive(proc);
            return new TMonitor(handles[Index]);
        }
    }

    public partial class TCustomForm
    {
        /// <summary>The monitor that holds most of the form (MONITOR_DEFAULTTONEAREST).</summary>
        public TMonitor Monitor
        {
            get { return new TMonitor(Elrevia.Vcl.MultiMon.Unit.MonitorFromWindow(Handle, 2)); }
        }
    }

    public partial class TApplication
    {
        internal uint FDialogHandle;

        /// <summary>The modeless dialog (the find and replace dialogs) whose messages the loop hands to IsDialogMessage.</summary>
        public uint DialogHandle
        {
            get { return FDialogHandle; }
            set { FDialogHandle = value; }
        }

        /// <summary>Set by a host (the designer's environment) that answers for the main and the active form's window.</summary>
        public TGetHandleEvent OnGetMainFormHandle;
        public TGetHandleEvent OnGetActiveFormHandle;

        /// <summary>The active form's window as the host's OnGetActiveFormHandle gives it, else the
        /// screen's active form's, 0 when no form is active or its window is not made yet.</summary>
        public uint ActiveFormHandle
        {
            get
            {
                uint handle = 0;
                if (OnGetActiveFormHandle != null) OnGetActiveFormHandle(ref handle);
                if (handle != 0) return handle;
                TCustomForm form = Unit.Screen != null ? Unit.Screen.ActiveForm : null;
                return form != null && form.HandleAllocated() ? form.Handle : 0u;
            }
        }
    }
}

/*
 * Tracks mouse and wheel capabilities and exposes the cursor position and mouse capture. The
 * constructor sets drag defaults, decides from the platform and its version whether wheel support
 * is native, and calls SettingChanged(0) to read the current state. Native support reads wheel
 * presence and scroll lines from system metrics and parameters. Otherwise HwndMSWheel supplies a
 * wheel window, registered message numbers and the scroll lines. SettingChanged later refreshes
 * either all of this or just the scroll lines.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.Controls
{
    public class TMouse : IDisposable
    {
        [Browsable(false)]
        public bool DragImmediate
        {
            get
            {
                return FDragImmediate;
            }
            set
            {
                FDragImmediate = value;
            }
        }

        [Browsable(false)]
        public int DragThreshold
        {
            get
            {
                return FDragThreshold;
            }
            set
            {
                FDragThreshold = value;
            }
        }

        [Browsable(false)]
        public bool MousePresent
        {
            get
            {
                return FMousePresent;
            }
        }

        [Browsable(false)]
        public Elrevia.Vcl.Types.TPoint CursorPos
        {
            get
            {
                return GetCursorPos();
            }
            set
            {
                SetCursorPos(value);
            }
        }

        [Browsable(false)]
        public uint Capture
        {
            [return: HWND]
            get { return GetCapture(); }
            [param: In]
            [param: HWND]
            set { SetCapture(value); }
        }

        [Browsable(false)]
        public bool IsDragging
        {
            get
            {
                return GetIsDragging();
            }
        }

        /// <summary>
        /// Only GetRegisteredData fills FWheelMessage, so with native wheel support this stays 0.
        /// </summary>
        [Browsable(false)]
        public uint RegWheelMessage
        {
            get
            {
                return FWheelMessage;
            }
        }

        [Browsable(false)]
        public bool WheelPresent
        {
            get
            {
                return FWheelPresent;
            }
        }

        [Browsable(false)]
        public int WheelScrollLines
        {
            get
            {
                return FScrollLines;
            }
        }

        internal void UpdateMousePresent()
        {
            FMousePresent = (Elrevia.Vcl.MultiMon.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_MOUSEPRESENT) != 0);
        }

        internal void GetNativeData()
        {
            FWheelPresent = (Elrevia.Vcl.MultiMon.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_MOUSEWHEELPRESENT) != 0);
            if (FWheelPresent)
                Elrevia.Vcl.Windows.Unit.SystemParametersInfo(Elrevia.Vcl.Windows.Unit.SPI_GETWHEELSCROLLLINES, 0, ref FScrollLines, 0);
        }

        /// <summary>
        /// Wheel presence here depends only on whether a wheel message number came back; the
        /// LongBool output is discarded.
        /// </summary>
        internal void GetRegisteredData()
        {
            LongBool lBool = default(LongBool);
            FWheelHwnd = Elrevia.Vcl.Windows.Unit.HwndMSWheel(ref FWheelMessage, ref FWheelSupportMessage, ref FScrollLinesMessage, ref lBool, ref FScrollLines);
            FWheelPresent = (FWheelMessage != 0);
        }

        /// <summary>
        /// The system call's result goes through Win32Check before the point is returned.
        /// </summary>
        internal Elrevia.Vcl.Types.TPoint GetCursorPos()
        {
            Elrevia.Vcl.Types.TPoint p;
            Elrevia.Vcl.Units.SysUtils.Win32Check(Elrevia.Vcl.Windows.Unit.GetCursorPos(out p));
            return p;
        }

        internal void SetCursorPos(Elrevia.Vcl.Types.TPoint p)
        {
            Elrevia.Vcl.Units.SysUtils.Win32Check(Elrevia.Vcl.Windows.Unit.SetCursorPos(p.X,p.Y));
        }

        [return: HWND]
        internal uint GetCapture()
        {
            return Elrevia.Vcl.Windows.Unit.GetCapture();
        }

        /// <summary>
        /// Does nothing when h already holds capture; a value of 0 releases capture instead of
        /// assigning it.
        /// </summary>
        internal void SetCapture([In][HWND] uint h)
        {
            if (Capture != h)
            {
                if (h == 0)
                    Elrevia.Vcl.Windows.Unit.ReleaseCapture();
                else
                    Elrevia.Vcl.Windows.Unit.SetCapture(h);
            }
        }

        internal bool GetIsDragging()
        {
            // Dragging is inferred from the unit's drag operation being set.
            return Unit.ActiveDrag != TDragOperation.dopNone;
        }

        /// <summary>
        /// Native support needs the NT platform at major version 4 or later, or the Windows
        /// platform at 4.10 or later. For example, 4.0 on the Windows platform fails and
        /// SettingChanged uses registered messages.
        /// </summary>
        public TMouse()
        {
            FDragImmediate = true;
            FDragThreshold = 5;
            FNativeWheelSupport =
                (Elrevia.Vcl.Units.SysUtils.Win32Platform == Elrevia.Vcl.Windows.Unit.VER_PLATFORM_WIN32_NT &&
                 Elrevia.Vcl.Units.SysUtils.Win32MajorVersion >= 4) ||
                (Elrevia.Vcl.Units.SysUtils.Win32Platform == Elrevia.Vcl.Windows.Unit.VER_PLATFORM_WIN32_WINDOWS &&
                 (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion > 4 ||
                  (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion == 4 && Elrevia.Vcl.Units.SysUtils.Win32MinorVersion >= 10)));
            SettingChanged(0);
        }

        #region IDisposable Members

        /// <summary>
        /// Releases any capture through the Capture setter once; later calls are ignored.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Capture = 0;
                Disposed_ = true;
   	        }
        }
        #endregion

        /// <summary>
        /// Setting 0 re-reads mouse presence and all wheel data. Setting 104 refreshes only the
        /// scroll lines, and only when a wheel is present, sending FScrollLinesMessage to the wheel
        /// window when support is not native. Other values are ignored.
        /// </summary>
        public void SettingChanged(int Setting)
        {
            switch (Setting)
            {
                case 0:
                    UpdateMousePresent();
                    if (!FNativeWheelSupport)
                        GetRegisteredData();
                    else
                        GetNativeData();
                    break;
                case 104:
                    if (FWheelPresent)
                    {
                        if (FNativeWheelSupport)
                            Elrevia.Vcl.Windows.Unit.SystemParametersInfo(Elrevia.Vcl.Windows.Unit.SPI_GETWHEELSCROLLLINES, 0, ref FScrollLines, 0);
                        else
                            FScrollLines = Elrevia.Vcl.Windows.Unit.SendMessage(FWheelHwnd, FScrollLinesMessage, 0, 0);
                    }
                    break;
            }
        }

        internal bool FDragImmediate;

        internal int FDragThreshold;

        internal bool FMousePresent;

        /// <summary>
        /// Set once in the constructor; it decides which path SettingChanged takes.
        /// </summary>
        internal bool FNativeWheelSupport;

        internal int FScrollLines;

        internal uint FScrollLinesMessage;

        /// <summary>
        /// Wheel window for registered messages, filled only by GetRegisteredData.
        /// </summary>
        internal uint FWheelHwnd;

        internal uint FWheelMessage;

        internal bool FWheelPresent;

        internal uint FWheelSupportMessage;

        protected internal bool Disposed_;
    }
}

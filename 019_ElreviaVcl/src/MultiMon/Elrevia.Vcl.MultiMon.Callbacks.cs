/*
 * Declares the monitor enumeration callback, which receives a monitor handle, a device context, a
 * rectangle by ref and a pointer-sized value.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.MultiMon
{
public delegate bool TMonitorEnumProc([HMONITOR] IntPtr hm, [HDC] IntPtr dc, ref TRect r, IntPtr l);
} // Elrevia.Vcl.MultiMon

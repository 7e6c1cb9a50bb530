/*
 * Declares the gdi32 and winspool imports a printer needs. These give a device or information
 * context for a named printer, the document and page brackets around drawing, an abort callback,
 * and the default printer's name. A print job runs StartDoc, then StartPage and EndPage around
 * each page, then EndDoc, or AbortDoc to cancel. The int results are positive on success and zero
 * or below on failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    // The printing imports that 016's TPrinter calls (device contexts of a printer, documents and
    // pages, the default printer), written from the Win32 headers.
    public partial class Unit
    {
        [DllImport("gdi32.dll", EntryPoint = "CreateDC", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HDC]
        public static extern uint CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        /// <summary>
        /// Unlike CreateDC, the context it gives can answer questions about the device but cannot
        /// be drawn on.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateIC", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HDC]
        public static extern uint CreateIC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpdvmInit);

        /// <summary>
        /// On success returns the print job's number, which is greater than zero.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "StartDoc", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int StartDoc([HDC] uint DC, ref _DOCINFO p2);

        [DllImport("gdi32.dll", EntryPoint = "EndDoc", SetLastError = true)]
        public static extern int EndDoc([HDC] uint DC);

        [DllImport("gdi32.dll", EntryPoint = "AbortDoc", SetLastError = true)]
        public static extern int AbortDoc([HDC] uint DC);

        [DllImport("gdi32.dll", EntryPoint = "StartPage", SetLastError = true)]
        public static extern int StartPage([HDC] uint DC);

        [DllImport("gdi32.dll", EntryPoint = "EndPage", SetLastError = true)]
        public static extern int EndPage([HDC] uint DC);

        /// <summary>
        /// The delegate must stay referenced from managed code until the job ends, because GDI
        /// calls it during printing.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetAbortProc", SetLastError = true)]
        public static extern int SetAbortProc([HDC] uint DC, TFNAbortProc lpAbortProc);

        /// <summary>
        /// pcchBuffer carries the buffer size in characters. When the name does not fit, the call
        /// returns false and sets pcchBuffer to the size needed, so a caller can retry with a
        /// larger StringBuilder.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "GetDefaultPrinter", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetDefaultPrinter(StringBuilder pszBuffer, ref int pcchBuffer);
    }
}

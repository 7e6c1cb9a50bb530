using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.Imm
{
/// <summary>
/// The ANSI and wide variants below share this signature; the wide one's strings are UTF-16.
/// </summary>
public delegate int RegisterWordEnumProc(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);

public delegate int RegisterWordEnumProcA(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);

public delegate int RegisterWordEnumProcW([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lpReading, uint dwStyle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lpszString, IntPtr lpData);
} // Elrevia.Vcl.Imm

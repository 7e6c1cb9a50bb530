using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.Imm
{
/// <summary>
/// The ANSI and wide variants below share this exact signature.
/// </summary>
public delegate int RegisterWordEnumProc(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);

public delegate int RegisterWordEnumProcA(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);

public delegate int RegisterWordEnumProcW(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);
} // Elrevia.Vcl.Imm

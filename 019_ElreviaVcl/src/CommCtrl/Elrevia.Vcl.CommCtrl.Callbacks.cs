/*
 * Declares delegate signatures for property-sheet page adding and callbacks, and for list-view and
 * tree-view item comparers, with window handles passed as uint marked [HWND].
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.CommCtrl
{
public delegate LongBool LPFNADDPROPSHEETPAGE(IntPtr hPSP, int lParam);


public delegate LongBool LPFNADDPROPSHEETPAGES(IntPtr lpvoid, LPFNADDPROPSHEETPAGE pfn, int lParam);


public delegate int LPFNPSPCALLBACK([HWND] uint Wnd, int Msg, IntPtr PPSP);


public delegate int LPFNPSPCALLBACKA([HWND] uint Wnd, int Msg, IntPtr PPSP);


public delegate int LPFNPSPCALLBACKW([HWND] uint Wnd, int Msg, IntPtr PPSP);


/// <summary>
/// PFNLVCOMPARE and PFNTVCOMPARE have identical signatures, but as separate delegate types one
/// cannot be assigned to the other without wrapping.
/// </summary>
public delegate int PFNLVCOMPARE(int lParam1, int lParam2, int lParamSort);


public delegate int PFNPROPSHEETCALLBACK([HWND] uint Wnd, int Msg, IntPtr LParam);


public delegate int PFNTVCOMPARE(int lParam1, int lParam2, int lParamSort);

} // Elrevia.Vcl.CommCtrl

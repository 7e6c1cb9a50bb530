/*
 * Declares the common-dialog hook delegate, which takes a window handle and message parameters.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.CommDlg
{
public delegate uint TFNCommDlgHook([HWND] uint Wnd, uint Message, int wParam, int lParam);

} // Elrevia.Vcl.CommDlg

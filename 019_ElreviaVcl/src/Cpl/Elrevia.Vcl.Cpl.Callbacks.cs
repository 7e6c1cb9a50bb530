/*
 * Declares the control-panel applet entry delegate, which takes a message and two parameters.
 */
using System.Runtime.CompilerServices;
namespace Elrevia.Vcl.Cpl
{
public delegate int APPLET_PROC(int hwndCPl, uint uMsg, int lParam1, int lParam2);
} // Elrevia.Vcl.Cpl

/*
 * Declares a window message handler that takes its message by reference.
 */
using Elrevia.Vcl.Messages;
namespace Elrevia.Vcl.WinUtils
{
	public delegate void TWndMethod(ref TMessage Message);
}

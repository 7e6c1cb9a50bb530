/*
 * Key codes passed to IDesignSurfaceListener.Key, stored as one byte each.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.Designer
{
	public enum TDesignKeyCode : byte
	{
		dkDelete,
		dkLeft,
		dkUp,
		dkRight,
		dkDown,
		dkTab,
		dkEnter,
		dkEscape,
		dkChar
	}
}

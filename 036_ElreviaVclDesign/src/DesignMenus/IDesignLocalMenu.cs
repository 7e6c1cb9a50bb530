/*
 * Builds or shows a designer's local menu; the default for BuildLocalMenu allows all four
 * TLocalMenuTypes bits, which is 0x0F.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignMenus
{
	public interface IDesignLocalMenu
	{
		IPopupMenu BuildLocalMenu([DefaultParameterValue(TLocalMenuTypes.lmBase | TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent)] TLocalMenuTypes Allow);

		void InvokeLocalMenu(int X, int Y);
	}
}

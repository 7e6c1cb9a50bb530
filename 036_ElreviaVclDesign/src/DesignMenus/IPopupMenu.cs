/*
 * A menu that can pop up at X, Y and reports its popup component.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.Design.DesignMenus
{
	public interface IPopupMenu : IMenu
	{
		void Popup(int X, int Y);
		Component PopupComponent();
	}
}

/*
 * Builds a popup menu for the allowed local menu kinds, or opens one at point X, Y.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("70ED1A8D-6275-4BC8-813C-F6D9066FD6BB")]
	public interface IDesignLocalMenu
	{
		/// <summary>
		/// The metadata default combines all four menu kinds.
		/// </summary>
		IPopupMenu BuildLocalMenu([DefaultParameterValue(
			TLocalMenuTypes.lmBase | TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent)] TLocalMenuTypes Allow);
		
		void InvokeLocalMenu(int X, int Y);
	}
}

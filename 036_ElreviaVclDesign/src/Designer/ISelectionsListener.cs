/*
 * A callback that receives the ISelections object that changed.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Designer
{
	public interface ISelectionsListener
	{
		void SelectionChanged([In] ISelections Selections);
	}
}

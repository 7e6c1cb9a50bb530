/*
 * Drag outlines: add styled rectangles, change one by index, shift by DX, DY, finish.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	public interface IDragBoxes
	{
		int Add([In] TRect Rect, TDesignBoxStyle Style);
		void Change(int Index, [In] TRect New);
		void MoveBy(int DX, int DY);
		void Done();
	}
}

/*
 * Extends IDragBoxes with an Add overload carrying an IDragImage, and with CancelDrag.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("D09A9465-C694-4A0A-9090-EC7C07677F31")]
	public interface IDragBoxesEx : IDragBoxes
	{
		int Add([In] TRect Rect, [In] IDragImage DragImage, TDesignBoxStyle Style);
		void CancelDrag();
	}
}

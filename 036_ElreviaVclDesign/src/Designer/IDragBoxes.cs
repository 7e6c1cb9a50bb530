/*
 * A collection of drag rectangles: Add returns an index for use with Change, MoveBy takes a delta,
 * and Done takes no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.Designer
{
	public interface IDragBoxes
	{
		int Add([In] TRect Rect, TDesignBoxStyle Style);
		void Change(int Index, [In] TRect New);
		void MoveBy(int DX, int DY);
		void Done();
	}
}

/*
 * Receives mouse, keyboard and drag-cancel input from a design surface. MouseDown carries the item
 * hit, the modifier keys, a double-click flag, the affected edges as TMoveAffects, and a
 * non-client flag.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.Designer
{
	public interface IDesignSurfaceListener
	{
		void MouseDown(
			IItem Sender,  
			TShiftState Shift, 
			int X, int Y, 
			bool DoubleClick, 
			[DefaultParameterValue((TMoveAffects)0)] TMoveAffects MoveAffects,
			[DefaultParameterValue(false)] bool NonClient
			);
		void MouseMove(int X, int Y);
		void MouseUp(int X, int Y);

		void Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch);
		void CancelDragging();
	}

}

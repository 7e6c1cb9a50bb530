/*
 * Input a design surface passes to listeners: mouse down, move and up, keys, and drag
 * cancellation.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("C41303AA-CAE3-11D3-AB47-00C04FB17A72")]
	public interface IDesignSurfaceListener
	{
		/// <summary>
		/// MoveAffects and NonClient carry metadata defaults of default(TMoveAffects) and false.
		/// </summary>
		void MouseDown(IItem Sender, TShiftState Shift, int X, int Y, bool DoubleClick,
			[DefaultParameterValue(default(TMoveAffects))] TMoveAffects MoveAffects, [DefaultParameterValue(false)] bool NonClient);
		
		void MouseMove(int X, int Y);
		void MouseUp(int X, int Y);
		void Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch,
			[DefaultParameterValue(false)] bool KeyUp);
		
		void CancelDragging();
	}
}

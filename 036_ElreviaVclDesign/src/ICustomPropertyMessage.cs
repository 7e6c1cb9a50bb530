/*
 * Receives mouse and hint events for one property row, told through InNameRect which part was hit
 * and given the row's ItemRect. Each method can set the ref Handled flag, and HintShow can edit
 * HintInfo in place.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("60E3EB3A-23DD-459C-8936-0607A27D11A8")]
	public interface ICustomPropertyMessage
	{
		void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y,
			bool InNameRect, [In] TRect ItemRect, ref bool Handled);

		void MouseMove(TShiftState Shift, int X, int Y, bool InNameRect,
			[In] TRect ItemRect, ref bool Handled);
	
		void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y,
			bool InNameRect, [In] TRect ItemRect, ref bool Handled);
	
		void HintShow(ref THintInfo HintInfo, bool InNameRect,
			[In] TRect ItemRect, ref bool Handled);
	}
}

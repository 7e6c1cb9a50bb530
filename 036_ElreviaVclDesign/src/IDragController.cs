/*
 * Internal hooks for a dragged control: fetch it, set dragging state, report cancellation.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("B6B737A1-B4C3-4B1F-8112-A91D702E3E2C")]
	internal interface IDragController
	{
		TControl GetControl();
	
		void SetDragging(bool Value);
		
		void DragCanceled();
	}
}

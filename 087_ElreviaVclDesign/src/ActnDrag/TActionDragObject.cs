/*
 * Drag object for a control that adds no behaviour of its own; its static constructor forces the
 * Unit class constructor to run first.
 */
using Elrevia.Vcl.Controls;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.ActnDrag
{
	public partial class TActionDragObject : TDragControlObject
	{
		public TActionDragObject(TControl AControl) : base(AControl)
        {
		}

		static TActionDragObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}

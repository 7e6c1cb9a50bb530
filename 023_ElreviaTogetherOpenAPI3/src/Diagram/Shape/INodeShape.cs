/*
 * Shape with settable size and location, inner handles and icons, minimum, maximum and preferred
 * sizes, and a box where links attach.
 */
using System.Collections;
using System.Diagnostics;
using System.Drawing;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface INodeShape : IShape
	{
		IList getInnerHandles();
		IList getIcons();

		Size Size
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		Point Location
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		void setToPreferredSize();
		Size getMinimumSize();
		Size getMaximumSize();
		Size getPreferredSize();
		
		Rectangle LinkAttachBox
		{
			[DebuggerStepThrough()]
			get;
		}
	}
}

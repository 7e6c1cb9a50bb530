/*
 * Grab point owned by a shape and tied to an ITool, with a settable size and enabled flag, hit
 * tests against points and rectangles, and an int Type like the ShapeHandleType codes.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface IHandle
	{
		IShape Owner
		{
			get;
		}

		ITool Tool
		{
			get;
		}

		Boolean Enabled
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}
		
		Size Size
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}
		
		Point Location
		{
			get;
		}

		Rectangle DisplayBox
		{
			get;
		}
		Boolean containsPoint(int x, int y);
		Boolean intersects(Rectangle box);
		
		int Type
		{
			get;
		}
		
		void paint(IDiagramGraphics g);
	}
}

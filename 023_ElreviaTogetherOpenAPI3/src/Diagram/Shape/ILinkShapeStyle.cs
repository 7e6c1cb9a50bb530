/*
 * Style of a link line: start and end decorations set as objects or by string id, a dash style, a
 * Pen, and a StyleChanged event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface ILinkShapeStyle
	{
		event StyleChangedHandler StyleChanged;
		
		ILinkDecoration StartDecoration
		{
			get;
			set;
		}

		ILinkDecoration EndDecoration
		{
			get;
			set;
		}

		void setStartDecoration(String id);
		void setEndDecoration(String id);
		
		DashStyle LineStyle
		{
			get;
			set;
		}

		Pen Pen
		{
			get;
		}
	}
}

/*
 * Node shape tied to a model element, adding a container of child element shapes and settable
 * Shortcut and Locked flags.
 */
using System;
using System.Diagnostics;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface IElementNodeShape : IElementShape, INodeShape, IShape
	{
		IElementShapeContainer ElementShapeContainer
		{
			get;
		}

		Boolean Shortcut
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		Boolean Locked
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}
	}
}

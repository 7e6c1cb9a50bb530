/*
 * Shape tied to a model element, with a settable ID, property updates by name that return a
 * Boolean, and a list of inplace edit regions with one base region.
 */
using System;
using System.Diagnostics;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface IElementShape : IShape
	{
		int ID
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}
		
		void ensureShown();
		Boolean setPropertyValue(string propertyName, string propertyValue);
		
		IShapeInplace[] ShapeInplaces
		{
			[DebuggerStepThrough()]
			get;
		}
		
		IShapeInplace BaseShapeInplace
		{
			[DebuggerStepThrough()]
			get;
		}
		
		void addShapeInplace(IShapeInplace inplace);
	}
}

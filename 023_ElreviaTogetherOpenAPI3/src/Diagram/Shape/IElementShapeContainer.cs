/*
 * Holder of element shapes that can be enumerated in order or in reverse, with a count, a
 * membership test, and moves to the front or back; add and remove also take the shape's metaclass.
 */
using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface IElementShapeContainer
	{
		Boolean containsElementShape(IElementShape shape);
		
		int ElementShapeCount
		{
			get;
		}
		
		IEnumerator ElementShapeEnumerator
		{
			get;
		}
		
		IEnumerator ReverseElementShapeEnumerator
		{
			get;
		}
		
		void moveElementShapeToFront(IElementShape shape);
		void moveElementShapeToBack(IElementShape shape);
		
		void addElementShape(IElementShape shape, String metaclass);
		void removeElementShape(IElementShape shape, String metaclass);
	}
}

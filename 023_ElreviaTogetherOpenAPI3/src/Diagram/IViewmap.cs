/*
 * Produces the shape for a diagram element, either fresh or as an update flagged by modelChanged;
 * the diagram service is supplied through a setter.
 */
using System;

using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IViewmap
	{
		IElementShape viewmap(IDiagramElement diagel);
		
		IElementShape updateViewmap(IDiagramElement diagel, Boolean modelChanged);

		IDiagramOptions DiagramOptions
		{
			get;
		}

		IDiagramService Diagram
		{
			set;
		}
	}
}

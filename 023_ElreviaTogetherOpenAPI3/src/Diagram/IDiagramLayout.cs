/*
 * Layout engine: doLayout arranges the whole diagram, while the other members react to single
 * changes to nodes, links or groups, or to a batched IDiagramEvent, with flags to avoid node
 * overlap or to recompute link bodies.
 */
using System;
using System.Collections; 

using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram
{	
	public interface IDiagramLayout : IDiagramLayoutUtility
	{
		void doLayout();
		void elementsChanged(IDiagramEvent diagEvent);
		
		void nodeAdded(IDiagramNode node, Boolean avoidOverlapping);
		void nodeDeleted(IDiagramNode node);		

		void linkCreated(IDiagramLink link, Boolean isBodyCalculationRequired);
		void linkReshaped(IDiagramLink link);
		void linkDeleted(IDiagramLink link);
		
		void groupCreated(IEnumerator createdElements, Boolean avoidNodeOverlapping, Boolean recalculateLinkBody);
	}
}

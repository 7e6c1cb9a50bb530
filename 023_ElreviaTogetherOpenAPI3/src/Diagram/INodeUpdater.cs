/*
 * Node counterpart of ILinkUpdater: add and update also take an IList of links, and updateViewmaps
 * refreshes a container's nodes, links or both, as its flags choose.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface INodeUpdater : IElementUpdater
	{
		void updateElement(IDiagramNode element, Boolean updateViewmap, IList links);
		
		IDiagramNode addElement(Reference reference, IList links);

		void removeElement(IDiagramNode diagElement);

		void updateViewmaps(IDiagramNode containerNode, Boolean updateNodes, Boolean updateLinks);
	}
}

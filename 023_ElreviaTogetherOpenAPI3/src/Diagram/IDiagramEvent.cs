/*
 * A diagram's change event, itself a group, with separate link and node sub-groups.
 */
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramEvent : IDiagramEventGroup
	{
		int DiagramID
		{
			get;
		}
		
		IDiagramEventGroup LinkGroup
		{
			get;
		}
		
		IDiagramEventGroup NodeGroup
		{
			get;
		}

	}
}

/*
 * Exposes a diagram's underlying ReferenceCollection and its metaclass name, and lets callers
 * clear the selection.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Diagram
{
    public interface IDiagram
    {
        ReferenceCollection DiagramReference
        {get;}
		string DiagramMetaclass
		{get;}

        void clearSelection();
    }
}

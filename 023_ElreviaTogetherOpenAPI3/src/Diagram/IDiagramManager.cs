/*
 * Finds, opens and closes diagrams by their ReferenceCollection, and reports the active and
 * activated diagrams. It can also show a model element on a diagram and rebuild a given diagram.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Diagram
{
    public interface IDiagramManager
    {
		bool showElementOnDiagram(Elrevia.Together.OpenAPI3.Model.Elements.Element element);

        IDiagram getDiagram(ReferenceCollection refColl);
        IDiagram getActivatedDiagram(ReferenceCollection refColl);
        IDiagram openDiagram(ReferenceCollection refColl);
        void closeDiagram(ReferenceCollection refColl);

        ICollection ActivatedDiagrams
        {get;}

        IDiagram ActiveDiagram
        {get;}

        void rebuildDiagram(IDiagram diagram);
    }
}

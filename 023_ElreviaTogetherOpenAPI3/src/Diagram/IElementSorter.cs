namespace Elrevia.Together.OpenAPI3.Diagram
{
    /// <summary>
    /// Returns a bool from sorting the model element into presentation elements under the given
    /// diagram options and metaclass.
    /// </summary>
    public interface IElementSorter
    {
        /// sort model elements into presentation elements 
        /// according to given diaoram options
        bool sort(
            Elrevia.Together.OpenAPI3.Diagram.Element.IDiagramElement element,
            string metaclass,
            Elrevia.Together.OpenAPI3.Diagram.IDiagramOptions options
                  );



    }
}

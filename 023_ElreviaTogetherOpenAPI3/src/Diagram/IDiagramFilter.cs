using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
    /// <summary>
    /// The IDiagramFilter interface specifies how 
    /// diagram elements can be tested with their 
    /// "IsVisible" flag. This flag indicates whether
    /// the element should be hidden or not. Note that
    /// the "IsVisible" permits hiding diagram elements
    /// only in the present diagram.
    /// </summary>
    public interface IDiagramFilter
    {
        /// <summary>
        /// Determines whether an element "IsVisible" flag should
        /// be set to "false" or not.
        /// If yes, the diagramElement should be hidden.
        /// </summary>
        /// <param name="diagramElement">
        /// The testee element of diagram.
        /// </param>
        /// <returns>
        /// "true" if the element passes the tests.
        /// </returns>
        bool isToHide(IDiagramElement diagramElement);

        /// <summary>
        /// The name of association with this filter.     
        /// </summary>
        string Category { get;}

    }
}

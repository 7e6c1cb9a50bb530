namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    /// <summary>
    /// A drawable piece attached to a diagram shape, painted only when the parent's visibility
    /// status allows it.
    /// </summary>
    public interface IGraphicsArtifact
    {
        /// <summary>
        /// The Draw method is called only in case the parent's 
        /// visibility status is equal or higher than the 
        /// visibilityStatus owned by this artifact.
        /// </summary>
        void paint(IDiagramGraphics g);
    }
}

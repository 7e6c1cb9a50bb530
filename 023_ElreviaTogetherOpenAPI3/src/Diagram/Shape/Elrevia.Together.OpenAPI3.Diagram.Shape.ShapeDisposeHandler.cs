/*
 * Signature for dispose events, passing only the disposed shape.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public delegate void ShapeDisposeHandler(IShape shape);
}

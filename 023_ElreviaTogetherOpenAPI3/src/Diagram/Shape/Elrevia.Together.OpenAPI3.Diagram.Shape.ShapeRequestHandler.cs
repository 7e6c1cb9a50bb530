/*
 * Signature for shape request events, passing the shape and an int request code.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public delegate void ShapeRequestHandler(IShape shape, int request);
}

/*
 * Signature for shape change events, passing the shape and an int category.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public delegate void ShapeChangeHandler(IShape shape, int category);
}

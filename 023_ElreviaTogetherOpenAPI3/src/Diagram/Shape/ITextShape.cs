/*
 * A shape that is both a node and a shape and adds readable, writable Text.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public interface ITextShape : INodeShape, IShape
    {
        string Text { get; set; }
    }
}

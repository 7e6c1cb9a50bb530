/*
 * Declares an operation that IShape.traverse receives: arguments arrive through setData, and each
 * shape arrives through execute or changeLevel.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public interface IShapeOperator
    {
        void execute(IShape shape);
        void setData(params object[] data);
        void changeLevel(IShape shape);
    }
}

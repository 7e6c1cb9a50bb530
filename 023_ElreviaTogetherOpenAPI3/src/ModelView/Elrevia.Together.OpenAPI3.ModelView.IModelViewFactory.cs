/*
 * Creates an IModelView.
 */
namespace Elrevia.Together.OpenAPI3.ModelView
{
    public interface IModelViewFactory
    {
        IModelView CreateModelView();
    }
}

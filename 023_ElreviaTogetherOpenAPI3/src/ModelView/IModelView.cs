/*
 * A model view exposes its tree through the read-only ModelViewTree property.
 */
namespace Elrevia.Together.OpenAPI3.ModelView
{
	public interface IModelView
	{
        IModelViewTree ModelViewTree  { get; }
	}
}

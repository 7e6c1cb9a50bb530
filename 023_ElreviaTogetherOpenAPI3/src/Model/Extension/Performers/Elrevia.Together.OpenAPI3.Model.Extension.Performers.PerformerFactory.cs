/*
 * Creates Performer instances.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
    public interface PerformerFactory
    {
        Performer createPerformer();
    }
}

/*
 * Registers a NameProcessor under a shape type string, with a bool result.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension
{
    public interface NameProcessorAccess
    {
        bool Register(string sShapeType, Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess.NameProcessor processor);
    }
}

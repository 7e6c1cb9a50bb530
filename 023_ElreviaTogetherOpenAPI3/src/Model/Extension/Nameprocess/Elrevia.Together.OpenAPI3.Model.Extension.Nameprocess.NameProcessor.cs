/*
 * Builds a string from a unique name descriptor with the model as context.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess
{
    public interface NameProcessor
    {
        string CreatePersonalData(Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor descriptor, Elrevia.Together.OpenAPI3.Model.Elements.Model model);
    }
}

/*
 * Declares a holder of references; canAddReference takes the same arguments as addReference, so
 * callers can check first.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface ReferenceContainer
    {
        bool canAddReference(Entity element, Reference template);
        Reference addReference(Entity element, Reference template);
        Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration references();
    }
}

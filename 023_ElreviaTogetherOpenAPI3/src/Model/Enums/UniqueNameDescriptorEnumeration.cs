namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields UniqueNameDescriptor objects.
    /// </summary>
    public interface UniqueNameDescriptorEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor next();
    }
}

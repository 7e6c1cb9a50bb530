namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    /// <summary>
    /// A model node: an element with properties that can be a link end and hold children. Model
    /// and ReferenceCollection extend it; it adds no members of its own.
    /// </summary>
    public interface Entity : Element, PropertyMap, Link, Container
    {
    }
}

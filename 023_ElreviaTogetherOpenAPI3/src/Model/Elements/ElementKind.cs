/*
 * String tags for the kinds of model element: entity, reference collection, reference, property
 * reference and model.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct ElementKind
    {
        public const string ENTITY = "entity";
        public const string REFERENCE_COLLECTION = "refcol";
        public const string REFERENCE = "reference";
        public const string PROPERTY_REFERENCE = "property-reference";
        public const string MODEL = "model";
    }
}

/*
 * Integer codes for the five model element kinds, numbered 1 to 5, so no kind uses 0.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct ModelElementType
    {
        public const int MODEL = 1;
        public const int ENTITY = 2;
        public const int REFCOLLECTION = 3;
        public const int REFERENCE = 4;
        public const int TEMPLATE = 5;
    }
}

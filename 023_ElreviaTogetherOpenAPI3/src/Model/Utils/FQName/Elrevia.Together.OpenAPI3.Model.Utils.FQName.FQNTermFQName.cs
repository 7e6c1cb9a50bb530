/*
 * Integer constants: SUPPLIER is 0 and CLIENT is 1.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public struct FQNTermFQName
    {
        public const int CLIENT = 1;
        public const int SUPPLIER = 0;
    }
}

/*
 * Integer constants: NAME 0, NAMESPACE 1, SIGNATURE 2.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public struct FQNTermParam
    {
        public const int NAME = 0;
        public const int NAMESPACE = 1;
        public const int SIGNATURE = 2;
    }
}

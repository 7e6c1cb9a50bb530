/*
 * String constants naming the two sides of an inheritance relation.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct Inheritance
    {
        public const string PARENT = "parent";
        public const string CHILD = "child";
    }
}

/*
 * Internal keys for the two boolean values, both prefixed with boolean.
 */
namespace Elrevia.Together.Diagram.Basics.Properties
{
    internal struct BooleanValues
    {
        public const string TRUE = "boolean.true";
        public const string FALSE = "boolean.false";
    }
}

/*
 * Three-level answer a shape decorator gives on whether it can decorate an element.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
    public enum DecoratorApplicability
    {
        No,
        Maybe,
        Yes
    }
}

/*
 * The three-valued answer returned by IDiagramElementDecorator.isApplicable, from No (0) to Yes
 * (2).
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    public enum DecoratorApplicability
    {
        No = 0,
        Maybe = 1,
        Yes = 2
    }
}

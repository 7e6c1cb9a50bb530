using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Shape decorator for diagram elements.
	 *
	 * @see ShapeDecorator
	 *
	 * @since 11.0
	 */
    public interface IDiagramElementDecorator : IShapeDecorator
    {
		/**
		 * Returns if this decorator is applicable to the given
		 * diagram element.
		 *
		 * @param diagel diagram element to examine
		 * @return {@link DecoratorApplicability decorator applicability}
		 *
		 * @since 11.0
		 */
        DecoratorApplicability isApplicable(IDiagramElement diagel);
    }
}

/*
 * Predicate over a shape, passed as checkers to IDrawing.findShape.
 */
namespace Elrevia.Together.DrawingSurface {
	public delegate bool ApplicableShape( IShape shape );
}

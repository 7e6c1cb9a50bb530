/*
 * Chooses whether the drawing grid is painted as dots or lines.
 */
namespace Elrevia.Together.DrawingSurface
{
	public enum GridStyle {
		Dots  = 1,
		Lines = 2
	}
}

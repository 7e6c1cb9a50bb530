namespace Elrevia.Together.DrawingSurface.Util {
	/// <summary>
	/// Window message numbers that the drawing view checks in its message preprocessing.
	/// </summary>
	public class DrawingConstants {
		public const uint WM_KEYDOWN = 0x0100;
	}
}

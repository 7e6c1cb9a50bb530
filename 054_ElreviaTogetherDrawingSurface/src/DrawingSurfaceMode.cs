namespace Elrevia.Together.DrawingSurface {
	/// <summary>
	/// Flag of IDrawingGraphics.Mode beside the PaintMode flags: shadows drawn with a gray pen.
	/// </summary>
	public struct DrawingSurfaceMode {
		public const int SHADOW_AS_3_PEN = 8192;
	}
}

namespace Elrevia.Together.DrawingSurface {
	/// <summary>
	/// The layers a figure paints (AbstractFigure.paint, in NodeShape's order 1 to 4). As a change
	/// category, background and border stand for the bounds, the light border for the style.
	/// </summary>
	public struct ShapeLayer {
		public const int SHAPE_LAYER_SHADOW = 1;
		public const int SHAPE_LAYER_BACKGROUND = 2;
		public const int SHAPE_LAYER_BORDER = 3;
		public const int SHAPE_LAYER_LIGHT_BORDER = 4;
	}
}

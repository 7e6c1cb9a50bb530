namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Groups enumeration of possible shape views.
	 *
	 * @since 11.0
	 */
    public struct ShapeViews
    {
        /// <summary>
        /// Shape view names returned by ShapeView and getChildShapeView.
        /// </summary>
        public const string Top = "Top";
        public const string Inner = "Inner";
        public const string Nothing = "Nothing";
    }
}

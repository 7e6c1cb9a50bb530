namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Groups enumeration of shape positions.
	 *
	 * @since 11.0
	 */
    public struct ShapePositions
    {
        /**
         * Shape is positioned absolutely.
         *
         * @since 11.0
         */
        public const string Absolute = "Absolute";
        /**
         * Shape is positioned relatively to its container.
         *
         * @since 11.0
         */
        public const string RelativeToContainer = "RelativeToContainer";
        /**
         * Shape is positioned relatively to its display parent.
         *
         * @since 11.0
         */
        public const string RelativeToParent = "RelativeToParent";
        /**
         * Shape is positioned relatively to its reference parent.
         *
         * @since 11.0
         */
        public const string RelativeToReferenceParent = "RelativeToReferenceParent";
    }
}

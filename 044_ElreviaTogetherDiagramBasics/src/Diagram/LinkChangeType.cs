namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Groups defined types of link changes.
	 *
	 * @since 11.0
	 */
    public struct LinkChangeType
    {
        /**
         * Adding link point.
         *
         * @since 11.0
         */
        public const int POINT_ADD = 0;
        /**
         * Shifting link point.
         *
         * @since 11.0
         */
        public const int POINT_SHIFT = 1;
        /**
         * Shifting link shape.
         * Should be set in the case when shift is operated diagonally.
         *
         * @since 11.0
         */
        public const int SHIFT = 2;
    }
}

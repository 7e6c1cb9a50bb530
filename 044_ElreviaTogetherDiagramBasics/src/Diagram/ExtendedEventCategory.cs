namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Groups diagram event <i>extended</i> categories.
	 *
	 * @see Elrevia.Together.DrawingSurface.IEventItem
	 * @see IDiagramEventItem
	 *
	 * @since 11.0
	 */
    public struct ExtendedEventCategory
    {
        /// <summary>
        /// Each category is a single bit from 2^13 (8192) up, so categories can be combined with OR
        /// and tested with AND.
        /// </summary>
        public const int ADDED = 8192;
        public const int REMOVED = 16384;
        public const int ADDED_LAYOUT_REQUIRED = 32768;
        public const int SHOWN = 65536;
        public const int HIDDEN = 131072;
        /// <summary>
        /// 262144 is 2^18; the next free bit is 524288.
        /// </summary>
        public const int MOVABLE_LINK_LABEL = 262144;
    }
}

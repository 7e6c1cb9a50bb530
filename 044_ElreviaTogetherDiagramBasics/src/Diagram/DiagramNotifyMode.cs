namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Options for notification of diagram listeners.
	 *
	 * @since 11.0
	 */
    public struct DiagramNotifyMode
    {
        /// <summary>
        /// Notify modes for a batch passed to execute; values 0 to 4 are plain codes, not bit
        /// flags.
        /// </summary>
        public const int NOTHING = 0;
        public const int LAYOUT = 1;
        public const int SAVE_BOUNDS = 2;
        /// <summary>
        /// DEFAULT is 3, which equals LAYOUT plus SAVE_BOUNDS if read as bits.
        /// </summary>
        public const int DEFAULT = 3;
        public const int SAVE_PROPERTIES = 4;
    }
}

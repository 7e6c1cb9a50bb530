namespace Elrevia.Together.Diagram.Basics.Actions
{
	/**
	 * List of action groups used in plugin.
	 *
	 * @see Elrevia.Together.OpenAPI3.Actions.IActionGroup
	 *
	 * @since 11.0
	 */
    public struct DiagramActionGroup
    {
        /**
         * @see #CREATE_DIAGRAM
         * @since 11.0
         */
        public const string CREATE = "$diagram.basic.create_new";
        /**
         * @see #CREATE
         * @since 11.0
         */
        public const string CREATE_DIAGRAM = "$diagram.basic.create_diagram";
        /**
         @since 11.0
         */
        public const string OTHER_DIAGRAM = "$diagram.basic.create_other_diagram";
        /**
         * @since 11.0
         */
        public const string ADD = "$diagram.basic.add";
        /**
         * @since 11.0
         */
        public const string ZOOM = "$diagram.basic.zoom";
        /**
         * @since 11.0
         */
        public const string VIEW = "$diagram.basic.view";
        /**
         * @since 11.0
         */
        public const string LAYOUT = "$diagram.basic.layout";
        /**
         * @since 11.0
         */
        public const string ALIGNMENT = "$diagram.basic.alignment";
        /**
         * @see #ADD
         * @since 11.0
         */
        public const string NOTE = "$diagram.basic.note";
        /**
         * @see #NOTE
         * @since 11.0
         */
        public const string OBJECT = "$diagram.basic.object";
        /**
         * @see #OBJECT
         * @since 11.0
         */
        public const string INSERT = "$diagram.basic.insert";
        /**
         * @see #INSERT
         * @since 11.0
         */
        public const string UPDATE = "$diagram.basic.update";
        /**
         * @see #ADD
         * @since 11.0
         */
        public const string LINK = "$diagram.basic.link";
        /**
         * @since 11.0
         */
        public const string LINK_TYPE = "$diagram.basic.link_type";
        /**
         * @since 11.0
         */
        public const string PROPERTIES = "$diagram.basic.properties";
        /**
         * @since 11.0
         */
        public const string DIAGRAM_ELEMENTS = "$diagram.elements";
    }
}

/*
 * Holds the string ids of the built-in property editors, all sharing the $editor. prefix. They
 * cover colors, booleans and nullable booleans, text areas, class choosing, diagram and link
 * stereotypes, link types and link directions.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public struct StandardPropertyEditors
    {
        public const String COLOR_EDITOR = "$editor.color";
        public const String BOOLEAN_EDITOR = "$editor.boolean";
        public const String BOOLEAN_NULL_EDITOR = "$editor.booleannullornot";
        public const String DIAGRAM_STEREOTYPE_EDITOR = "$editor.diagram_stereotype";
        public const String TEXTAREA_EDITOR = "$editor.textarea";
        public const String LINK_TYPE_EDITOR = "$editor.link_type";
        public const String LINK_STEREOTYPE_EDITOR = "$editor.link_stereotype";
        public const String LINK_DIRECTION_EDITOR = "$editor.link_direction";
        public const String CLASS_EDITOR = "$editor.class.chooser";
    }
}

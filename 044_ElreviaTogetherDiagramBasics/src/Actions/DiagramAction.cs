/*
 * Holds the string names by which diagram actions are identified in code, as const members of a
 * struct with no instance data. Every value begins with a dollar sign followed by lower-case
 * words, which keeps these names apart from the description keys in ActionDescriptions. Because
 * the members are const, callers in other assemblies must be recompiled to pick up a changed
 * value.
 */
using System;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// Holds constant values of action names.
  /// This structure is used for identifying actions through code.
  /// </summary>
  public struct DiagramAction
  {
    public const String ADD_NEW_DIAGRAM = "$add_new_diagram";
    /// <summary>
    /// OPEN_SOURCE, GOTO_DEFINITION, GOTO_DECLARATION, SHORTCUTS, the three HYPERLINKS members,
    /// IMPORT_CLASS, UNLINK_CLASS, NAVIGATE_TO_ELEMENT and FIND have no member of the same name in
    /// ActionDescriptions.
    /// </summary>
    public const String OPEN_SOURCE = "$open_source";
    public const String GOTO_DEFINITION = "$goto_definition";
    public const String GOTO_DECLARATION = "$goto_declaration";
    public const String PRINT = "$print";
    public const String SAVE_AS_IMAGE = "$save_as_image";
    public const String DO_FULL_LAYOUT = "$do_full_layout";
    public const String DO_FULL_LAYOUT_FOR_PRINTING = "$do_full_layout_for_printing";
    public const String DO_PARTIAL_LAYOUT = "$do_partial_layout";
    public const String LAYOUT_INNER_SUBSTRUCTURE = "$layout_inner_substructure";
    public const String ARRANGE_LINKS = "$arrange_links";
    public const String DO_ROUTE_ALL_LINKS = "$do_route_all_links";
    public const String DO_ROUTE_SEL_LINKS = "$do_route_sel_links";
    public const String DO_ROUTE_LINK = "$do_route_link";
    public const String OPTIMIZE_ALL_SIZE = "$optimize_all_size";
    public const String OPTIMIZE_SELECTED_SIZE = "$optimize_selected_size";
    public const String ZOOM_IN = "$zoom_in";
    public const String ZOOM_OUT = "$zoom_out";
    public const String TO_ACTUAL_SIZE = "$to_actual_size";
    public const String FIT_IN_WINDOW = "$fit_in_window";
    public const String SHORTCUTS = "$shortcuts";
    public const String DELETE_FROM_VIEW = "$delete_from_view";
    public const String DELETE_LINK_POINT = "$delete_link_point";
    public const String PASTE_SHORTCUT = "$paste_shortcut";
    public const String HYPERLINKS = "$hyperlinks";
    /// <summary>
    /// The value uses the singular "hyperlink" while the member name is plural, so any comparison
    /// must use the value as written.
    /// </summary>
    public const String HYPERLINKS_TO_NEW_DIAGRAM = "$hyperlink_to_new_diagram";
    /// <summary>
    /// This is the only value containing a dot; it begins with the whole HYPERLINKS value, so a
    /// prefix test for "$hyperlinks" matches both.
    /// </summary>
    public const String HYPERLINKS_DYNAMIC = "$hyperlinks.dynamic";
    public const String IMPORT_CLASS = "$import_class";
    public const String UNLINK_CLASS = "$unlink_class";
    public const String UPDATE_DIAGRAM = "$update_diagram";
    public const String HIDE = "$hide";
    public const String SHOW_HIDE = "$show_hide";
    public const String SELECT_ALL = "$select_all";
    public const String NAVIGATE_TO_ELEMENT = "$navigate_to_element";
    public const String ALIGN_LEFT = "$align_left";
    public const String ALIGN_RIGHT = "$align_right";
    public const String ALIGN_TOP = "$align_top";
    public const String ALIGN_BOTTOM = "$align_bottom";
    public const String ALIGN_CENTER_X = "$align_center_x";
    public const String ALIGN_CENTER_Y = "$align_center_y";
    public const String FIND = "$find";
  }
}

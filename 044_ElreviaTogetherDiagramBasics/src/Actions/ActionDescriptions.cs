/*
 * Holds string constants that act as keys for action descriptions, as members of a struct that
 * carries no instance data. Most members share their identifier with a member of DiagramAction, so
 * an action name and its description key can be matched by the same name. The members are const.
 * Callers in other assemblies therefore compile the value into their own code and only see a
 * changed value after they are rebuilt.
 */
using System;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// Holds constant values of action descriptions keys
  /// </summary>
  public struct ActionDescriptions
  {
    public const String PRINT = "action_description_text_print";
    public const String SAVE_AS_IMAGE = "action_description_text_save_as_image";
    public const String DO_FULL_LAYOUT = "action_description_text_do_full_layout";
    public const String DO_FULL_LAYOUT_FOR_PRINTING = "action_description_text_do_full_layout_for_printing";
    public const String DO_PARTIAL_LAYOUT = "action_description_text_do_partial_layout";
    /// <summary>
    /// This value and those of ARRANGE_LINKS, RENAME and the ALIGN_ members lack the "text_"
    /// segment the others carry. A value therefore cannot be derived from its member name by one
    /// fixed pattern and must be copied exactly.
    /// </summary>
    public const String LAYOUT_INNER_SUBSTRUCTURE = "action_description_layout_inner_substructure";
    public const String ARRANGE_LINKS = "action_description_arrange_links";
    public const String DO_ROUTE_ALL_LINKS = "action_description_text_do_route_all_links";
    public const String DO_ROUTE_SEL_LINKS = "action_description_text_do_route_sel_links";
    public const String DO_ROUTE_LINK = "action_description_text_do_route_link";
    public const String OPTIMIZE_ALL_SIZE = "action_description_text_optimize_all_size";
    public const String OPTIMIZE_SELECTED_SIZE = "action_description_text_optimize_selected_size";
    public const String ZOOM_IN = "action_description_text_zoom_in";
    public const String ZOOM_OUT = "action_description_text_zoom_out";
    public const String TO_ACTUAL_SIZE = "action_description_text_to_actual_size";
    public const String FIT_IN_WINDOW = "action_description_text_fit_in_window";
    public const String DELETE_FROM_VIEW = "action_description_text_delete_from_view";
    public const String DELETE_LINK_POINT = "action_description_text_delete_link_point";
    /// <summary>
    /// ZOOM, LAYOUT, CREATE_NEW, SELECT_IN_MODEL_VIEW, AGGREGATION, COMPOSITION, ASSOCIATION and
    /// RENAME have no member of the same name in DiagramAction.
    /// </summary>
    public const String ZOOM = "action_description_text_zoom";
    public const String LAYOUT = "action_description_text_layout";
    public const String CREATE_NEW = "action_description_text_create_new";
    public const String PASTE_SHORTCUT = "action_description_text_paste_shortcut";
    public const String UPDATE_DIAGRAM = "action_description_text_update_diagram";
    public const String SELECT_IN_MODEL_VIEW = "action_description_text_select_in_model_view";
    public const String SELECT_ALL = "action_description_text_select_all";
    public const String ADD_NEW_DIAGRAM = "action_description_text_add_new_diagram";
    public const String HIDE = "action_description_text_hide";
    public const String SHOW_HIDE = "action_description_text_show_hide";
    public const String AGGREGATION = "action_description_text_aggregation";
    public const String COMPOSITION = "action_description_text_composition";
    public const String ASSOCIATION = "action_description_text_association";
    public const String RENAME = "action_description_rename_description";
    public const String ALIGN_LEFT = "action_description_align_left";
    public const String ALIGN_RIGHT = "action_description_align_right";
    public const String ALIGN_TOP = "action_description_align_top";
    public const String ALIGN_BOTTOM = "action_description_align_bottom";
    /// <summary>
    /// The axis is written without an underscore here ("centerx", "centery"), while the
    /// DiagramAction values use "center_x" and "center_y".
    /// </summary>
    public const String ALIGN_CENTER_X = "action_description_align_centerx";
    public const String ALIGN_CENTER_Y = "action_description_align_centery";
  }
}

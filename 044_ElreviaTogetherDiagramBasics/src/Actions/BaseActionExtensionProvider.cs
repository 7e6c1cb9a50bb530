/*
 * Registers the common diagram commands, such as layout, zoom, print and image export, for one or
 * several registration classes under a group, and lets subclasses add the six alignment commands
 * for given subjects.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  public class BaseActionExtensionProvider : ActionExtensionProvider
  {
    static private string[] s_Actions = new string[]{
        "$do_full_layout",
        "$do_full_layout_for_printing",
        "$do_partial_layout",
        "$do_route_all_links",
        "$optimize_all_size",
        "$fit_in_window",
        "$to_actual_size",
        "$zoom_in",
        "$zoom_out",
        "$print",
        "$update_diagram",
        "$select_all",
        "$save_as_image",
        "$shortcuts"
    };

    static private string[] s_AlignActs = new string[]{
        "$align_left",
        "$align_right",
        "$align_top",
        "$align_bottom",
        "$align_center_x",
        "$align_center_y"
    };
    /// <summary>
    /// One registration per command for the single class, fourteen in all.
    /// </summary>
    public BaseActionExtensionProvider(string regClass, string group) : base(group)
    {
      for (int i = 0; i < s_Actions.Length; i++)
      {
        AddActionInfo(new ActionInfo(s_Actions[i], regClass));
      }
    }

    /// <summary>
    /// Every class gets every command, so two classes give 28 registrations.
    /// </summary>
    public BaseActionExtensionProvider(string[] regclasses, string group) : base(group)
    {
      for (int i = 0; i< regclasses.Length; i++)
        for (int j = 0; j < s_Actions.Length; j++)
        {
          AddActionInfo(new ActionInfo(s_Actions[j], regclasses[i]));
        }
    }

    /// <summary>
    /// Each alignment command is registered once with the whole subject list and a null third
    /// argument.
    /// </summary>
    protected void RegisterAlignmentActions(string[] subjects)
    {
      for (int i = 0; i < s_AlignActs.Length; i++)
      {
        AddActionInfo(new ActionInfo(s_AlignActs[i], subjects, null));
      }
    }
  }

}

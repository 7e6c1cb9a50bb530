/*
 * Two node menu items that act on click through IDE services: one opens the module explorer's
 * dialog, the other starts an in-place edit of the first selected structure node.
 */
#region

using System.Windows.Forms;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

#endregion

namespace Elrevia.CSharp
{
  internal class OptionsNodeMenuItem : NodeMenuItem
  {
    public OptionsNodeMenuItem(string name, string caption) : base(name, caption)
    {
    }

    internal override void Click()
    {
      var services = (IModuleExplorerServices)ElreviaIDE.GetService(typeof (IModuleExplorerServices));

      // A null service makes the click do nothing.
      if (services != null)
      {
        services.ExecuteDialog();
      }
    }
  }

  internal class RenameNodeMenuItem : NodeMenuItem
  {
    public RenameNodeMenuItem(string name, string caption) : base(name, caption)
    {
    }

    internal override void Click()
    {
      var sView = (IOTAStructureView)ElreviaIDE.GetService(typeof (IOTAStructureView));
      // Only a selection that is an editable structure node gets edited; anything else, including
      // no selection, leaves the click without effect.
      var node = sView.GetFirstSelected() as IOTAEditableStructureNode;

      if (node != null)
      {
        sView.RequestEdit(sView.GetFirstSelected(), false);
      }
    }
  }
}

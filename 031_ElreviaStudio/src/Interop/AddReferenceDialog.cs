/*
 * Shows the add-reference form for a project that exposes a .NET project service. The form is
 * parented to the IDE's dialog owner window and is disposed once it closes.
 */
namespace Elrevia.Studio.Interop
{
  using System;
  using System.ComponentModel.Design;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using Elrevia.Studio.ToolsAPI;

  using DEBUG = System.Diagnostics.Debug;

  internal class AddReferenceDialog : IOTAAddReferenceDialog
  {
    void IOTAAddReferenceDialog.ShowDialog(IOTAProject project)
    {
      IOTADotNetProject dotNetProject = (IOTADotNetProject) project.GetService(typeof(IOTADotNetProject));

      if (dotNetProject == null)
        throw new Exception(GlobalResources.GetString("strNotNetProject"));

      // The UI service is looked up on the first call and kept in the field for later calls.
      if (this.uiService == null)
        this.uiService = (IUIService) ElreviaIDE.GetService(typeof(IUIService));

      ReferencesForm dialog = new ReferencesForm(project);

      try
      {
        dialog.ShowDialog(this.uiService.GetDialogOwnerWindow());
      }
      finally
      {
        dialog.Dispose();
      }
    }

    private IUIService uiService;
  }
}

/*
 * Opens a temporary C# project in the hosted IDE, adds model support to it, then runs the model
 * support dialog action. A Windows Forms timer finds the dialog (the open form whose first control
 * is a checked list). It records whether the project was listed and checked, unchecks it and
 * closes the dialog with OK. When Apply returns, the project must no longer be supported.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Xunit;

namespace Elrevia.Tests.P041
{
    // The model support dialog's action, which 041's IdeModule plug-in loads and the project
    // manager's context menu runs.
    [Collection("TogetherCore")]
    public class ModelSupportDialogTests
    {
        /// <summary>
        /// Taking the collection's StartedCore fixture ties this class to the shared, already
        /// started core.
        /// </summary>
        public ModelSupportDialogTests(StartedCore core) { }

        [Fact]
        public void UncheckingASupportedProjectInTheDialogRemovesItsSupport()
        {
            // A random suffix keeps runs apart, and the folder name also becomes the project name
            // looked up below.
            string folder = Path.Combine(Path.GetTempPath(), "elrevia-p041d-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "class A { }");
            string name = Path.GetFileName(folder);
            IOTAProject native = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            // The project file is created, empty, before the file-opened notification is raised
            // for it.
            File.WriteAllText(native.FileName, "");
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(native.FileName, OTAFileNotification.ofnFileOpened);
            IIdeProjectManager manager = ProjectManagerAccess.Instance;
            manager.AddProjectSupport(manager.IdeGroup.GetProject(name));
            Assert.True(manager.IsSupported(name));

            IAction action = ActionsAccess.ActionRegistry.GetAction("$model_support_dialog");
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
            Assert.True(action.CanApply(context));
            bool listed = false;
            // Apply shows the dialog modally and blocks. Windows Forms timer ticks are delivered
            // through the dialog's own message loop, so this handler can drive the dialog while
            // Apply waits.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    CheckedListBox list = form.Controls.Count > 0 ? form.Controls[0] as CheckedListBox : null;
                    if (list == null) continue;
                    // The timer stops before acting, so a later tick cannot handle the same dialog
                    // again.
                    timer.Stop();
                    int index = list.Items.IndexOf(name);
                    listed = index >= 0 && list.GetItemChecked(index);
                    list.SetItemChecked(index, false);
                    // Setting DialogResult on a modal form closes it, which lets Apply continue.
                    form.DialogResult = DialogResult.OK;
                    return;
                }
            };
            timer.Start();
            // Apply returns only after the tick handler has closed the dialog, so listed is
            // already set when it is checked.
            Assert.True(action.Apply(context));
            Assert.True(listed);
            Assert.False(manager.IsSupported(name));
        }
    }
}

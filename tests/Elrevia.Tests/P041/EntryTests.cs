using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Actions;
using Xunit;

namespace Elrevia.Tests.P041
{
    // 041's entry, Register.IDERegister() and go(), as P081's start runs it.
    [Collection("TogetherCore")]
    public class EntryTests
    {
        public EntryTests(StartedCore core) { }

        [Fact]
        public void TheEntryHandsTheIdesServicesToTheCoreAndHooksItsMenusAndProjectsWhileTheLicenceIsRefused()
        {
            Assert.IsType<Elrevia.Studio.Together.Impl.QUAVABEXIdeServiceImpl>(IdeService.Instance);
            Assert.IsType<Elrevia.Studio.Together.Impl.Toolbox.QUAVABEXToolboxManager>(ActionsAccess.ToolboxManager);
            // The project storage keeps the model-support section through the event listener.
            IOTAProjectFileStorage storage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
            Assert.Equal("ModelSupport", storage.GetNotifier(storage.GetNotifierCount() - 1).GetName());
            // go adds the diagram's save-as-image action to the File menu, before Close All.
            IOTAMenuItem item = ((IOTAMainMenuService)ElreviaIDE.GetService(typeof(IOTAMainMenuService))).GetMenuItem("mnuTgSaveAsImage");
            Assert.Equal("FileCloseAllItem", item.NextMenuItem.Name);
            Assert.True(ActionsAccess.ActionRegistry.IsExists("$save_as_image"));
            // 041's IdeModule, a plug-in, registers the model support dialog's action, which the
            // project manager's context menu runs.
            Assert.True(ActionsAccess.ActionRegistry.IsExists("$model_support_dialog"));
            // The licence manager asks the host's licence service, which refuses.
            Assert.False(LicenseManagerAccess.LicenseManager.IsFeatureAllowed(Feature.DIAGRAM_CLASS));
            Assert.False(LicenseManagerAccess.LicenseManager.IsValid());
            Assert.False(LicenseManagerAccess.LicenseManager.IsDiagramAllowed("Class Diagram"));
        }
    }
}

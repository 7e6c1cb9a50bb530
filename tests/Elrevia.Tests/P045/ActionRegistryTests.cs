/*
 * Runs the hosted IDE's action jobs: deleting a package from a language plug-in's model, listing
 * the model view toolbar, and listing the menu for a package. Listed items are strings that start
 * with the action id and a space, and a disabled item ends with "(disabled)".
 */
using Elrevia.Tests.P081;
using Elrevia.Tests.P085;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Xunit;

namespace Elrevia.Tests.P045
{
    /// <summary>The standard delete registered with 045's action registry, run on a package of a
    /// language plug-in's model (P085's store) that an action info makes it apply to.</summary>
    [Collection("TogetherCore")]
    public class ActionRegistryTests
    {
        public ActionRegistryTests(StartedCore core) { }

        [Fact]
        public void TheRegisteredDeleteRemovesAPackageFromTheModel()
        {
            // The action info makes $delete apply to Package elements. Both delete tests add it
            // because xUnit does not fix the order tests run in.
            ActionsAccess.ActionRegistry.AddActionInfo(new ActionInfo("$delete", "Package"));
            // The store's name is set before the package is created, and the check after deletion
            // looks for this name.
            PackagePlugin.Store.Name = "Crates";
            Entity package = ModelAccess.getInstance().createChildEntity("Package", null);

            // RunAction reports "applied" when the action ran on the element.
            Assert.Equal("applied", IdeHost.Jobs045.RunAction("$delete", ActionUseArea.InMainMenu, package));

            Assert.True(package.isDeleted());
            // The deleted package must not remain among the model's top-level child entities.
            for (EntityEnumeration children = ModelAccess.getInstance().childEntities(); children.hasMoreElements(); )
                Assert.NotEqual("Crates", children.next().getUniqueName().getName());
        }
        [Fact]
        public void TheModelViewsToolbarHoldsItsRegisteredRefreshAction()
        {
            string[] items = IdeHost.Jobs045.ShowToolbar(ActionUseArea.InModelViewToolBar);

            // Only the id prefix is matched, because the rest of each item's text is not checked
            // here.
            Assert.Contains(items, item => item.StartsWith("$refresh_model_view "));
            Assert.DoesNotContain(items, item => item.StartsWith("$delete "));
        }
        [Fact]
        public void ThePackagesMenuListsTheDeleteItAppliesTo()
        {
            ActionsAccess.ActionRegistry.AddActionInfo(new ActionInfo("$delete", "Package"));
            // A different name than the delete test uses, so packages from that test do not affect
            // this one.
            PackagePlugin.Store.Name = "Barrels";
            Entity package = ModelAccess.getInstance().createChildEntity("Package", null);

            string[] items = IdeHost.Jobs045.ShowMenu(ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu, package));

            // Delete must be listed and enabled for the package given in the context.
            Assert.Contains(items, item => item.StartsWith("$delete ") && !item.EndsWith("(disabled)"));
            Assert.DoesNotContain(items, item => item.StartsWith("$refresh_model_view "));
        }
    }
}

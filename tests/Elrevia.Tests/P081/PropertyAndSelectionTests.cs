/*
 * Tests of the property manager, the extension manager and the selection manager of the shared
 * core, plus two jobs run through Host.Run. TestPropertyProvider adds one modal editor and one
 * category under the module name "Module.Test". View is a selection context that is its own
 * selection, backed by an id collection the test controls. The selection test subscribes a
 * listener, registers and activates the view, and fires a selection change. It then checks that
 * the manager follows the view and, after deactivation, holds an empty selection.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Selection;
using Xunit;

namespace Elrevia.Tests.P081
{
    // A plug-in's property provider, as the diagram modules write them.
    public class TestPropertyProvider : PropertyExtensionProvider
    {
        /// <summary>
        /// Unload later removes this provider by the same module name.
        /// </summary>
        public TestPropertyProvider(string category, string editor) : base("Module.Test")
        {
            AddPropertyEditor(new PropertyEditor(editor, PropertyEditorType.Modal));
            AddCategory(new Category(category, "Test", "Test properties"));
        }
    }

    /// <summary>
    /// Because Selection returns this, the manager's Selection and ActionContext can be compared
    /// with the view itself.
    /// </summary>
    class View : AbstractSelectionContext, ISelection
    {
        /// <summary>
        /// Public so the test can pass this very collection, still empty, to FireSelectionChanged.
        /// </summary>
        public IIdCollection Ids = new IdCollection();
        public override ISelection Selection { get { return this; } }
        public IIdCollection SelectedElementIds { get { return Ids; } }
    }

    [Collection("TogetherCore")]
    public class PropertyAndSelectionTests
    {
        public PropertyAndSelectionTests(StartedCore core) { }

        [Fact]
        public void PropertyManagerHoldsWhatThePluginsProvidersHadWhenThePluginsLoaded()
        {
            IPropertyManager properties = PropertyManagerAccess.PropertyManager;
            Assert.Equal("Test", properties.GetCategory("$category.test").DisplayName);
            Assert.Equal(PropertyEditorType.Modal, properties.GetEditor("$editor.test").EditorType);
            // An unknown editor name gives null rather than an exception.
            Assert.Null(properties.GetEditor("$editor.unknown"));

            // A provider loaded after the plug-ins have loaded is only read at their next load.
            ExtensionManagerAccess.Manager.Load(new TestPropertyProvider("$category.late", "$editor.late"));
            Assert.Null(properties.GetCategory("$category.late"));
            // Unloading keeps the provider out of the shared core for later tests.
            ExtensionManagerAccess.Manager.Unload("Module.Test");
        }

        [Fact]
        public void WithTheStartsPluginsTheSelectionJobShowsTheModelAndAPackageItAdds()
        {
            // Host.Run runs the named job in its own host and returns its output.
            string output = Host.Run("together-selection", "1", "Ledgers");
            Assert.Contains("selected: 1", output);
            Assert.Contains("property browser: 2 objects", output);
        }

        [Fact]
        public void APackageAddedToTheSelectedProjectReportsTheSelectionModified()
        {
            // Id 2 is the model's project, which the new package changes.
            Assert.Contains("OnSelectedModified", Host.Run("together-selection", "2", "Ledgers"));
        }

        [Fact]
        public void SelectionFollowsTheActiveViewAndFallsBackToAnEmptyOne()
        {
            ISelectionManager manager = SelectionManagerAccess.Manager;
            Listener listener = new Listener("selection");
            // The listener is subscribed before the view is registered, so it receives both events
            // checked below.
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Selection, listener);
            View view = new View();
            manager.registerContext(view);
            view.FireContextActivated();
            // The view's selection changes to none.
            view.FireSelectionChanged(view.Ids);

            Assert.Same(view, manager.Selection);
            Assert.Same(view, manager.ActionContext);
            // Activation and the explicit change each raise one OnSelectionChange, giving two
            // events.
            Assert.Equal(new object[] { SELECTION_EVENTS.OnSelectionChange, SELECTION_EVENTS.OnSelectionChange }, listener.Got.ToArray());

            view.FireContextDeactivated();
            // After deactivation the manager falls back to an empty selection instead of null, so
            // Count can be read.
            Assert.Equal(0, manager.Selection.SelectedElementIds.Count);
            Assert.Null(manager.ActionContext);
            // Unregistering and unsubscribing keep the view and listener out of the shared manager
            // and dispatcher.
            manager.unregisterContext(view);
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Selection, listener);
        }
    }
}

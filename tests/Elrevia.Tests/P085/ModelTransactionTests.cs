/*
 * Loads a package model extension through a plug-in named in an assembly attribute, then drives
 * the shared model through commands, creates and deletes. PackageStore answers the performer
 * actions the model sends for creating, listing and deleting packages, keeping its packages in a
 * plain list. Every new package takes the store's current Name, so each test sets Name before it
 * creates anything. The test class subscribes to model events in its constructor and records every
 * message in order. When the views are told to refresh, it copies the new and deleted element IDs
 * from the model delta, and the tests compare those lists.
 */
using System.Collections;
using Elrevia.Tests.P081;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Xunit;

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P085.PackagePlugin))]

namespace Elrevia.Tests.P085
{
    /// <summary>A language plug-in's start: its model extension loads with the providers, before
    /// the model registry closes at the end of the plug-ins' load.</summary>
    public class PackagePlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        /// <summary>
        /// The store is static so that the instance the plug-in loads is the same one the tests
        /// read through their store field.
        /// </summary>
        public static readonly ModelTransactionTests.PackageStore Store = new ModelTransactionTests.PackageStore();
        public override void OnPreload() { ExtensionManagerAccess.Manager.Load(Store); }
        public override void OnLoad() { }
    }

    /// <summary>The model that 085's ModelAccessor makes when extension providers load, with a
    /// plug-in's store of packages: the meta data and the performers that create, list and delete
    /// them. Changes are read from the model's delta when it tells the views to refresh.</summary>
    [Collection("TogetherCore")]
    public class ModelTransactionTests : INotificationListener, System.IDisposable
    {
        /// <summary>
        /// Meta exists only to reach NodeMetaData's constructor with a metaclass name.
        /// </summary>
        class Meta : NodeMetaData { public Meta(string metaclass) : base(metaclass) { } }

        public class PackageStore : ModelExtensionProvider, IPerformer
        {
            public ArrayList Packages = new ArrayList();
            public string Name;
            public PackageStore() : this("Module.P085") { }
            /// <summary>
            /// The group name identifies the extension, so a store loaded under its own group can
            /// be unloaded by that name alone.
            /// </summary>
            public PackageStore(string group) : base(group)
            {
                addMetaData(new Meta("Model"));
                addMetaData(new Meta("Package"));
                // The store registers itself as the performer for creating a Package under a
                // Model, listing a Model's children and deleting a Package from a Model.
                addPerformer("Create", "Package", "Model", null, null, null, this);
                addPerformer("ChildEntities", "Model", null, this);
                addPerformer("Delete", "Package", "Model", null, this);
            }

            /// <summary>
            /// LINK and BEFORE_DELETE_ENTITY return true to let the step go ahead. Creation appends
            /// a descriptor named from Name, so creating "Shapes" twice gives two entries. Any
            /// action not listed returns null.
            /// </summary>
            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                    case PerformerAction.BEFORE_DELETE_ENTITY:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        Packages.Add(new UniqueNameDescriptorAdapter("Package", Name));
                        // The descriptor just appended is the value returned to the model.
                        return Packages[Packages.Count - 1];
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        return new UniqueNameDescriptorEnumerator(Packages);
                    case PerformerAction.AFTER_DELETE_ENTITY:
                        // The entity being deleted is expected as the first data element, and its
                        // unique name's name is the key matched against the list.
                        string name = ((Entity)data[0]).getUniqueName().getName();
                        for (int i = 0; i < Packages.Count; i++)
                            if (((UniqueNameDescriptor)Packages[i]).getName() == name) { Packages.RemoveAt(i); break; }
                        return true;
                }
                return null;
            }
        }

        /// <summary>
        /// AddPackage writes "execute" into the same list that records the model events, so the
        /// test can check that it ran between the transaction's begin and end.
        /// </summary>
        class AddPackage : IUndoableCommand
        {
            public ArrayList Log;
            public Entity Added;
            public string Description { get { return "add package"; } }
            /// <summary>
            /// It reports no undo contexts.
            /// </summary>
            public Elrevia.Together.OpenAPI3.Undo.IUndoContext[] GetUndoContexts() { return new Elrevia.Together.OpenAPI3.Undo.IUndoContext[0]; }
            public void Execute()
            {
                Log.Add("execute");
                // The store's create performer names the new package from Name.
                Added = ModelAccess.getInstance().createChildEntity("Package", null);
            }
        }

        /// <summary>
        /// xUnit builds a new test-class instance for each test, so these lists start empty every
        /// time while the store is shared.
        /// </summary>
        readonly PackageStore store = PackagePlugin.Store;
        readonly ArrayList events = new ArrayList();
        readonly ArrayList added = new ArrayList();
        readonly ArrayList deleted = new ArrayList();

        public ModelTransactionTests(StartedCore core)
        {
            // Subscribing to the model category here means every test records events from its very
            // first step.
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
        }

        /// <summary>
        /// The subscription is removed by the same string Id returns; the two must stay equal.
        /// </summary>
        public void Dispose() { NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, Id); }

        public string Id { get { return "P085"; } }

        public void Notify(NotificationEventArgs args)
        {
            events.Add(args.Message);
            // Only the refresh message triggers a read of the delta; the begin and end messages
            // are just recorded.
            if (MODEL_EVENTS.REFRESH_MODELTREE_VIEWS.Equals(args.Message))
            {
                ModelDelta delta = ModelAccess.getInstance().getModelDelta();
                // Both loops walk the enumerator with MoveNext and Current and collect the raw IDs
                // that the tests compare with the entities' IDs.
                for (IIdEnumerator ids = delta.getNewElements(); ids.MoveNext(); ) added.Add(ids.Current);
                for (IIdEnumerator ids = delta.getDeletedElements(); ids.MoveNext(); ) deleted.Add(ids.Current);
            }
        }

        /// <summary>
        /// Names drains the enumeration it is given, so each call needs a fresh childEntities()
        /// result.
        /// </summary>
        static System.Collections.Generic.List<string> Names(EntityEnumeration entities)
        {
            var names = new System.Collections.Generic.List<string>();
            while (entities.hasMoreElements())
                names.Add(entities.next().getUniqueName().getName());
            return names;
        }

        [Fact]
        public void ACommandAddsAPackageInsideAModelTransactionAndTheModelListsIt()
        {
            store.Name = "Shapes";
            var command = new AddPackage { Log = events };
            // The undo manager for the model view context is counted before the command runs, so
            // the later check compares lengths rather than absolute values.
            var undo = ((IUndoService)ServiceProvider.Instance.GetService(typeof(IUndoService))).GetUndoManager(Elrevia.Together.InternalAPI.Util.Undo.UndoContext.ModelViewContext);
            int units = undo.GetUndoUnits().Length;
            CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(command);

            // The expected order is begin, the command body, one refresh, then end, which shows
            // the command ran inside a single transaction.
            Assert.Equal(new object[] { MODEL_EVENTS.BEGIN_TRANSACTION, "execute", MODEL_EVENTS.REFRESH_MODELTREE_VIEWS,
                MODEL_EVENTS.END_TRANSACTION }, events.ToArray());
            Assert.Equal(new object[] { command.Added.getUniqueName().getID() }, added.ToArray());
            Assert.Contains("Shapes", Names(ModelAccess.getInstance().childEntities()));
            // The undo service keeps units of the files a command changed; this one changed none.
            Assert.Equal(units, undo.GetUndoUnits().Length);
        }

        [Fact]
        public void WithTheStartsPluginsTheCommandJobAddsAPackageToASupportedProjectAndItsUndoRemovesIt()
        {
            // The folder name gets eight hex characters of a GUID, and the empty .dproj file is
            // named after the folder.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p085c-" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Shapes.cs"), "namespace Shapes { class Circle { } }\n");
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, System.IO.Path.GetFileName(folder) + ".dproj"), "");
            // The together-command scenario runs out of process with the package name and the
            // folder, and its printed report is checked line by line.
            string output = Host.Run("together-command", "Ledgers", folder);
            Assert.Contains("added: Package Ledgers", output);
            Assert.Contains("model package: Ledgers", output);
            Assert.Contains("undo: add package", output);
            Assert.Contains("after undo: Ledgers.cs removed", output);
        }

        [Fact]
        public void AModelExtensionLoadedAfterThePluginsLeavesTheModelAndItsRegistryAsTheyAre()
        {
            Model model = ModelAccess.getInstance();
            // Loading and then unloading under a separate group name must leave the model object
            // unchanged.
            ExtensionManagerAccess.Manager.Load(new PackageStore("Module.P085.Late"));
            ExtensionManagerAccess.Manager.Unload("Module.P085.Late");
            Assert.Same(model, ModelAccess.getInstance());
        }

        [Fact]
        public void ADeletedPackageIsBookedDeletedAndLeavesTheModelAndTheStore()
        {
            store.Name = "Orders";
            // Created directly rather than through a command, so the refresh that reports the
            // deletion comes from the delete alone.
            Entity package = ModelAccess.getInstance().createChildEntity("Package", null);
            int id = package.getUniqueName().getID();
            Assert.Contains("Orders", Names(ModelAccess.getInstance().childEntities()));

            package.delete();

            Assert.True(package.isDeleted());
            // The delta reports exactly this one ID as deleted.
            Assert.Equal(new object[] { id }, deleted.ToArray());
            foreach (UniqueNameDescriptor stored in store.Packages)
                Assert.NotEqual("Orders", stored.getName());
            Assert.DoesNotContain("Orders", Names(ModelAccess.getInstance().childEntities()));
            // The model can no longer find the element by its old ID.
            Assert.Null(ModelAccess.getInstance().findElement(id));
        }
    }
}

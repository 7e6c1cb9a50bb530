/*
 * Starts the Together core once per test run, the way the IDE entry does, then checks plug-in
 * phases, loaded modules and providers, notification routing, registrator lookups and the log
 * file. A module initializer points the application-data folder at a new temporary folder holding
 * the `tvslog` marker before any test runs. StartedCore, shared through the TogetherCore
 * collection, then writes Plugins.config, clears the global log, and calls IDERegister and go.
 * RecordingPlugin keeps static state (its phases and its action provider) that the tests compare
 * by reference and by count. Listener records notification messages in arrival order. Host runs
 * the IdeHost executable under mono in a separate process and returns its output.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.Together.Core;
using Elrevia.Together.Core.Plugin;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Xunit;

[assembly: TogetherPlugin(typeof(Elrevia.Tests.P081.RecordingPlugin))]

namespace System.Runtime.CompilerServices
{
    // The compiler's module initializer attribute, which net48's reference assemblies lack.
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Elrevia.Tests.P081
{
    /// <summary>
    /// Exposes the base constructor so tests can create providers of any type and group.
    /// </summary>
    public class Provider : ExtensionProvider
    {
        public Provider(string type, string group) : base(type, group) { }
    }

    // A plug-in as the modules write them: providers in OnPreload, the module in OnLoad.
    public class RecordingPlugin : TogetherPlugin, IModule
    {
        /// <summary>
        /// Static and shared by the whole run. Because the core starts only once, each phase should
        /// appear once, and the Launch check relies on a count of 3.
        /// </summary>
        public static ArrayList Phases = new ArrayList();
        /// <summary>
        /// A single static instance, so tests can compare what the managers return with
        /// Assert.Same.
        /// </summary>
        public static ActionExtensionProvider Actions = new ActionExtensionProvider("Module.Test");
        /// <summary>
        /// During preload, hands the action provider and a property provider to the extension
        /// manager.
        /// </summary>
        public override void OnPreload() { Phases.Add("preload"); ExtensionManagerAccess.Manager.Load(Actions, new TestPropertyProvider("$category.test", "$editor.test")); }
        /// <summary>
        /// Loads the plug-in itself as a module, which is why GetLoadedModule("Module.Test")
        /// returns this RecordingPlugin.
        /// </summary>
        public override void OnLoad() { Phases.Add("load"); ModuleManagerAccess.Manager.Load(this); }
        public override void OnPostload() { Phases.Add("postload"); }
        public string Name { get { return "Module.Test"; } }
        public string[] ProviderTypes { get { return new string[] { ExtensionProviderType.ACTION }; } }
        public IExtensionProvider[] GetExtensionProviders(string type)
        {
            // Only ACTION is served; any other type yields null rather than an empty array.
            return type == ExtensionProviderType.ACTION ? new IExtensionProvider[] { Actions } : null;
        }
    }

    /// <summary>
    /// A registrator key made of a settable value array, used to test exact matching.
    /// </summary>
    class Exact : Elrevia.Together.Core.Registrator.IExactCondition
    {
        public object[] RegistryValues { get; set; }
    }

    /// <summary>
    /// Stores each notification's Message in order. Id is the string that UnsubscribeToCategory can
    /// be given in place of the listener.
    /// </summary>
    public class Listener : INotificationListener
    {
        public ArrayList Got = new ArrayList();
        string id;
        public Listener(string id) { this.id = id; }
        public string Id { get { return id; } }
        public void Notify(NotificationEventArgs Args) { Got.Add(Args.Message); }
    }

    // FileLogger writes into the marker file "tvslog" in the user's application-data folder when
    // it exists, and decides so at the first trace of the run, whichever test makes it: the folder
    // is a temporary one, with the marker, before any test runs.
    static class LogFolder
    {
        /// <summary>
        /// Runs when the test module loads, before any test and before the first trace decides
        /// where FileLogger writes. Each run gets a new GUID-named folder, so no earlier run's log
        /// is read.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void PointAtTemp()
        {
            string appData = Path.Combine(Path.GetTempPath(), "elrevia-appdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(appData);
            // Both variables are set, one for Mono on Unix and one for Windows, so the
            // ApplicationData folder resolves to this temporary folder on either platform.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Environment.SetEnvironmentVariable("APPDATA", appData);
            // An empty file is enough to serve as the marker.
            File.WriteAllText(Path.Combine(appData, "tvslog"), "");
        }
    }

    // Starts the core once per test run through 041's entry, Register.IDERegister() and go(),
    // as the IDE does.
    public class StartedCore
    {
        /// <summary>
        /// Subscribed after IDERegister and before go, so it holds only the plug-in events that go
        /// raises.
        /// </summary>
        public Listener Plugins = new Listener("plugins");
        public string LogFile;

        public StartedCore()
        {
            // Computed after the module initializer redirected application data, so it points at
            // the temporary folder.
            LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "tvslog");
            IdeHost.IdeCore.Start();
            // The IDE's Config/Plugins.config (041's plug-in config finds it in the IDE's bin
            // folder) with this assembly added as a plug-in, as an installation lists one.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Overwrites Plugins.config in the test bin folder. This assembly is listed by full
            // path because it is not in the IDE's own folder.
            File.WriteAllText(Path.Combine(bin, "Config", "Plugins.config"),
                "<Plugins><Service RelativePath=\"081_ElreviaTogetherCore.dll\"/>" +
                "<Service RelativePath=\"085_ElreviaTogether.dll\"/><Service RelativePath=\"045_ElreviaTogetherActions.dll\"/>" +
                "<Service RelativePath=\"033_ElreviaTogetherDiagramCore.dll\"/><Service RelativePath=\"043_ModelView.dll\"/>" +
                "<Plugin RelativePath=\"081_ElreviaTogetherCore.dll\"/><Plugin RelativePath=\"068_ElreviaTogetherDiagramExtensions.dll\"/>" +
                "<Plugin RelativePath=\"044_ElreviaTogetherDiagramBasics.dll\"/><Plugin RelativePath=\"041_ElreviaStudioTogether.dll\"/>" +
                "<Plugin RelativePath=\"029_Manager.dll\"/><Plugin RelativePath=\"043_ModelView.dll\"/>" +
                "<Plugin FullPath=\"" + typeof(RecordingPlugin).Assembly.Location + "\"/>" +
                "<Plugin RelativePath=\"Missing.dll\"/></Plugins>");
            // The entry sets the log up first, as it is in a new IDE process; a test that ran
            // before may have set it up already.
            typeof(GlobalLog).GetField("mLog", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            // IDERegister preloads the plug-ins. go is non-public and static, so it is invoked
            // through reflection to run the load and postload phases.
            Elrevia.Studio.Together.Register.IDERegister();
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Plugin, Plugins);
            typeof(Elrevia.Studio.Together.Register).GetMethod("go", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    // A job run as the host runs it, in its own process: the start loads the plug-ins of the IDE's
    // Config/Plugins.config (026's class diagram module among them), which this test core does not.
    static class Host
    {
        internal static string Run(params string[] args)
        {
            // The stub host is found by walking five levels up from the test bin folder. Each
            // argument is wrapped in quotes so paths with spaces stay whole.
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            var job = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + host + "\" \"" + string.Join("\" \"", args) + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit so a full output pipe cannot
            // block the child. On a nonzero exit code, the output becomes the failure message.
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            return output;
        }
    }

    /// <summary>
    /// xUnit creates one StartedCore for this collection and passes it to every class in it; tests
    /// within the collection do not run in parallel.
    /// </summary>
    [CollectionDefinition("TogetherCore")]
    public class TogetherCoreCollection : ICollectionFixture<StartedCore> { }

    [Collection("TogetherCore")]
    public class CoreStartTests
    {
        readonly StartedCore core;
        public CoreStartTests(StartedCore core) { this.core = core; }

        [Fact]
        public void StartReadsPluginsConfigRegistersServicesAndRunsThePhases()
        {
            Assert.Same(TogetherCore.GetServiceProvider(), ServiceProvider.Instance);
            // The core's project manager is its IIdeProjectManager service, one instance.
            Assert.IsType<Elrevia.Together.Core.Project.ProjectManager>(Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance);
            // IDERegister preloads the plug-ins, go runs the later phases.
            Assert.Equal(new object[] { "preload", "load", "postload" }, RecordingPlugin.Phases.ToArray());
            // An exact, ordered match: only these two plug-in events may reach the listener after
            // go.
            Assert.Equal(new object[] { PLUGIN_EVENTS.PLUGIN_PluginsLoaded, PLUGIN_EVENTS.PLUGIN_PluginsPostloadFinished }, core.Plugins.Got.ToArray());

            // What loaded: the plug-in's module and its providers.
            Assert.Same(RecordingPlugin.Actions, ModuleManagerAccess.Manager.GetLoadedModule("Module.Test").GetExtensionProviders(ExtensionProviderType.ACTION)[0]);
            var loaded = new System.Collections.Generic.List<object>();
            // The managers return IEnumerator, not IEnumerable, so results are copied into lists
            // before asserting.
            for (IEnumerator e = ModuleManagerAccess.Manager.GetLoadedProviders(ExtensionProviderType.ACTION); e.MoveNext(); )
                loaded.Add(e.Current);
            Assert.Contains((object)RecordingPlugin.Actions, loaded);
            Assert.Contains(loaded, p => p.GetType().FullName == "Elrevia.Together.Core.Actions.CoreActionExtentionProvider");
            // The loaded modules: each plug-in's provider group, and the plug-in that loaded
            // itself as a module in place of its group.
            var modules = new System.Collections.Generic.List<string>();
            for (IEnumerator e = ModuleManagerAccess.Manager.GetLoadedModules(null); e.MoveNext(); )
                modules.Add(((IModule)e.Current).Name);
            // Assert.Subset takes the superset first, so every listed name must be loaded, and
            // further modules may be loaded as well.
            Assert.Subset(new System.Collections.Generic.HashSet<string>(modules),
                new System.Collections.Generic.HashSet<string> { "Module.Core", "Module.Diagram.Basics", "Module.Diagram.Extension", "Module.IdeCore", "Module.Test" });
            Assert.IsType<RecordingPlugin>(ModuleManagerAccess.Manager.GetLoadedModule("Module.Test"));
            Assert.Equal("Elrevia.Together.Diagram.Basics.Diagram.BasicDiagramExtensionProvider",
                ModuleManagerAccess.Manager.GetLoadedModule("Module.Diagram.Basics").GetExtensionProviders(ExtensionProviderType.DIAGRAM)[0].GetType().FullName);
            // 044's DiagramBasicsModule loads its diagram provider (its in-place text editor reads
            // 054's TextAreaControl resources).
            Assert.Contains(Loaded(ExtensionManagerAccess.Manager, ExtensionProviderType.DIAGRAM),
                p => p.GetType().FullName == "Elrevia.Together.Diagram.Basics.Diagram.BasicDiagramExtensionProvider");

            // Launch runs the later phases once only.
            PluginManager.Launch();
            // Launch after go runs no phase again, so the count stays at 3.
            Assert.Equal(3, RecordingPlugin.Phases.Count);
        }

        [Fact]
        public void ExtensionProvidersAreListedByTypeAndUnloadedByGroup()
        {
            IExtensionProviderManager manager = ExtensionManagerAccess.Manager;
            Listener listener = new Listener("ext");
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, listener);
            // Beside what the plug-ins loaded (068's diagram provider, P085's model provider ...).
            Provider model = new Provider(ExtensionProviderType.DIAGRAM, "Module.Other");
            Provider resource = new Provider(ExtensionProviderType.RESOURCE, "Module.Other");
            // Both providers share group Module.Other, which the module manager then lists as a
            // module of that name.
            manager.Load(model, resource);

            Assert.Contains((object)model, Loaded(manager, ExtensionProviderType.DIAGRAM));
            // Listing is by type, so the RESOURCE provider is absent from the DIAGRAM list.
            Assert.DoesNotContain((object)resource, Loaded(manager, ExtensionProviderType.DIAGRAM));
            Assert.Same(resource, ModuleManagerAccess.Manager.GetLoadedModule("Module.Other").GetExtensionProviders(ExtensionProviderType.RESOURCE)[0]);

            // Unloading by group removes the module and both providers. ACTION providers remain,
            // showing that only this group was affected.
            manager.Unload("Module.Other");
            Assert.Null(ModuleManagerAccess.Manager.GetModule("Module.Other"));
            Assert.DoesNotContain((object)resource, Loaded(manager, ExtensionProviderType.RESOURCE));
            Assert.DoesNotContain((object)model, Loaded(manager, ExtensionProviderType.DIAGRAM));
            Assert.True(manager.GetLoadedExtensions(ExtensionProviderType.ACTION).MoveNext());
            // A single Load call of two providers raises one loaded event, and the unload raises
            // one group event.
            Assert.Equal(new object[] { EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded,
                EXTENSION_PROVIDER_EVENTS.UnloadExtensionProviderGroup }, listener.Got.ToArray());
            // Unsubscribes so later tests' provider events do not reach this listener.
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, listener);
        }

        /// <summary>
        /// Copies an enumerator into a list so xUnit collection asserts can use it.
        /// </summary>
        static System.Collections.Generic.List<object> Loaded(IExtensionProviderManager manager, string type)
        {
            var all = new System.Collections.Generic.List<object>();
            for (IEnumerator e = manager.GetLoadedExtensions(type); e.MoveNext(); )
                all.Add(e.Current);
            return all;
        }

        [Fact]
        public void NotificationsReachTheirCategoryAndAllUntilUnsubscribed()
        {
            INotificationDispatcher dispatcher = NotificationDispatcher.Instance;
            Listener model = new Listener("model");
            Listener all = new Listener("all");
            Listener config = new Listener("config");
            dispatcher.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, model);
            dispatcher.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_All, all);
            dispatcher.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Config, config);

            // The first message reaches both the model and all-categories listeners. After "model"
            // is unsubscribed by its id, the second reaches only the all-categories listener. The
            // config listener gets nothing: 1, 2 and 0 messages.
            dispatcher.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, MODEL_EVENTS.CommandStarted, null));
            dispatcher.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, "model");
            dispatcher.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, MODEL_EVENTS.CommandStarted, null));
            dispatcher.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_All, all);

            Assert.Single(model.Got);
            Assert.Equal(2, all.Got.Count);
            Assert.Empty(config.Got);
        }

        [Fact]
        public void ExactConditionsWhoseValuesArePrefixesOfOthersKeepTheirOwnItems()
        {
            // "Class" is a prefix of ("Class", "Rename"). Each key must still find its own item,
            // and an unregistered key must give null.
            var registry = new Elrevia.Together.Core.Registrator.RegistratorImpl();
            Assert.True(registry.register(new Exact { RegistryValues = new object[] { "Class" } }, "short"));
            Assert.True(registry.register(new Exact { RegistryValues = new object[] { "Class", "Rename" } }, "long"));
            Assert.Equal("short", registry.findRegisteredItem(new Exact { RegistryValues = new object[] { "Class" } }));
            Assert.Equal("long", registry.findRegisteredItem(new Exact { RegistryValues = new object[] { "Class", "Rename" } }));
            Assert.Null(registry.findRegisteredItem(new Exact { RegistryValues = new object[] { "Package", "Rename" } }));
        }

        [Fact]
        public void TracesGoThroughTheGlobalLogIntoTheLogFile()
        {
            // Trace and TraceException must land in the file, while the Info-level trace below the
            // log's importance level must not.
            DebugMonitor.Trace(this, "Trace title", "trace details");
            DebugMonitor.TraceException(this, new InvalidOperationException("broken on purpose"));
            // Traces below the log's importance level stay out of the file.
            GlobalLog.Instance.Trace(Log.Level.Info, Log.Category.Info, "Test", this, "too low", "");

            string text;
            // Opened with FileShare.ReadWrite because the logger may still hold the file open for
            // writing.
            using (FileStream stream = new FileStream(core.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                text = new StreamReader(stream).ReadToEnd();
            // The logger writes this header when it creates the file.
            Assert.StartsWith("TVS LOG FILE CREATED ON", text);
            Assert.Contains("Trace title - trace details", text);
            Assert.Contains("broken on purpose", text);
            Assert.DoesNotContain("too low", text);
        }
    }
}

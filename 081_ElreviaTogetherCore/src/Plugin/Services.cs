using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.Core.Plugin;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Resources;

// The core's services, registered by ServiceProviderBase.Startup when Config/Plugins.config
// lists this assembly as a <Service>.
[assembly: TogetherService(typeof(INotificationDispatcher), typeof(NotificationDispatcherImpl), true, false)]
[assembly: TogetherService(typeof(IExtensionProviderManager), typeof(ExtensionProviderManager), true, false)]
[assembly: TogetherService(typeof(IModuleManager), typeof(ModuleManager), true, true)]
[assembly: TogetherService(typeof(IUndoService), typeof(Elrevia.Together.Core.Undo.UndoService), true, false)]
[assembly: TogetherService(typeof(Elrevia.Together.OpenAPI3.Config.IDesignerConfigManager), typeof(Elrevia.Together.Core.Config.DesignerConfigManager), true, false)]
[assembly: TogetherService(typeof(ICommandProcessor), typeof(Elrevia.Together.Core.Commands.CommandProcessor), true, false)]
[assembly: TogetherService(typeof(IResManager), typeof(Elrevia.Together.Core.Resources.ResourceManager), true, false)]
[assembly: TogetherService(typeof(Elrevia.Together.Core.Properties.PropertyManager), true, true, typeof(Elrevia.Together.OpenAPI3.Inspector.IPropertyManager), typeof(Elrevia.Together.OpenAPI3.Inspector.IPropertyCollector))]
[assembly: TogetherService(typeof(Elrevia.Together.OpenAPI3.Selection.ISelectionManager), typeof(Elrevia.Together.Core.Selection.SelectionManager), true, false)]
// Started with the services: it follows the model's automatic synchronization from the start.
[assembly: TogetherService(typeof(Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProjectManager), typeof(Elrevia.Together.Core.Project.ProjectManager), true, true)]

// The core's own plug-in: its module loads the core actions (PluginManager, <Plugin> entry).
[assembly: TogetherPlugin(typeof(Elrevia.Together.Core.CoreModule))]

// The code-model performers' plug-in: PluginManager creates FolderUndoProvider when
// Config/Plugins.config lists this assembly as a <Plugin>; its load adds it to the undo service,
// which then keeps the namespace folders that FolderSupport adds and removes during a command.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherPlugin(typeof(Elrevia.Together.ModelPerformers.Undo.FolderUndoProvider))]

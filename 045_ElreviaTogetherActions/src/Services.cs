// The actions' services, registered by the core's ServiceProviderBase.Startup when
// Config/Plugins.config lists this assembly as a <Service>.
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;
using Elrevia.Together.OpenAPI3.ServiceProvider;

// ActionsAccess.ActionRegistry: the registry 041's ActionManager fills from the plug-ins' action
// providers.
[assembly: TogetherService(typeof(IActionRegistry), typeof(Elrevia.Together.Actions.ActionRegistry), true, false)]
// ActionsAccess.ContextCreator: the contexts the menus and the toolbox ask actions about.
[assembly: TogetherService(typeof(IActionContextCreator), typeof(Elrevia.Together.Actions.Context.ActionContextCreator), true, false)]
// ActionsAccess.ToolbarBuilder: the toolbars of a use area's actions (the model view's).
[assembly: TogetherService(typeof(IActionToolbarBuilder), typeof(Elrevia.Together.Actions.Toolbar.ActionToolbarBuilder), true, false)]
// ActionsAccess.MenuBuilder: the menus of a context's actions, by group and priority.
[assembly: TogetherService(typeof(IActionMenuBuilder), typeof(Elrevia.Together.Actions.Menu.ActionMenuBuilder), true, false)]
// The actions module: its standard action provider (the add new item) is loaded with the plug-ins.
[assembly: TogetherPlugin(typeof(Elrevia.Together.Actions.ActionsModule))]

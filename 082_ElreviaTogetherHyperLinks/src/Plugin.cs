// The hyperlinks' plug-in: PluginManager creates HyperlinkModule when Config/Plugins.config lists
// this assembly as a <Plugin>; its load registers the link performers and actions and makes the
// HyperlinkManager.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherPlugin(typeof(Elrevia.Together.HyperLinks.HyperlinkModule))]

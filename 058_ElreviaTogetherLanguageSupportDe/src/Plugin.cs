// The Pascal language support of the class diagram, created by the core's PluginManager when
// Config/Plugins.config lists this assembly as a <Plugin>.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherPlugin(typeof(Elrevia.Together.LanguageSupport.Delphi.DelphiModule))]

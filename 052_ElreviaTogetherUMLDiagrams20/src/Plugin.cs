// The UML 2.0 diagram plug-ins that build, created by the core's PluginManager when
// Config/Plugins.config lists this assembly as a <Plugin>.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams20.DiagramUseCase.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams20.DiagramDeployment.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams20.DiagramActivity.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams20.DiagramComponent.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams20.DiagramClass.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams20.DiagramStateChart.DiagramModule))]

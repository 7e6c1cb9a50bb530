// The UML 1.x diagram plug-ins that build, created by the core's PluginManager when
// Config/Plugins.config lists this assembly as a <Plugin>.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.Common.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.DiagramUseCase.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.DiagramStateChart.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.DiagramActivity.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.DiagramComponent.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.DiagramDeployment.DiagramModule))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.UMLDiagrams1x.DiagramClass.DiagramModule))]

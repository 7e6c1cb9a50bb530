using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Metadata provider of the class diagram 2.0 (loaded by its module at preload): the project,
	/// design package and class data of ModelDataProvider.cs.
	/// </summary>
	internal class MDModelProvider : ModelExtensionProvider
	{
		public MDModelProvider(string group) : base(group)
		{
			addMetaData(new Class20Data());
			addMetaData(new ProjectData());
			addMetaData(new DesignPackageData());
		}
	}
}

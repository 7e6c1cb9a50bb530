/*
 * Declares how designer configurations are found and maintained at four scopes: default, solution,
 * project and diagram. The Get...Config methods return an IDesignerConfig, the GetConfigFile
 * methods return a path string, and RenameConfig reports its outcome as a bool.
 */
using Elrevia.Together.OpenAPI3.IDECore.Project;


namespace Elrevia.Together.OpenAPI3.Config
{
	public interface ITogetherConfigManager
	{
		IDesignerConfig GetDefaultConfig();
		IDesignerConfig GetConfigForSolution();
		IDesignerConfig GetConfigForProject(string projectName);

		IDesignerConfig GetConfigForDiagram(string diagramUin);

        void RemoveConfigForProject(string projectName);
        void RemoveConfigForDiagram(string diagramUin);
        bool RenameConfig(string OldConfigFileName, string NewConfigFileName);

        string GetConfigFileForSolution();
        string GetConfigFileForProject(IIdeProject project);
        string GetConfigFileForProject(string projectFullName);
        string GetConfigFileForDiagram(string diagramUin);

        string GetConfigFileForDiagramFile(string diagramFileName);
		void HandleOldSolutionAndProjectConfigs();
	}
}

using System;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>How the structure view sorts its nodes: in source order or by name.</summary>
	public enum TExplorerSortType { estNone, estAlpha }

	/// <summary>
	/// The IDE's structure view options service: which categories it shows (the indices of
	/// IModuleExplorerFlags), how it sorts, whether declarations show as source text, and its
	/// options dialog; Modified is raised when an option changes.
	/// </summary>
	public interface IModuleExplorerServices
	{
		event EventHandler Modified;
		bool GetVisible(int category);
		TExplorerSortType GetSortType();
		bool GetDeclarationSyntax();
		void ExecuteDialog();
	}
}

using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.OpenAPI3.Actions.ToolBox
{
	/// <summary>
	/// Provides simple way of reporting on the Enable/Disable status of the Toolbox Actions.
	/// </summary>
	public interface IToolboxActionState
	{
		/// <summary>
		/// Queried with the current action context; true leaves the toolbox action enabled for that
		/// context.
		/// </summary>
		bool IsEnabled(IActionContext objActions);
	}
}

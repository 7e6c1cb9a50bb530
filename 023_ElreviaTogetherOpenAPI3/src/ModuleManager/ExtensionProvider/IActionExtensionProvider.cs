/*
 * Extension provider that contributes actions, their infos and action groups as arrays.
 */
using Elrevia.Together.OpenAPI3.Actions;


namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
	public interface IActionExtensionProvider : IExtensionProvider
	{ 
		IAction[] Actions { get; }
		IActionInfo[] ActionInfos { get; }
		IActionGroup[] ActionGroups { get; }
	}
}

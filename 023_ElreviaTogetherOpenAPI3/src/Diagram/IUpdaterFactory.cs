using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// updater factory interface,
	/// used by diagram service when diagram element are created at runtime
	/// </summary>
	public interface IUpdaterFactory
	{
		IElementUpdater createUpdater();
	}
}

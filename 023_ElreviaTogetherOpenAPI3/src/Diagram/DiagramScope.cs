/*
 * Four sequential scope codes, widening from the active diagram to the whole model.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public struct DiagramScope
	{
		public const int ACTIVE = 0;
		public const int ACTIVE_WITH_NEIGHBOUR = 1;
		public const int ALL_OPENED = 2;
		public const int ALL_IN_MODEL = 3;
	}
}

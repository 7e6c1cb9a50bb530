/*
 * Bit flags where UPDATE ORs UPDATE_NODES and UPDATE_LINKS, giving 6; NONE is 0.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public struct DiagramState
	{
		public const int NONE = 0;
		public const int REFRESH = 1;
		public const int UPDATE_NODES = 2;
		public const int UPDATE_LINKS = 4;
		public const int UPDATE = UPDATE_NODES | UPDATE_LINKS;
	}
}

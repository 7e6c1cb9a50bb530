/*
 * Bit flags for execute's notifyMode; DEFAULT ORs both, giving 3.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public struct DiagramNotifyMode
	{
		public const int LAYOUT = 1;
		public const int SAVE_BOUNDS = 2;
		public const int DEFAULT = LAYOUT | SAVE_BOUNDS;
	}
}

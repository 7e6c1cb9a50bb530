/*
 * Holds two integer codes for diagram event modes, pass-through and accumulate.
 */
namespace Elrevia.Together.Diagram.Core
{
	internal struct DiagramEventMode
	{
		public static int PASS_THROUGH = 0;
		public static int ACCOMULATE = 1;
	}
}

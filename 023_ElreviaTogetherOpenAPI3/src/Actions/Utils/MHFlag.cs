/*
 * Traversal bit flags: NODES, LINKS and DIAGRAMS are kind bits, DESIGN and SOURCECODE are two
 * further bits, and each combined constant is their sum, e.g. NODES_SC 17 = 1 + 16 and NODES_ALL
 * 25 = 1 + 8 + 16.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>
	/// <para>This class contains MH_ traversing flags.</para>
	/// </summary>
	public struct MHFlag
	{
		public const int NODES = 1;
		public const int LINKS = 2;
		public const int DIAGRAMS = 4;

		public const int DESIGN = 8;
		public const int SOURCECODE = 16;

		public const int NODES_DESIGN = 9;
		public const int NODES_SC = 17;
		public const int NODES_ALL = 25;

		public const int LINKS_DESIGN = 10;
		public const int LINKS_SC = 18;
		public const int LINKS_ALL = 26;

		public const int DIAGRAMS_DESIGN = 12;
		public const int DIAGRAMS_SC = 20;
		public const int DIAGRAMS_ALL = 28;

		/// <summary>
		/// ALL is 31, with all five bits set.
		/// </summary>
		public const int ALL = 31;
	}
}

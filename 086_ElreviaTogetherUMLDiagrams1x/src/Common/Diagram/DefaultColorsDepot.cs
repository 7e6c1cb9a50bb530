using System.Drawing;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram
{
	/// <summary>
	/// The colours a diagram's shapes have while their element sets none: a start state and a
	/// synchronization bar are filled black (the colours the state chart's create actions give
	/// them). Written from its caller, the state chart module.
	/// </summary>
	public class DefaultColorsDepot
	{
		public class StartStateShape
		{
			public static readonly Color Inside = Color.Black;
		}

		public class SyncBar
		{
			public static readonly Color Inside = Color.Black;
		}
	}
}

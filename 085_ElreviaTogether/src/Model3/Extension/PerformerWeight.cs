/*
 * Couples one candidate PerformerPair with a Hashtable of its scores keyed by category number,
 * filled by PerformerManager while it chooses a factory.
 */
namespace Elrevia.Together.Model3.Extension
{
	using System.Collections;

	internal class PerformerWeight
	{
		private PerformerPair pair;
		private readonly Hashtable weights = new Hashtable();

		internal PerformerWeight( PerformerPair pair )
		{
			Pair = pair;
		}

		public PerformerPair Pair
		{
			get
			{
				return pair;
			}
			set
			{
				pair = value;
			}
		}

		public Hashtable Weights
		{
			get
			{
				return weights;
			}
		}
	}
}

/*
 * Extends the constraint set with two nested kinds, Edge and Vertex, each adding its own int flag
 * constants; EventFactory creates one of each kind.
 */
namespace com.tormera.modules.nlayout.@event
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/util/ConstraintSet;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ReshapeInstructions : com.tormera.modules.nlayout.util.ConstraintSet
	{
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/event/ReshapeInstructions;")]
		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Edge : com.tormera.modules.nlayout.@event.ReshapeInstructions
		{
			/// <summary>
			/// TO_PLACE_LABELS is 1 and TO_POSITION_ADORNMENTS is 2, which are separate bits, so
			/// both can be set in one int as 3.
			/// </summary>
			public const int TO_PLACE_LABELS = 1;

			public const int TO_POSITION_ADORNMENTS = 2;
		}

		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/event/ReshapeInstructions;")]
		public interface Vertex : com.tormera.modules.nlayout.@event.ReshapeInstructions
		{
			public const int TO_AVOID_OVERLAPPING = 1;
		}
	}
}

/*
 * A mutable pair of start and end offsets; default(SciTextPositions) holds 0 and 0.
 */
namespace Elrevia.SCI
{
	public struct SciTextPositions
	{
		public int StartOffset;
		public int EndOffset;

		public SciTextPositions( int offset, int endOffset )
		{
			StartOffset = offset;
			EndOffset = endOffset;
		}
	}
}

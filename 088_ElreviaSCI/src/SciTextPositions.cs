/*
 * Start and end text offsets; a default value has both at zero.
 */
namespace Elrevia.SCI
{
	public struct SciTextPositions {
		
		public int      StartOffset;
		public int      EndOffset;		
		
	}
}

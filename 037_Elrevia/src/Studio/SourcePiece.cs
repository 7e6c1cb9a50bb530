/*
 * Carries a byte array together with an offset and a length.
 */
namespace Elrevia.Studio
{
	internal struct SourcePiece 
	{
		public byte[] text;

		public int offset;

		public int length;
	}
}

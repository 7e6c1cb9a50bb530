namespace Elrevia.Delphi
{
	/// <summary>
	/// This struct represents a piece of text to run through the scanner.
	/// </summary>
	public struct SourcePiece
	{
		public byte[]				text;
		public int					offset;
		/// <summary>
		/// The text slice to scan is the bytes from offset up to offset plus length.
		/// </summary>
		public int					length;
	}
}

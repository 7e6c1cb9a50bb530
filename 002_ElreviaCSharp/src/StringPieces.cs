namespace Elrevia.CSharp
{
	/// <summary>
	/// Hands a string to the scanner as one piece, then the empty piece that ends the input.
	/// </summary>
	internal class StringPieces : ISourcePieces
	{
		string text;

		internal StringPieces(string text)
		{
			this.text = text;
		}

		SourcePiece ISourcePieces.GetNext()
		{
			SourcePiece piece = new SourcePiece();
			if (text != null)
			{
				piece.text = text.ToCharArray();
				piece.length = piece.text.Length;
				text = null;
			}
			return piece;
		}
	}
}

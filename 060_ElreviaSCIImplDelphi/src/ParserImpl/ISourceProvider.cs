// Written from its implementer (StringPieces in SourcePiece.cs, which names its namespace): no
// file held it.
using Elrevia.SCI.Impl.Delphi.ParserImpl;

namespace Elrevia.SCI2
{
	/// <summary>
	/// Feeds a file's source to the parser piece by piece.
	/// </summary>
	internal interface ISourceProvider
	{
		SourcePiece GetNext();
		int FilenameKey { get; }
		string Filename { get; }
		string Text { get; }
	}
}

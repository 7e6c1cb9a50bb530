/*
 * Gives out source pieces one at a time, plus the file's name and key.
 */
namespace Elrevia.Studio
{
	internal interface ISourceProvider
	{
		SourcePiece GetNext();

		int FilenameKey
		{
			get;
		}

		string Filename
		{
			get;
		}
	}
}

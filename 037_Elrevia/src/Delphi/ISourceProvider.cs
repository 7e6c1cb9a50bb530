namespace Elrevia.Delphi
{
	///-----------------------------------------------------
	/// Interface for something that feeds source code.
	///-----------------------------------------------------
	public interface ISourceProvider {
		///	-----------------------------------------------------
		/// Gets the next piece of source code.
		/// -----------------------------------------------------
		SourcePiece GetNext();

		///	-----------------------------------------------------
		/// Use this to create unique integer values filenames.
		/// -----------------------------------------------------
		int FilenameKey {
			// A unique integer per file, used as a key in place of its name.
			get;
		}
	}
}

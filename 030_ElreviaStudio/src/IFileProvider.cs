using System;
using System.IO;

namespace Elrevia.Studio
{
    /// <summary>
    /// A struct, so each returned piece is a copy; the text array inside it is still shared by
    /// reference.
    /// </summary>
    public struct SourcePiece1
    {
        /// <summary>
        /// The buffer may be longer than the usable text; only offset and length mark the part to
        /// parse.
        /// </summary>
        public char[] text;
        public int offset;
        public int length;
    }

    /// <summary>
    /// Implementations hand out text piece by piece through GetNext, and also give the file key and
    /// name shown during refactoring.
    /// </summary>
    public interface ISourceProvider1
    {
        /// <summary>
        /// Get the next sourcepiece to parse
        /// </summary>
        /// <returns>A sourcepiece containing the next set of text to parse</returns>
        SourcePiece1    GetNext();

        /// <summary>
        /// Returns the filename key of the parsed file.
        /// </summary>
        int             FilenameKey  { get; }

        /// <summary>
        /// Used by the refactoring to display feedback to the user, about
        /// which file is currently parsed. 
        /// </summary>
        String          Filename    { get; }

    }

    /// <summary>
    /// Interface for creating source providers. This interface is used 
    /// upon parsing of a file having included other. File providers are 
    /// then created on this interface. 
    /// This interface is NOT provided by the designers, but are instead
    /// left to each language to implement. 
    /// </summary>
    public interface ISourceProviderCreator1
    {
        /// <summary>
        /// Opens a ISourceProvider for the specified file.
        /// </summary>
        /// <param name="filename">
        ///     The name of the file to open a sourceprovider for
        /// </param>
        ISourceProvider1    OpenSource( String filename );
    }
}

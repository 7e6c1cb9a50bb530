namespace Elrevia.Studio 
{
	/// <summary>
	/// Defines methods for creating an <see cref="ISourceProvider" />.
	/// </summary>
	internal interface ISourceProviderCreator 
	{
		/// <summary>
		/// Creates an <see cref="ISourceProvider" /> for the given file.
		/// </summary>
		/// <param name="filename">
		/// the filename of the file that is opened using the created <see cref="ISourceProvider" />
		/// </param>
		/// <returns>
		/// an <see cref="ISourceProvider" /> for the given file
		/// </returns>
		ISourceProvider OpenSource(string filename);
	}
}

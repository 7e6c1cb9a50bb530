namespace Elrevia.CSharp
{
	/// <summary>
	/// A place in a source file: the file's index in its project and name, with the line and
	/// column counted from 1.
	/// </summary>
	internal struct Location
	{
		internal int fileIndex;
		internal string name;
		internal int line;
		internal int column;
	}
}

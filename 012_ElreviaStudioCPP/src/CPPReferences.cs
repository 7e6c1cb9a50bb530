using System;
using System.Collections;
using System.IO;

namespace Elrevia.Studio.CPP
{
	/// <summary>
	/// Reports one reference: the text of its line, its file, line and column, and its offset in
	/// the file.
	/// </summary>
	internal delegate void SourceReferenceFoundEvent (string lineText, string filename, int line, int col, int filePos);

	/// <summary>
	/// The locations found so far, by file.
	/// </summary>
	internal class CPPReferences
	{
		public Hashtable FileReferences = new Hashtable ();

		/// <summary>
		/// Records a location; true when it was recorded before.
		/// </summary>
		public bool AddReference (string fileName, int line, int column)
		{
			SourceLineRefs refs = (SourceLineRefs)FileReferences [fileName];
			if (refs == null)
				FileReferences [fileName] = refs = new SourceLineRefs (fileName);
			return refs.Add (line, column);
		}
	}

	/// <summary>
	/// The locations in one file, each line and column packed into one int.
	/// </summary>
	internal class SourceLineRefs : IEnumerable
	{
		private ArrayList refs = new ArrayList ();
		public string DisplayName;

		public SourceLineRefs (string fileName)
		{
			DisplayName = fileName;
		}

		public static int PackValue (int line, int column)
		{
			return (line << 12) | (column & 0xFFF);
		}

		public static void UnpackValue (int packedVal, out int line, out int column)
		{
			line = packedVal >> 12;
			column = packedVal & 0xFFF;
		}

		public bool Add (int line, int column)
		{
			int packed = PackValue (line, column);
			if (refs.Contains (packed))
				return true;
			refs.Add (packed);
			return false;
		}

		public IEnumerator GetEnumerator ()
		{
			return refs.GetEnumerator ();
		}
	}
}

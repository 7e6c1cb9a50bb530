using System.Collections;

namespace Elrevia.CSharp
{
	/// <summary>
	/// A comment the scanner passed: it starts at startOffset and ends at endOffset; markOffset is
	/// where the token or comment before it ended, so a doc comment belongs to the node whose mark
	/// is its end, and adjacent /// lines chain end to mark.
	/// </summary>
	internal class Comment
	{
		internal int startOffset;
		internal int endOffset;
		internal int markOffset;
		internal bool docComment;
		internal string text;
	}

	/// <summary>
	/// A preprocessor directive; a region spans from its #region to the end of its #endregion.
	/// </summary>
	internal class Directive
	{
		internal enum Kind { Define, Undef, If, Elif, Else, Endif, Region, Line, Error, Warning, Pragma }
		internal Kind kind;
		internal int startOffset;
		internal int endOffset;
		internal string text;
	}

	/// <summary>
	/// The offset space of a project's sources: each file parsed gets its own range of offsets
	/// after the ones before it (offset 0 is none), so a node's offsets name its file, line and
	/// column. The scanner keeps the offsets of the current token here.
	/// </summary>
	internal class Sources
	{
		/// <summary>One file's range of offsets and the offsets its lines start at.</summary>
		internal class Source
		{
			internal string name;
			internal int fileIndex;
			internal int start;
			internal int end;
			internal int[] offsets = new int[16];
			internal int count;

			internal void AddLine(int offset)
			{
				if (count == offsets.Length)
				{
					int[] larger = new int[count * 2];
					offsets.CopyTo(larger, 0);
					offsets = larger;
				}
				offsets[count++] = offset;
			}
		}

		/// <summary>What a project keeps of the offset space while another project is current.</summary>
		internal class SourceState
		{
			internal ArrayList sources = new ArrayList();
			internal ArrayList comments = new ArrayList();
			internal ArrayList directives = new ArrayList();
			internal int next = 1;
			internal Source current;
		}

		static SourceState state = new SourceState();
		internal static int tokenOffset, lastOffset, lastMark, currentOffset;

		internal static int TokenOffset { get { return tokenOffset; } }
		internal static int LastOffset { get { return lastOffset; } }
		internal static int LastMark { get { return lastMark; } }
		internal static int CurrentOffset { get { return currentOffset; } }
		internal static IList Comments { get { return state.comments; } }
		internal static IList Directives { get { return state.directives; } }

		internal static void SetSourceState(SourceState s)
		{
			state = s;
		}

		internal static void Reset()
		{
			state.sources.Clear();
			state.comments.Clear();
			state.directives.Clear();
			state.next = 1;
			state.current = null;
		}

		/// <summary>Starts the file's range at the next free offset; its first line starts there.</summary>
		internal static void StartSource(string filename, int index)
		{
			// A file parsed again gets a new range in place of its old one.
			for (int i = state.sources.Count - 1; i >= 0; i--)
				if (((Source)state.sources[i]).name == filename)
					state.sources.RemoveAt(i);
			Source s = new Source();
			s.name = filename;
			s.fileIndex = index;
			s.start = s.end = state.next;
			s.AddLine(s.start);
			state.sources.Add(s);
			state.current = s;
			// The parser reads the offsets before its first token is scanned: they start at the file,
			// not where the last file parsed (maybe another project's) ended.
			tokenOffset = lastOffset = lastMark = currentOffset = s.start;
		}

		internal static void EndSource()
		{
			if (state.current != null)
				state.next = state.current.end + 1;
			state.current = null;
		}

		/// <summary>
		/// The file the scanner reads into. Text scanned outside a file (a piece of text parsed on
		/// its own) gets a fresh range that names no file.
		/// </summary>
		internal static Source Begin()
		{
			if (state.current == null || state.current.name == null)
			{
				Source s = new Source();
				s.fileIndex = -1;
				s.start = s.end = state.next;
				s.AddLine(s.start);
				state.current = s;
			}
			return state.current;
		}

		internal static Source SourceFromOffset(int offset)
		{
			foreach (Source s in state.sources)
				if (offset >= s.start && offset <= s.end)
					return s;
			return null;
		}

		internal static bool OffsetValid(int offset)
		{
			return offset > 0 && SourceFromOffset(offset) != null;
		}

		internal static int FileOffset(string name)
		{
			foreach (Source s in state.sources)
				if (s.name == name)
					return s.start;
			return 0;
		}

		internal static int FileOffset(int fileIndex)
		{
			foreach (Source s in state.sources)
				if (s.fileIndex == fileIndex)
					return s.start;
			return 0;
		}

		internal static Location OffsetToLocation(int offset)
		{
			Source s = SourceFromOffset(offset);
			return OffsetToLocation(offset, s, s == null ? -1 : s.fileIndex);
		}

		internal static Location OffsetToLocation(int offset, Source s, int fileIndex)
		{
			Location loc = new Location();
			loc.fileIndex = fileIndex;
			if (s == null)
				return loc;
			loc.name = s.name;
			if (s.fileIndex >= 0)
				loc.fileIndex = s.fileIndex;
			int line = 0;
			while (line + 1 < s.count && s.offsets[line + 1] <= offset)
				line++;
			loc.line = line + 1;
			loc.column = offset - s.offsets[line] + 1;
			return loc;
		}

		internal static int LocationToOffset(Location loc)
		{
			foreach (Source s in state.sources)
				if (s.fileIndex == loc.fileIndex && loc.line >= 1 && loc.line <= s.count)
					return s.offsets[loc.line - 1] + loc.column - 1;
			return 0;
		}
	}
}

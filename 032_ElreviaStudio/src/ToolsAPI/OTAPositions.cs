using System;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>
	/// A position in an edit buffer as the editor shows it: column before line.
	/// </summary>
	public struct OTAEditPos
	{
		public short Col;
		public int Line;

		public OTAEditPos(short col, int line)
		{
			Col = col;
			Line = line;
		}
	}

	/// <summary>
	/// A position in an edit buffer by character: index in the line before line.
	/// </summary>
	public struct OTACharPos
	{
		public short CharIndex;
		public int Line;

		public OTACharPos(short charIndex, int line)
		{
			CharIndex = charIndex;
			Line = line;
		}
	}

	public interface IOTAEnvironmentOptions
	{
		object GetOptionValue(string ValueName);
	}

	public interface IOTAHelpTrait
	{
	}
}

using System;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// The editor's buffer changed while it was being parsed; the project symbol manager parses it
	/// again, up to ten times.
	/// </summary>
	internal class BufferChangedException : Exception
	{
		public BufferChangedException() : base("The buffer changed during the parse")
		{
		}
	}
}

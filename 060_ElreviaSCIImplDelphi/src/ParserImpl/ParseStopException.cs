using System;

namespace Elrevia.SCI.Impl.Delphi.ParserImpl
{
	/// <summary>
	/// Internal for stop the parser
	/// </summary>
	internal class ParseStopException : Exception
	{
		public ParseStopException() {}
	}
}

/*
 * Message-only exception; source providers throw it for overlong lines.
 */
using System;

namespace Elrevia.Studio
{
	internal class ParseError : Exception
	{
		public ParseError(string Message) : base(Message) { }
	}
}

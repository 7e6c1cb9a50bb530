namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// Thrown when the parser cannot go on with its input.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ParseException : java.lang.Exception
	{
		public ParseException()
		{
		}

		public ParseException(string message):base(message)
		{
		}
	}
}

namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// Text helpers shared by the parsers and the dumps they write.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ParseUtils
	{
		public static readonly string lineSeparator = Environment.NewLine;
	}
}

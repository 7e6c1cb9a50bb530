using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.SysUtils
{
	/// <summary>
	/// Marks a string that holds a file name; its implementation type is string.
	/// </summary>
	public class TFileName : TUniqueTypeModifier
	{
		public static Type GetImplType() => typeof(string);
	}
}

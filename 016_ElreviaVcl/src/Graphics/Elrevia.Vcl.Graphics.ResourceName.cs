/*
 * Marks TFontName as a type modifier whose implementation type is string.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Graphics
{
	public class TFontName : TUniqueTypeModifier
	{
		public static global::System.Type GetImplType()
		{
			return typeof(string);
		}

		public TFontName()
		{
		}
	}
}

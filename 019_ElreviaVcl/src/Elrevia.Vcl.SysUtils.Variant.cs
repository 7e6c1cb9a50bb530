/*
 * Marker type aliased to object; GetImplType always returns typeof(object), the CLR type behind
 * Variant.
 */
using System.Runtime.CompilerServices;

using System;
using Elrevia.Delphi;

using Elrevia.Vcl;
using TObject = System.Object;

namespace Elrevia.Vcl
{
	[TAlias(typeof(object))]
	public class Variant : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			Type result = null;
			result = typeof(object);
			return result;
		}
		
	}
	
}

/*
 * Marker type aliased to object; GetImplType always returns typeof(object) as the CLR type behind
 * OleVariant.
 */
using System.Runtime.CompilerServices;

using System;
using Elrevia.Delphi;

using Elrevia.Vcl;
using Variant = Elrevia.Vcl.Variant;
using TObject = System.Object;

namespace Elrevia.Vcl
{
	[TAlias(typeof(object))]
	public class OleVariant : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			Type result = null;
			result = typeof(object);
			return result;
		}
		
	}
	
}

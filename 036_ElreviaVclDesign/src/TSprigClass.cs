/*
 * Marks itself as the class-reference alias of TSprig, and GetOriginalType reports that class's
 * nested SprigFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TSprig))]
	public class TSprigClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TSprig.SprigFactory);
			return result;
		}
		public TSprigClass()
		{
		}
	}
}

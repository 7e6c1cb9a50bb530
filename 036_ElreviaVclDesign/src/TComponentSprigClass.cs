/*
 * Marks itself as the class-reference alias of TComponentSprig, and GetOriginalType reports that
 * class's nested ComponentSprigFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TComponentSprig))]
	public class TComponentSprigClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TComponentSprig.ComponentSprigFactory);
			return result;
		}
		public TComponentSprigClass()
		{
		}
	}
}

/*
 * Marks itself as the class-reference alias of TRootSprig, and GetOriginalType reports that
 * class's nested RootSprigFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TRootSprig))]
	public class TRootSprigClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TRootSprig.RootSprigFactory);
			return result;
		}
		public TRootSprigClass()
		{
		}
	}
}

/*
 * Marks itself as the class-reference alias of TBaseCustomModule, and GetOriginalType reports that
 * class's nested BaseCustomModuleFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TBaseCustomModule))]
	public class TCustomModuleClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TBaseCustomModule.BaseCustomModuleFactory);
			return result;
		}
		public TCustomModuleClass()
		{
		}
	}
}

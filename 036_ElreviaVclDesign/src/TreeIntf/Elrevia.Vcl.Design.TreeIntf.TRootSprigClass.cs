using System;

namespace Elrevia.Vcl.Design.TreeIntf
{
	public class TRootSprigClass : Elrevia.Delphi.TAliasTypeBase
	{
		///<summary>Initializes a new instance of the <see cref="TRootSprigClass"></see> class.</summary>
		public TRootSprigClass() : base()
		{
		}
		
		///<summary>Returns the type this alias stands for.</summary>
		public System.Type GetOriginalType()
		{
			// Callers resolving this alias receive this type in place of the alias class itself.
			return (typeof (TRootSprig.MetaClass));
		}
	}
}

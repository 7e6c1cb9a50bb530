/*
 * Provides the class reference for TNullTools, an ITools implementation. It is built directly on
 * ClassReference and no parent factory is assigned. CreateInstance takes no arguments.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
	public partial class TNullTools : ITools
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class NullToolsFactory : Elrevia.Delphi.ClassReference
		{
			public NullToolsFactory()
			{
				this.FInstanceTypeHandle = typeof(TNullTools).TypeHandle;
			}
			
			static NullToolsFactory()
			{
				TNullTools.NullToolsFactory.NullToolsFactoryPrototype = new TNullTools.NullToolsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNullTools).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new instance, and nothing is cached on the prototype.
			/// </summary>
			public virtual object CreateInstance()
			{
object a;
a = new TNullTools();
return a;

			}

		}

	}
}

/*
 * Provides the factory for TIDESourceModuleCustomModule, chained under the TCustomModule factory
 * prototype. Besides building a module for a root component and designer, it reports TForm as the
 * class this module designs. The static constructor makes the one prototype and then runs the
 * module class's static constructor.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TIDESourceModuleCustomModule : TCustomModule, ICustomDesignForm80
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class IDESourceModuleFactory : TCustomModule.CustomModuleFactory
		{
			public IDESourceModuleFactory()
			{
				this.FInstanceTypeHandle = typeof(TIDESourceModuleCustomModule).TypeHandle;
				this.FClassParent = TCustomModule.CustomModuleFactory.CustomModuleFactoryPrototype;
			}
			
			static IDESourceModuleFactory()
			{
				TIDESourceModuleCustomModule.IDESourceModuleFactory.IDESourceModuleFactoryPrototype = new TIDESourceModuleCustomModule.IDESourceModuleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIDESourceModuleCustomModule).TypeHandle);
			}
			
			/// <summary>
			/// The result does not depend on any root or designer; it is the class reference held
			/// by TForm.FormClassRef.
			/// </summary>
			[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
			public override Elrevia.Delphi.ClassReference DesignClass()
			{
Elrevia.Delphi.ClassReference b;
b = TForm.FormClassRef.Instance;
return b;

			}
			
			/// <summary>
			/// Both arguments go to the module constructor unchanged.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner)
			{
object b;
b = new TIDESourceModuleCustomModule(ARoot, ADesigner);
return b;

			}

		}

	}
}

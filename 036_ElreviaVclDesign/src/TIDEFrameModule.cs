/*
 * Supplies the factory that builds TIDEFrameModule objects from a root component and its designer.
 * The factory's parent is the TFrameModule factory prototype. Its static constructor creates the
 * single prototype before forcing TIDEFrameModule's own static initialization.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TIDEFrameModule : TFrameModule
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class IDEFrameModuleFactory : TFrameModule.FrameModuleFactory
		{
			public IDEFrameModuleFactory()
			{
				this.FInstanceTypeHandle = typeof(TIDEFrameModule).TypeHandle;
				this.FClassParent = TFrameModule.FrameModuleFactory.FrameModuleFactoryPrototype;
			}
			
			static IDEFrameModuleFactory()
			{
				TIDEFrameModule.IDEFrameModuleFactory.IDEFrameModuleFactoryPrototype = new TIDEFrameModule.IDEFrameModuleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIDEFrameModule).TypeHandle);
			}
			
			/// <summary>
			/// ARoot and ADesigner are forwarded to the constructor in the same order.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner)
			{
object b;
b = new TIDEFrameModule(ARoot, ADesigner);
return b;

			}

		}

	}
}

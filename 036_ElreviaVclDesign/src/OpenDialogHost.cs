/*
 * Supplies the factory object that makes OpenDialogHost instances for an owner component. It is
 * chained under the TOpenDialog factory instance as its parent. A single prototype is built when
 * the factory type is first initialized.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	internal partial class OpenDialogHost : TOpenDialog
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		protected internal partial class OpenDialogHostFactory : TOpenDialog.__nac3beaadc9793ab5a4ad2a45
		{
			public OpenDialogHostFactory()
			{
				// Ties this factory to the concrete type it produces and links it to the factory
				// of the base dialog class.
				this.FInstanceTypeHandle = typeof(OpenDialogHost).TypeHandle;
				this.FClassParent = TOpenDialog.__nac3beaadc9793ab5a4ad2a45.Instance;
			}
			
			static OpenDialogHostFactory()
			{
				OpenDialogHost.OpenDialogHostFactory.OpenDialogHostFactoryPrototype = new OpenDialogHost.OpenDialogHostFactory();
				// The prototype is stored before the outer type's static constructor is forced to
				// run, so it is already in place during that run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OpenDialogHost).TypeHandle);
			}
			
			/// <summary>
			/// AOwner is passed to the host's constructor unchanged, and the result comes back
			/// typed as object.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
object a;
a = new OpenDialogHost(AOwner);
return a;

			}

		}

	}
}

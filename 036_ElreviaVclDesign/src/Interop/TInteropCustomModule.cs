/*
 * Holds the metaclass for TInteropCustomModule: its singleton stores the type handle and builds a
 * new instance around an ICustomModule supplied by the caller.
 */
using System;
using Elrevia.Vcl.Design.DesignIntf;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{

	partial class TInteropCustomModule : IInteropCustomModule, Iget_CustomModule
	{

		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropCustomModule).TypeHandle;
			}

			static MetaClass()
			{
				TInteropCustomModule.MetaClass.Instance = new TInteropCustomModule.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropCustomModule).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] ICustomModule ACustomModule)
			{
				// ACustomModule goes straight to the constructor without a null check, so any null
				// handling is left to TInteropCustomModule.
				object result = new TInteropCustomModule(ACustomModule);
				return result;
			}

		}

	}

}

/*
 * Supplies TDesignerModule's runtime class reference: a singleton metaclass that records
 * TDesignerModule's type handle and builds designer modules around a given IInteropDesignerModule.
 * The static constructor publishes the singleton first and then forces TDesignerModule's own
 * static initialisation.
 */
using System;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Studio.Interop;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{

	partial class TDesignerModule : IDesignerModule, IInteropGetStr
	{

		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TDesignerModule).TypeHandle;
			}

			static MetaClass()
			{
				TDesignerModule.MetaClass.Instance = new TDesignerModule.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDesignerModule).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IInteropDesignerModule AInteropDesignerModule)
			{
				// Each call yields a new module, and nothing is cached.
				object result = new TDesignerModule(AInteropDesignerModule);
				return result;
			}

		}

	}

}

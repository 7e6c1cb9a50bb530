/*
 * Defines the public metaclass for TInteropInternalComponentDesigners. That class implements
 * IComponentDesigners and IInternalComponentDesigners and is built from an
 * IInteropComponentDesigners. The singleton records the type handle, and its factory builds one
 * new object per call.
 */
using System;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{

	public partial class TInteropInternalComponentDesigners : IComponentDesigners, IInternalComponentDesigners, System.IDisposable
	{

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropInternalComponentDesigners).TypeHandle;
			}

			static MetaClass()
			{
				TInteropInternalComponentDesigners.MetaClass.Instance = new TInteropInternalComponentDesigners.MetaClass();
				// Forces the outer class's static constructor only after Instance exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropInternalComponentDesigners).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IInteropComponentDesigners AInteropComponentDesigners)
			{
				object result = new TInteropInternalComponentDesigners(AInteropComponentDesigners);
				return result;
			}

		}
		
	}

}

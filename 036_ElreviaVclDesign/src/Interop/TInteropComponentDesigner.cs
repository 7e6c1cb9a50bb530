/*
 * Gives TInteropComponentDesigner a public metaclass whose singleton records the instance type
 * handle and builds a designer from no arguments. Because the metaclass is public, code outside
 * the assembly can reach this factory.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Interop
{

	public partial class TInteropComponentDesigner : IInteropComponentDesigner, IGetComponentDesigner, IDesignNotification, IInteropEditHandler, System.IDisposable
	{
	
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : ClassReference
		{
		
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropComponentDesigner).TypeHandle;
			}
		
			static MetaClass()
			{
				TInteropComponentDesigner.MetaClass.Instance = new TInteropComponentDesigner.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropComponentDesigner).TypeHandle);
			}
		
			/// <summary>
			/// This factory takes no parameters, and every call returns a fresh designer.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				object result = new TInteropComponentDesigner();
				return result;
			}
		
		}
		
	}

}

/*
 * Provides the metaclass for the abstract TDragTarget. The static constructor creates the
 * singleton and runs TDragTarget's static initialisation, and the instance constructor records
 * TDragTarget's type handle.
 */
using System;
using Elrevia.Vcl.Design.DesignIntf;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.VCLDesignIntf
{
	public abstract partial class TDragTarget
	{

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				// FInstanceTypeHandle names the abstract class itself, not a concrete subclass.
				this.FInstanceTypeHandle = typeof(TDragTarget).TypeHandle;
			}

			static MetaClass()
			{
				TDragTarget.MetaClass.Instance = new TDragTarget.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDragTarget).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IDesigner ADesigner)
			{
				object result = Activator.CreateInstance(typeof(TDragTarget), new object[] { ADesigner });
				return result;
			}

		}

	}

}

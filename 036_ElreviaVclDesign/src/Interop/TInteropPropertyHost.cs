/*
 * Supplies the metaclass of TInteropPropertyHost, which implements the DesignIntf IPropertyHost
 * and is built by the factory from an IInteropPropertyHost. The singleton is created in the static
 * constructor and records the type handle.
 */
using System;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{
	#region [ Elrevia.Vcl.Design.Interop.TInteropPropertyHost ]

	public partial class TInteropPropertyHost : Elrevia.Vcl.Design.DesignIntf.IPropertyHost
	{
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropPropertyHost).TypeHandle;
			}
			static MetaClass()
			{
				TInteropPropertyHost.MetaClass.Instance = new TInteropPropertyHost.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropPropertyHost).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IInteropPropertyHost APropertyHost)
			{
				// The new host is returned as object, so a caller that needs IPropertyHost has to
				// cast it.
				object result = new TInteropPropertyHost(APropertyHost);
				return result;
			}
		}
	}

	#endregion
}

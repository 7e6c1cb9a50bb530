/*
 * Creates the metaclass for TInteropEventInfo, which stores the type handle and exposes a factory
 * taking an IEventInfo.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Interop
{

	partial class TInteropEventInfo : IInteropEventInfo
	{

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropEventInfo).TypeHandle;
			}

			static MetaClass()
			{
				TInteropEventInfo.MetaClass.Instance = new TInteropEventInfo.MetaClass();
				// Triggers TInteropEventInfo's static initialisation only after Instance has been
				// assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropEventInfo).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IEventInfo AEventInfo)
			{
				// The result is typed as object, so callers must cast it.
				object result = new TInteropEventInfo(AEventInfo);
				return result;
			}

		}

	}

}

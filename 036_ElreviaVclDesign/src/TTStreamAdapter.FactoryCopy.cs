/*
 * Supplies the factory for TTStreamAdapter, which wraps a TStream with a given ownership. It is
 * chained under the __n5b38d09f552d3a984790b0f2 instance of TStreamAdapter, and its own prototype
 * is the parent named by the TIMemoryStream factory. The static constructor makes the prototype
 * and forces TTStreamAdapter's static initialization.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi.System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.IStreams")]
	public partial class TTStreamAdapter : TStreamAdapter, IOTAStreamModifyTime
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class StreamAdapterFactory : TStreamAdapter.__n5b38d09f552d3a984790b0f2
		{
			public StreamAdapterFactory()
			{
				this.FInstanceTypeHandle = typeof(TTStreamAdapter).TypeHandle;
				this.FClassParent = TStreamAdapter.__n5b38d09f552d3a984790b0f2.Instance;
			}
			
			static StreamAdapterFactory()
			{
				TTStreamAdapter.StreamAdapterFactory.StreamAdapterFactoryPrototype = new TTStreamAdapter.StreamAdapterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTStreamAdapter).TypeHandle);
			}
			
			/// <summary>
			/// Ownership defaults to soReference through DefaultParameterValue, and both arguments
			/// are passed to the constructor unchanged.
			/// </summary>
			public override object CreateInstance(TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TStreamOwnership.soReference)] TStreamOwnership Ownership)
			{
object a;
a = new TTStreamAdapter(Stream, Ownership);
return a;

			}

		}

	}
}

/*
 * Supplies the factory for TIMemoryStream adapters built over a TMemoryStream. It is chained under
 * the TTStreamAdapter factory prototype, mirroring TIMemoryStream's base class. It creates its
 * single prototype in the static constructor and then forces TIMemoryStream's static
 * initialization.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi.System;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.IStreams")]
	public partial class TIMemoryStream : TTStreamAdapter
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class MemoryStreamFactory : TTStreamAdapter.StreamAdapterFactory
		{
			public MemoryStreamFactory()
			{
				this.FInstanceTypeHandle = typeof(TIMemoryStream).TypeHandle;
				this.FClassParent = TTStreamAdapter.StreamAdapterFactory.StreamAdapterFactoryPrototype;
			}
			
			static MemoryStreamFactory()
			{
				TIMemoryStream.MemoryStreamFactory.MemoryStreamFactoryPrototype = new TIMemoryStream.MemoryStreamFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIMemoryStream).TypeHandle);
			}
			
			/// <summary>
			/// The DefaultParameterValue attribute records soReference as the default ownership.
			/// Whatever value arrives is passed to the constructor as is, together with the stream.
			/// </summary>
			public override object CreateInstance(TMemoryStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TStreamOwnership.soReference)] TStreamOwnership Ownership)
			{
object b;
b = new TIMemoryStream(Stream, Ownership);
return b;

			}

		}

	}
}

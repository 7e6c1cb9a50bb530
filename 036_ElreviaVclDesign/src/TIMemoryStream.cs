/*
 * Creates TIMemoryStream adapters over a TMemoryStream, with a chosen ownership mode, through a
 * class reference that is a child of TTStreamAdapter's reference and is stored in alz.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Units.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.IStreams")]
	public partial class TIMemoryStream : TTStreamAdapter
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class MemoryStreamFactory : TTStreamAdapter.StreamAdapterFactory
		{
			public MemoryStreamFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TIMemoryStream).TypeHandle;
				// aly is the shared TTStreamAdapter reference, set by StreamAdapterFactory's
				// static constructor, which this read runs first if it has not yet run.
				FClassParent = TTStreamAdapter.StreamAdapterFactory.aly;
			}
			
			static MemoryStreamFactory()
			{
				alz = new TIMemoryStream.MemoryStreamFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIMemoryStream).TypeHandle);
			}
			
			/// <summary>
			/// Narrows the stream parameter to TMemoryStream; the attribute records soReference as
			/// Ownership's default value in metadata.
			/// </summary>
			public virtual object CreateInstance(TMemoryStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TStreamOwnership.soReference)] TStreamOwnership Ownership)
			{
				object b = new TIMemoryStream(Stream, Ownership);
				return b;
			}
		}
	}
}

/*
 * Supplies the class reference for TTStreamAdapter, a TStreamAdapter that also implements
 * IOTAStreamModifyTime; the reference is kept in aly and serves as parent to TIMemoryStream's
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Units.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Delphi;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.IStreams")]
	public partial class TTStreamAdapter : TStreamAdapter, Elrevia.Studio.ToolsAPI.IOTAStreamModifyTime
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class StreamAdapterFactory : TStreamAdapter.StreamAdapterFactoryBase
		{
			public StreamAdapterFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TTStreamAdapter).TypeHandle;
				// Links to the base adapter reference exposed as Instance on
				// TStreamAdapter.StreamAdapterFactoryBase.
				FClassParent = TStreamAdapter.StreamAdapterFactoryBase.Instance;
			}
			
			static StreamAdapterFactory()
			{
				aly = new TTStreamAdapter.StreamAdapterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTStreamAdapter).TypeHandle);
			}
			
			/// <summary>
			/// Accepts any TStream; the attribute stores soReference as Ownership's default in
			/// metadata, and both values go to the constructor unchanged.
			/// </summary>
			public virtual object CreateInstance(TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TStreamOwnership.soReference)] TStreamOwnership Ownership)
			{
				object a = new TTStreamAdapter(Stream, Ownership);
				return a;
			}
		}
	}
}

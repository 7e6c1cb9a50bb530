/*
 * Wraps a System.IO.Stream through the TIDEStreamWrapper class reference, which is chained to
 * TCLRStreamWrapper's reference and kept in ama; VirtualStreamFactory derives from it and names
 * ama as its parent.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Units.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Utils;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Design;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.IStreams")]
	public partial class TIDEStreamWrapper : TCLRStreamWrapper
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class StreamWrapperFactory : TCLRStreamWrapper.MetaTCLRStreamWrapper
		{
			public StreamWrapperFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TIDEStreamWrapper).TypeHandle;
				FClassParent = TCLRStreamWrapper.MetaTCLRStreamWrapper.Instance;
			}
			
			static StreamWrapperFactory()
			{
				// ama must be set here because VirtualStreamFactory's constructor reads it as
				// FClassParent.
				ama = new TIDEStreamWrapper.StreamWrapperFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIDEStreamWrapper).TypeHandle);
			}
			
			/// <summary>
			/// Makes a new wrapper per call; the given Stream is passed as it is, with no check on
			/// whether it can read, write or seek.
			/// </summary>
			public virtual object CreateInstance(System.IO.Stream AHandle)
			{
				object a = new TIDEStreamWrapper(AHandle);
				return a;
			}
		}
	}
}

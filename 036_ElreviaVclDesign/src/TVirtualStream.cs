/*
 * Creates TVirtualStream objects around a System.IO.Stream through a class reference derived from
 * TIDEStreamWrapper's reference and held in amb.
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
	public partial class TVirtualStream : TIDEStreamWrapper
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class VirtualStreamFactory : TIDEStreamWrapper.StreamWrapperFactory
		{
			/// <summary>
			/// base() runs StreamWrapperFactory's constructor, which stores TIDEStreamWrapper's
			/// handle and parent; the two lines below then replace both.
			/// </summary>
			public VirtualStreamFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TVirtualStream).TypeHandle;
				FClassParent = TIDEStreamWrapper.StreamWrapperFactory.ama;
			}
			
			static VirtualStreamFactory()
			{
				amb = new TVirtualStream.VirtualStreamFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TVirtualStream).TypeHandle);
			}
			
			/// <summary>
			/// Passes AStream to the TVirtualStream constructor and returns the new stream as
			/// object.
			/// </summary>
			public virtual object CreateInstance(System.IO.Stream AStream)
			{
				object b = new TVirtualStream(AStream);
				return b;
			}
		}
	}
}

/*
 * Provides the factory for TFrameSprig nodes, chained under the TWinControlSprig factory
 * prototype. TFrameSprig derives from TWinControlSprig and therefore from TControlSprig, so a
 * frame sprig made here can pass the type test of PaletteOverTo. The three Create overloads cover
 * an item, an item with an owner, and no arguments.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TFrameSprig : TWinControlSprig
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class FrameSprigFactory : TWinControlSprig.WinControlSprigFactory
		{
			public FrameSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TFrameSprig).TypeHandle;
				this.FClassParent = TWinControlSprig.WinControlSprigFactory.WinControlSprigFactoryPrototype;
			}
			
			static FrameSprigFactory()
			{
				TFrameSprig.FrameSprigFactory.FrameSprigFactoryPrototype = new TFrameSprig.FrameSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameSprig).TypeHandle);
			}
			
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TFrameSprig(AItem);
return f;

			}

			/// <summary>
			/// AOwner is the owning sprig handed on to the two-argument constructor.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem, TSprig AOwner)
			{
object f;
f = new TFrameSprig(AItem, AOwner);
return f;

			}

			public override object Create()
			{
object f;
f = new TFrameSprig();
return f;

			}

		}

	}
}

/*
 * Supplies the factory for TWinControlSprig, chained under the TControlSprig factory prototype and
 * named as parent by the TFrameSprig factory. Because TWinControlSprig derives from TControlSprig,
 * its sprigs pass the type test in PaletteOverTo. The three Create overloads build a sprig from an
 * item, from an item with an owning sprig, or from nothing.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TWinControlSprig : TControlSprig
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class WinControlSprigFactory : TControlSprig.ControlSprigFactory
		{
			public WinControlSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TWinControlSprig).TypeHandle;
				this.FClassParent = TControlSprig.ControlSprigFactory.ControlSprigFactoryPrototype;
			}
			
			static WinControlSprigFactory()
			{
				TWinControlSprig.WinControlSprigFactory.WinControlSprigFactoryPrototype = new TWinControlSprig.WinControlSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinControlSprig).TypeHandle);
			}
			
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TWinControlSprig(AItem);
return f;

			}

			/// <summary>
			/// AOwner is passed through to the constructor as the owning sprig.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem, TSprig AOwner)
			{
object f;
f = new TWinControlSprig(AItem, AOwner);
return f;

			}

			public override object Create()
			{
object f;
f = new TWinControlSprig();
return f;

			}

		}

	}
}

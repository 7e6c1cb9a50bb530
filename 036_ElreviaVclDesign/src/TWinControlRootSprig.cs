/*
 * Provides the factory for TWinControlRootSprig, chained under the TRootSprig factory prototype
 * and serving as parent of the TCustomFormRootSprig factory. Sprigs of this type and of its
 * subclasses pass the type test in TControlSprig's PaletteOverTo. Create builds a root sprig with
 * or without an item.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TWinControlRootSprig : TRootSprig
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class WinControlRootSprigFactory : TRootSprig.RootSprigFactory
		{
			public WinControlRootSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TWinControlRootSprig).TypeHandle;
				this.FClassParent = TRootSprig.RootSprigFactory.RootSprigFactoryPrototype;
			}
			
			static WinControlRootSprigFactory()
			{
				// The prototype comes first, then the class constructor of TWinControlRootSprig.
				TWinControlRootSprig.WinControlRootSprigFactory.WinControlRootSprigFactoryPrototype = new TWinControlRootSprig.WinControlRootSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinControlRootSprig).TypeHandle);
			}
			
			public override object Create(System.MarshalByRefObject AItem)
			{
object g;
g = new TWinControlRootSprig(AItem);
return g;

			}

			public override object Create()
			{
object g;
g = new TWinControlRootSprig();
return g;

			}

		}

	}
}

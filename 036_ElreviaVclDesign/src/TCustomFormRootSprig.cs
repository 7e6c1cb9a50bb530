/*
 * Provides the factory for TCustomFormRootSprig, placed under the TWinControlRootSprig factory
 * prototype so the factory chain follows the class chain. Because the class derives from
 * TWinControlRootSprig, a form root made here also passes the root-sprig type test in
 * TControlSprig's PaletteOverTo. Create builds the sprig with or without an item.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TCustomFormRootSprig : TWinControlRootSprig
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class CustomFormRootSprigFactory : TWinControlRootSprig.WinControlRootSprigFactory
		{
			public CustomFormRootSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomFormRootSprig).TypeHandle;
				this.FClassParent = TWinControlRootSprig.WinControlRootSprigFactory.WinControlRootSprigFactoryPrototype;
			}
			
			static CustomFormRootSprigFactory()
			{
				TCustomFormRootSprig.CustomFormRootSprigFactory.CustomFormRootSprigFactoryPrototype = new TCustomFormRootSprig.CustomFormRootSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomFormRootSprig).TypeHandle);
			}
			
			/// <summary>
			/// AItem goes to the constructor unchanged.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem)
			{
object g;
g = new TCustomFormRootSprig(AItem);
return g;

			}

			public override object Create()
			{
object g;
g = new TCustomFormRootSprig();
return g;

			}

		}

	}
}

/*
 * Provides the factory for TDataModuleRootSprig, chained directly under the TRootSprig factory
 * prototype rather than under the win-control root. A data-module root made here is neither a
 * TControlSprig nor a TWinControlRootSprig, so PaletteOverTo rejects it as a parent for controls.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TDataModuleRootSprig : TRootSprig
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class DataModuleRootSprigFactory : TRootSprig.RootSprigFactory
		{
			public DataModuleRootSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TDataModuleRootSprig).TypeHandle;
				this.FClassParent = TRootSprig.RootSprigFactory.RootSprigFactoryPrototype;
			}
			
			static DataModuleRootSprigFactory()
			{
				// The prototype is stored before the sprig class's static constructor is run.
				TDataModuleRootSprig.DataModuleRootSprigFactory.DataModuleRootSprigFactoryPrototype = new TDataModuleRootSprig.DataModuleRootSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataModuleRootSprig).TypeHandle);
			}
			
			public override object Create(System.MarshalByRefObject AItem)
			{
object g;
g = new TDataModuleRootSprig(AItem);
return g;

			}

			public override object Create()
			{
object g;
g = new TDataModuleRootSprig();
return g;

			}

		}

	}
}

/*
 * Provides the factory for TTabOrderProperty editors, chained under the TIntegerProperty factory
 * prototype, the class reference of its integer-editor base. One prototype is made in the static
 * constructor, which then forces TTabOrderProperty's static constructor. CreateInstance returns a
 * new editor for a designer and property count.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TTabOrderProperty : TIntegerProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class TabOrderPropertyFactory : TIntegerProperty.IntegerPropertyFactory
		{
			public TabOrderPropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TTabOrderProperty).TypeHandle;
				this.FClassParent = TIntegerProperty.IntegerPropertyFactory.IntegerPropertyFactoryPrototype;
			}
			
			static TabOrderPropertyFactory()
			{
				TTabOrderProperty.TabOrderPropertyFactory.TabOrderPropertyFactoryPrototype = new TTabOrderProperty.TabOrderPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabOrderProperty).TypeHandle);
			}
			
			/// <summary>
			/// APropCount is not checked here and goes to the constructor as given.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TTabOrderProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

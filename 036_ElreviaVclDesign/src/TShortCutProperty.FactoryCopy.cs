/*
 * Provides the factory for TShortCutProperty editors, which sits under the TOrdinalProperty
 * factory prototype, matching the editor's ordinal base class. The static constructor stores the
 * one prototype and runs the editor's class constructor. CreateInstance builds an editor for a
 * designer and a property count.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TShortCutProperty : TOrdinalProperty
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ShortCutPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory
		{
			public ShortCutPropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TShortCutProperty).TypeHandle;
				this.FClassParent = TOrdinalProperty.OrdinalPropertyFactory.OrdinalPropertyFactoryPrototype;
			}
			
			static ShortCutPropertyFactory()
			{
				// Assigning the prototype before RunClassConstructor means it is already set while
				// TShortCutProperty's static constructor runs.
				TShortCutProperty.ShortCutPropertyFactory.ShortCutPropertyFactoryPrototype = new TShortCutProperty.ShortCutPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TShortCutProperty).TypeHandle);
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TShortCutProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

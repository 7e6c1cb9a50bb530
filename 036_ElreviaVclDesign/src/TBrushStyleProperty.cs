/*
 * Builds TBrushStyleProperty editors through a factory that sits under the TEnumProperty factory
 * prototype, matching TBrushStyleProperty's own base class. The static constructor makes the one
 * prototype and then makes sure the editor class's static initialization has run. CreateInstance
 * forwards the designer and property count unchanged.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TBrushStyleProperty : TEnumProperty, ICustomPropertyDrawing, ICustomPropertyListDrawing
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class BrushStylePropertyFactory : TEnumProperty.EnumPropertyFactory
		{
			public BrushStylePropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TBrushStyleProperty).TypeHandle;
				// This parent link makes the factory chain mirror the inheritance from
				// TEnumProperty.
				this.FClassParent = TEnumProperty.EnumPropertyFactory.EnumPropertyFactoryPrototype;
			}
			
			static BrushStylePropertyFactory()
			{
				TBrushStyleProperty.BrushStylePropertyFactory.BrushStylePropertyFactoryPrototype = new TBrushStyleProperty.BrushStylePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBrushStyleProperty).TypeHandle);
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
// Each call returns a new editor.
d = new TBrushStyleProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

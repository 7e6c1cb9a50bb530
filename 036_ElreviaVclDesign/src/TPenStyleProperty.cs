/*
 * Supplies the factory for TPenStyleProperty editors, chained under the TEnumProperty factory
 * prototype in the same way as the brush-style and bool editors' factories. The static constructor
 * makes the single prototype and then makes sure the editor class is initialized. CreateInstance
 * passes the designer and property count through.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TPenStyleProperty : TEnumProperty, ICustomPropertyDrawing, ICustomPropertyListDrawing
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class PenStylePropertyFactory : TEnumProperty.EnumPropertyFactory
		{
			public PenStylePropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TPenStyleProperty).TypeHandle;
				this.FClassParent = TEnumProperty.EnumPropertyFactory.EnumPropertyFactoryPrototype;
			}
			
			static PenStylePropertyFactory()
			{
				TPenStyleProperty.PenStylePropertyFactory.PenStylePropertyFactoryPrototype = new TPenStyleProperty.PenStylePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPenStyleProperty).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new editor on each call, typed as object.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TPenStyleProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

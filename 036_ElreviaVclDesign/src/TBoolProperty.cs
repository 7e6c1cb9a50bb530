/*
 * Supplies the factory that builds TBoolProperty editors and is chained under the TEnumProperty
 * factory prototype. CreateInstance passes the designer and property count straight to the
 * editor's constructor. The prototype is made once by the static constructor.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Studio.Interop;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TBoolProperty : TEnumProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class BoolPropertyFactory : TEnumProperty.EnumPropertyFactory
		{
			public BoolPropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TBoolProperty).TypeHandle;
				this.FClassParent = TEnumProperty.EnumPropertyFactory.EnumPropertyFactoryPrototype;
			}
			
			static BoolPropertyFactory()
			{
				// The prototype is created first and then the TBoolProperty class constructor
				// runs, so the prototype exists during that run.
				TBoolProperty.BoolPropertyFactory.BoolPropertyFactoryPrototype = new TBoolProperty.BoolPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoolProperty).TypeHandle);
			}
			
			/// <summary>
			/// ADesigner is marked In for marshaling, and APropCount is not checked here.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TBoolProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

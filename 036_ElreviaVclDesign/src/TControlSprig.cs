/*
 * Supplies the factory for TControlSprig nodes and decides whether a control may be dropped onto a
 * parent from the palette. The Create overloads build a sprig with an item, with an item and an
 * owning sprig, or empty. PaletteOverTo accepts a parent only when it is a control sprig or a
 * win-control root sprig whose control accepts child controls.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TControlSprig : TComponentSprig
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ControlSprigFactory : TComponentSprig.ComponentSprigFactory
		{
			public ControlSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TControlSprig).TypeHandle;
				this.FClassParent = TComponentSprig.ComponentSprigFactory.ComponentSprigFactoryPrototype;
			}
			
			static ControlSprigFactory()
			{
				TControlSprig.ControlSprigFactory.ControlSprigFactoryPrototype = new TControlSprig.ControlSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControlSprig).TypeHandle);
			}
			
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TControlSprig(AItem);
return f;

			}

			/// <summary>
			/// For example, a TWinControlSprig parent (a TControlSprig subclass) over a control
			/// whose ControlStyle includes csAcceptsControls yields true. A TDataModuleRootSprig
			/// parent or a null parent fails the type test and yields false.
			/// </summary>
			public override bool PaletteOverTo(TSprig AParent, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass)
			{
bool f;
bool g;
if (!((AParent as ISprig) is TControlSprig)) if (!((AParent as ISprig) is TWinControlRootSprig)) { g = false; } else { g = true; } else { g = true; }
// The || short-circuits, so Item is cast and read only after the type test has passed.
if (!g || !(AParent.Item as TControl).ControlStyle.IsIn(new TControlStyles(Elrevia.Vcl.TControlStyle.csAcceptsControls))) { g = false; } else { g = true; }
f = g;
return f;

			}

			/// <summary>
			/// AOwner is handed on as the owning sprig.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem, TSprig AOwner)
			{
object f;
f = new TControlSprig(AItem, AOwner);
return f;

			}

			public override object Create()
			{
object f;
f = new TControlSprig();
return f;

			}

		}

	}
}

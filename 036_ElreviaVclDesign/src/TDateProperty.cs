/*
 * Supplies the factory for TDateProperty editors. Its parent link is TPropertyEditor's
 * PropertyEditorFactoryBase prototype, which matches TDateProperty's direct base class. A static
 * constructor makes the single prototype, and CreateInstance builds an editor from a designer and
 * a property count.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TDateProperty : TPropertyEditor
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class DatePropertyFactory : TPropertyEditor.PropertyEditorFactoryBase
		{
			public DatePropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TDateProperty).TypeHandle;
				this.FClassParent = TPropertyEditor.PropertyEditorFactoryBase.PropertyEditorFactoryBasePrototype;
			}
			
			static DatePropertyFactory()
			{
				TDateProperty.DatePropertyFactory.DatePropertyFactoryPrototype = new TDateProperty.DatePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDateProperty).TypeHandle);
			}
			
			/// <summary>
			/// Nothing is validated here, and both arguments reach the constructor as given.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TDateProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

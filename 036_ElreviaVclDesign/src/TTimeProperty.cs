/*
 * Supplies the factory for TTimeProperty editors, chained under TPropertyEditor's
 * PropertyEditorFactoryBase prototype in the same way as the date editor's factory. The static
 * constructor creates the single prototype. CreateInstance forwards the designer and property
 * count to a new editor.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TTimeProperty : TPropertyEditor
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class TimePropertyFactory : TPropertyEditor.PropertyEditorFactoryBase
		{
			public TimePropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TTimeProperty).TypeHandle;
				this.FClassParent = TPropertyEditor.PropertyEditorFactoryBase.PropertyEditorFactoryBasePrototype;
			}
			
			static TimePropertyFactory()
			{
				TTimeProperty.TimePropertyFactory.TimePropertyFactoryPrototype = new TTimeProperty.TimePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTimeProperty).TypeHandle);
			}
			
			/// <summary>
			/// Both arguments are forwarded unchanged.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TTimeProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

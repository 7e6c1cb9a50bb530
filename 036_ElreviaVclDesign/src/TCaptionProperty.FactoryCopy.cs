/*
 * Supplies the factory that creates TCaptionProperty string editors. It links to the
 * TStringProperty factory prototype as its parent and keeps a single prototype built in its static
 * constructor. Unlike the enum-editor factories in this set, it exposes its construction method as
 * Create rather than CreateInstance.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TCaptionProperty : TStringProperty
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class CaptionPropertyFactory : TStringProperty.StringPropertyFactory
		{
			public CaptionPropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TCaptionProperty).TypeHandle;
				this.FClassParent = TStringProperty.StringPropertyFactory.StringPropertyFactoryPrototype;
			}
			
			static CaptionPropertyFactory()
			{
				TCaptionProperty.CaptionPropertyFactory.CaptionPropertyFactoryPrototype = new TCaptionProperty.CaptionPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCaptionProperty).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new editor for the given designer and property count, typed as object.
			/// </summary>
			public override object Create([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TCaptionProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

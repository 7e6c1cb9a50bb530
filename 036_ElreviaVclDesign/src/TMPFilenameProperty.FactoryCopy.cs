/*
 * Provides the factory that creates TMPFilenameProperty string editors, chained under the
 * TStringProperty factory prototype in the same way as the caption editor's factory. The static
 * constructor builds the single prototype and then forces TMPFilenameProperty's static
 * constructor. Create returns a new editor for a designer and property count.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TMPFilenameProperty : TStringProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class MPFilenamePropertyFactory : TStringProperty.StringPropertyFactory
		{
			public MPFilenamePropertyFactory()
			{
				this.FInstanceTypeHandle = typeof(TMPFilenameProperty).TypeHandle;
				this.FClassParent = TStringProperty.StringPropertyFactory.StringPropertyFactoryPrototype;
			}
			
			static MPFilenamePropertyFactory()
			{
				TMPFilenameProperty.MPFilenamePropertyFactory.MPFilenamePropertyFactoryPrototype = new TMPFilenameProperty.MPFilenamePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMPFilenameProperty).TypeHandle);
			}
			
			/// <summary>
			/// Neither argument is checked here, and each call returns a new editor.
			/// </summary>
			public override object Create([System.Runtime.InteropServices.InAttribute()] IDesigner ADesigner, int APropCount)
			{
object d;
d = new TMPFilenameProperty(ADesigner, APropCount);
return d;

			}

		}

	}
}

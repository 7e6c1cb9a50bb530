/*
 * Yields TTabOrderProperty editors through a class reference that is a child of TIntegerProperty's
 * reference, held in als, overriding the integer factory so that it returns tab-order editors.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TTabOrderProperty : TIntegerProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class TabOrderPropertyFactory : TIntegerProperty.IntegerPropertyFactory
		{
			public TabOrderPropertyFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TTabOrderProperty).TypeHandle;
				// Uses the same parent, ajo, as ModalResultPropertyFactory; both factories derive
				// from IntegerPropertyFactory.
				FClassParent = TIntegerProperty.IntegerPropertyFactory.ajo;
			}
			
			static TabOrderPropertyFactory()
			{
				als = new TTabOrderProperty.TabOrderPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabOrderProperty).TypeHandle);
			}
			
			/// <summary>
			/// A caller using this through the integer-property base type gets a TTabOrderProperty
			/// built from ADesigner and APropCount, with no checks.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner, int APropCount)
			{
				object d = new TTabOrderProperty(ADesigner, APropCount);
				return d;
			}
		}
	}
}

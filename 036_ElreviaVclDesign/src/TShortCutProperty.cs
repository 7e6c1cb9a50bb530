/*
 * Yields TShortCutProperty editors through a class reference derived from and parented to
 * TOrdinalProperty's reference, kept in alp, overriding the ordinal factory method.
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
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TShortCutProperty : TOrdinalProperty
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ShortCutPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory
		{
			public ShortCutPropertyFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TShortCutProperty).TypeHandle;
				// The parent is TOrdinalProperty.OrdinalPropertyFactory.ajp, whereas the
				// integer-property editors in this set hang under ajo.
				FClassParent = TOrdinalProperty.OrdinalPropertyFactory.ajp;
			}
			
			static ShortCutPropertyFactory()
			{
				alp = new TShortCutProperty.ShortCutPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TShortCutProperty).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the ordinal factory, so a TOrdinalProperty reference that is in fact this
			/// one builds a short-cut editor from ADesigner and APropCount.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner, int APropCount)
			{
				object d = new TShortCutProperty(ADesigner, APropCount);
				return d;
			}
		}
	}
}

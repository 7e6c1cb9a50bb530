/*
 * Yields TCustomFormGuidelines objects through the deepest reference in the guidelines chain:
 * form, then win-control, then control guidelines references, each reached through FClassParent.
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
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TCustomFormGuidelines : TWinControlGuidelines, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class CustomFormGuidelinesFactory : TWinControlGuidelines.WinControlGuidelinesFactory
		{
			public CustomFormGuidelinesFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TCustomFormGuidelines).TypeHandle;
				// Reading alv starts WinControlGuidelinesFactory's static setup, and that setup
				// reads alu, so every link above is built before this parent link is stored.
				FClassParent = TWinControlGuidelines.WinControlGuidelinesFactory.alv;
			}
			
			static CustomFormGuidelinesFactory()
			{
				alw = new TCustomFormGuidelines.CustomFormGuidelinesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomFormGuidelines).TypeHandle);
			}
			
			/// <summary>
			/// Returns form guidelines for ADesigner in place of the win-control factory's result.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner)
			{
				object c = new TCustomFormGuidelines(ADesigner);
				return c;
			}
		}
	}
}

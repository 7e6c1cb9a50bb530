/*
 * Yields TControlGuidelines objects through a class reference derived from
 * TComponentGuidelines.ij, overriding its designer-based factory method.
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

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TControlGuidelines : TComponentGuidelines
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ControlGuidelinesFactory : TComponentGuidelines.ij
		{
			public ControlGuidelinesFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TControlGuidelines).TypeHandle;
				// Parent link set to TComponentGuidelines.ij.ald; TWinControlGuidelines's
				// reference in turn names alu, which this class's static constructor fills.
				FClassParent = TComponentGuidelines.ij.ald;
			}
			
			static ControlGuidelinesFactory()
			{
				// Fills alu, which WinControlGuidelinesFactory reads as its parent; that read runs
				// this static constructor first if it has not yet run.
				alu = new TControlGuidelines.ControlGuidelinesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControlGuidelines).TypeHandle);
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner)
			{
				object c = new TControlGuidelines(ADesigner);
				return c;
			}
		}
	}
}

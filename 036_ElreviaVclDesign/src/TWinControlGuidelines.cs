/*
 * Yields TWinControlGuidelines objects through the middle link in the guidelines chain: it derives
 * from ControlGuidelinesFactory, names alu as its parent and is itself named as parent, through
 * alv, by the form-guidelines reference.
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
	public partial class TWinControlGuidelines : TControlGuidelines
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class WinControlGuidelinesFactory : TControlGuidelines.ControlGuidelinesFactory
		{
			/// <summary>
			/// base() first runs ControlGuidelinesFactory's constructor, which sets
			/// TControlGuidelines's handle and parent; both are overwritten right after.
			/// </summary>
			public WinControlGuidelinesFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TWinControlGuidelines).TypeHandle;
				FClassParent = TControlGuidelines.ControlGuidelinesFactory.alu;
			}
			
			static WinControlGuidelinesFactory()
			{
				alv = new TWinControlGuidelines.WinControlGuidelinesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinControlGuidelines).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the control-guidelines factory method to return win-control guidelines for
			/// ADesigner.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner)
			{
				object c = new TWinControlGuidelines(ADesigner);
				return c;
			}
		}
	}
}

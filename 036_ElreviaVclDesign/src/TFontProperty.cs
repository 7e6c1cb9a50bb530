/*
 * Yields TFontProperty editors through a class reference that is a child of TClassProperty's
 * reference; it holds one shared instance in alm and creates font editors in place of general
 * class-property editors.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.Old;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Types.StdCtrls;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Sysutils;
using Elrevia.Vcl.Types.Classes;
using Elrevia.Vcl.Units.ComCtrls;
using Elrevia.Vcl.Units.Controls;
using Elrevia.Vcl.Units.Dialogs;
using Elrevia.Vcl.Units.ExtCtrls;
using Elrevia.Vcl.Units.MaskUtils;
using Elrevia.Vcl.Units.Mask;
using Elrevia.Vcl.Units.Menus;
using Elrevia.Vcl.Units.Printers;
using Elrevia.Vcl.Units.Stdctrls;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TFontProperty : TClassProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class FontPropertyFactory : TClassProperty.ClassPropertyFactory
		{
			public FontPropertyFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TFontProperty).TypeHandle;
				// The parent is the shared class-property reference stored in
				// TClassProperty.ClassPropertyFactory.ajz; the factory also derives from that
				// class, so the parent link and the base class agree.
				FClassParent = TClassProperty.ClassPropertyFactory.ajz;
			}
			
			static FontPropertyFactory()
			{
				alm = new TFontProperty.FontPropertyFactory();
				// Type initialisation for TFontProperty is forced here, after alm is set.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFontProperty).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the class-property factory method; a caller holding this reference as a
			/// TClassProperty.ClassPropertyFactory gets a TFontProperty built with ADesigner and
			/// APropCount.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner, int APropCount)
			{
				object d = new TFontProperty(ADesigner, APropCount);
				return d;
			}
		}
	}
}

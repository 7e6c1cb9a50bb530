/*
 * Yields TCaptionProperty editors through a class reference chained under TStringProperty's
 * reference, whose factory it overrides so that creating through it gives a caption editor instead
 * of a plain string editor.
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
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TCaptionProperty : TStringProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class CaptionPropertyFactory : TStringProperty.StringPropertyFactory
		{
			public CaptionPropertyFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TCaptionProperty).TypeHandle;
				// Points at the string-property reference held in
				// TStringProperty.StringPropertyFactory.ajv, which is also the class this factory
				// derives from.
				FClassParent = TStringProperty.StringPropertyFactory.ajv;
			}
			
			static CaptionPropertyFactory()
			{
				alt = new TCaptionProperty.CaptionPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCaptionProperty).TypeHandle);
			}
			
			/// <summary>
			/// Has the same signature as the string-property factory, so the two can be used in
			/// place of each other; ADesigner and APropCount are forwarded untouched.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner, int APropCount)
			{
				object d = new TCaptionProperty(ADesigner, APropCount);
				return d;
			}
		}
	}
}

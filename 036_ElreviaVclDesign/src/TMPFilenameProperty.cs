/*
 * Yields TMPFilenameProperty editors through a class reference placed under TStringProperty's
 * reference and kept in alq, overriding the string-property factory so that it returns this
 * editor.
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
using Elrevia.Vcl.Units.ExtDlgs;
using Elrevia.Vcl.FileCtrl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TMPFilenameProperty : TStringProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class MPFilenamePropertyFactory : TStringProperty.StringPropertyFactory
		{
			public MPFilenamePropertyFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TMPFilenameProperty).TypeHandle;
				// Uses the same parent as CaptionPropertyFactory,
				// TStringProperty.StringPropertyFactory.ajv, so both editors sit directly under
				// the string-property reference.
				FClassParent = TStringProperty.StringPropertyFactory.ajv;
			}
			
			static MPFilenamePropertyFactory()
			{
				alq = new TMPFilenameProperty.MPFilenamePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMPFilenameProperty).TypeHandle);
			}
			
			/// <summary>
			/// Matches the base signature exactly so that it can override it; ADesigner and
			/// APropCount are handed on without checks, including a count of zero.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner, int APropCount)
			{
				object d = new TMPFilenameProperty(ADesigner, APropCount);
				return d;
			}
		}
	}
}

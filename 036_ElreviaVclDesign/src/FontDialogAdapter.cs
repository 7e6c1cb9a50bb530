/*
 * Provides the class reference for FontDialogAdapter, chained to TFontDialog's own reference, so
 * that the adapter is created through the same owner-based CreateInstance as the font dialog.
 */
using System;
using System.ComponentModel;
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
using Elrevia.Vcl.FileCtrl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Stdctrls;

namespace Elrevia.Vcl.Design
{
	internal partial class FontDialogAdapter : TFontDialog
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class FontDialogFactory : TFontDialog.MetaTFontDialog
		{
			public FontDialogFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(FontDialogAdapter).TypeHandle;
				// FClassParent links this reference to TFontDialog's shared reference, which puts
				// it one step below that reference in the parent chain.
				FClassParent = TFontDialog.MetaTFontDialog.Instance;
			}
			
			static FontDialogFactory()
			{
				aln = new FontDialogAdapter.FontDialogFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FontDialogAdapter).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the font-dialog reference's factory method, so creating through this
			/// reference yields a FontDialogAdapter built with AOwner instead of a plain font
			/// dialog.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object a = new FontDialogAdapter(AOwner);
				return a;
			}
		}
	}
}

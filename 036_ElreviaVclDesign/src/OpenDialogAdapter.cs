/*
 * Supplies the class reference for OpenDialogAdapter, linked as a child of TOpenDialog's
 * reference, whose owner-based factory method it overrides so that it yields the adapter.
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
using Elrevia.Vcl.StdDlgs;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.FileCtrl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types.Controls;

namespace Elrevia.Vcl.Design
{
	internal partial class OpenDialogAdapter : TOpenDialog
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class OpenDialogFactory : TOpenDialog.__nac3beaadc9793ab5a4ad2a45
		{
			public OpenDialogFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(OpenDialogAdapter).TypeHandle;
				// Parent link to the shared reference exposed as Instance by
				// __nac3beaadc9793ab5a4ad2a45, the class this factory derives from.
				FClassParent = TOpenDialog.__nac3beaadc9793ab5a4ad2a45.Instance;
			}
			
			static OpenDialogFactory()
			{
				// Creates the single shared OpenDialogAdapter reference and keeps it in alr.
				alr = new OpenDialogAdapter.OpenDialogFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OpenDialogAdapter).TypeHandle);
			}
			
			/// <summary>
			/// Because it overrides the base method, code that creates dialogs through a reference
			/// typed as the base class gets an OpenDialogAdapter when it is handed this one.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object a = new OpenDialogAdapter(AOwner);
				return a;
			}
		}
	}
}

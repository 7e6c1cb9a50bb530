/*
 * Shows a modal dialog with a list box and OK, Cancel and Help buttons. The OK handler closes the
 * form with mrOk, and the Help handler opens the form's own help context.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Design.MenuTemplateDefault
{
	public partial class TMenuTemplateDefaultDialog : TForm
	{
		public TListBox SelectionBox;
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public void OkButtonClick(object Sender)
		{
			// Setting ModalResult on a modal form closes it, and ShowModal then returns this
			// value.
			ModalResult = TModalResult.mrOk;
		}

		public void HelpButtonClick(object Sender)
		{
			Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);
		}

		public TMenuTemplateDefaultDialog(Component AOwner) : base(AOwner)
		{
		}

		public TMenuTemplateDefaultDialog(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
		{
		}

		static TMenuTemplateDefaultDialog()
		{
			// Forces Unit's static initializer to run before any dialog of this type is built.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

}

/*
 * Lets the user pick a menu template from a list box in a modal dialog and returns it through
 * GetData. Each list item must carry a TMenuTemplate as its attached object. OK closes the form
 * with mrOk, after which the caller can read the choice with GetData.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Design.MenuTmpl;

namespace Elrevia.Vcl.Design.MenuTemplateImport
{
	public partial class TMenuTemplateImportDialog : TForm
	{
		public TListBox SelectionBox;
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public void GetData(ref TMenuTemplate Template)
		{
			// Set first so that the caller gets null when the list box is missing or nothing is
			// selected.
			Template = null;
			if (SelectionBox != null)
			{
				int TempLoc = SelectionBox.ItemIndex;
				// An ItemIndex of -1 means no row is selected. Otherwise, the cast requires the
				// row's attached object to be a TMenuTemplate.
				if (TempLoc != -1)
					Template = (TMenuTemplate)SelectionBox.Items.get_Objects(TempLoc);
			}
		}

		public void OkButtonClick(object Sender)
		{
			ModalResult = TModalResult.mrOk;
		}

		public void HelpButtonClick(object Sender)
		{
			Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);
		}

		public TMenuTemplateImportDialog(Component AOwner) : base(AOwner)
		{
		}

		public TMenuTemplateImportDialog(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
		{
		}

		static TMenuTemplateImportDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

}

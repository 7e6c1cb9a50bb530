/*
 * Asks for a menu template description in a modal dialog. The list box shows existing entries, and
 * clicking one copies its text into the Description edit box. GetData returns whatever the edit
 * box then holds, whether it was picked from the list or typed.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Design.MenuTemplateSave
{
	public partial class TMenuTemplateSaveDialog : TForm
	{
		public TLabel DescriptionLabel;
		public TListBox SelectionBox;
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TEdit Description;
		public void GetData(ref string Answer)
		{
			// Reads the edit text as it is, without checking how the dialog closed or whether the
			// text is empty.
			Answer = Description.Text;
		}

		public void SelectionBoxClick(object Sender)
		{
			TListBox TempSelectionBox = SelectionBox;
			// A click when no item is selected (index -1) leaves the typed text untouched.
			if (TempSelectionBox.ItemIndex != -1)
				Description.Text = TempSelectionBox.Items.get_Strings(TempSelectionBox.ItemIndex);
		}

		public void HelpButtonClick(object Sender)
		{
			Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);
		}

		public TMenuTemplateSaveDialog(Component AOwner) : base(AOwner)
		{
		}

		public TMenuTemplateSaveDialog(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
		{
		}

		static TMenuTemplateSaveDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

}

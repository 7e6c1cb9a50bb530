/*
 * Lists the menus owned by a component so the user can pick one. SetData fills the list box with
 * each owned TMenu, shown by its Name with the component attached. GetData returns the attached
 * component of the selected row, or null. Double-clicking a row closes the dialog with mrOk.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Design.MnuSelct
{
	public partial class TMenuSelectDialog : TForm
	{
		public TListBox SelectionBox;
		public TButton OKButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public void GetData(ref Component AComponent)
		{
			AComponent = null;
			if (SelectionBox != null)
			{
				int TempLoc = SelectionBox.ItemIndex;
				if (TempLoc != -1)
					AComponent = (Component)SelectionBox.Items.get_Objects(TempLoc);
			}
		}

		public void SetData(Component AComponent)
		{
			if (SelectionBox != null)
			{
				// A null AComponent leaves the list cleared and empty.
				SelectionBox.Clear();
				if (AComponent != null)
				{
					int I = 0;
					// With no owned components, stop is -1 and the loop is skipped. If components
					// 0 and 2 of three are menus, they become rows 0 and 1, so row 1 maps back to
					// component 2.
					int stop = TComponentHelper.get_ComponentCount(AComponent) - 1;
					for (I = 0; I <= stop; ++I)
					{
						if (TComponentHelper.get_Components(AComponent, I) is TMenu)
							SelectionBox.Items.AddObject(TComponentHelper.get_Name(TComponentHelper.get_Components(AComponent, I)), TComponentHelper.get_Components(AComponent, I));
					}
				}
			}
		}

		public void HelpButtonClick(object Sender)
		{
			Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);
		}

		public void SelectionBoxDblClick(object Sender)
		{
			ModalResult = TModalResult.mrOk;
		}

		public TMenuSelectDialog(Component AOwner) : base(AOwner)
		{
		}

		public TMenuSelectDialog(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(va))] va Flags) : base(AOwner, Dummy, Flags)
		{
		}

		static TMenuSelectDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

}

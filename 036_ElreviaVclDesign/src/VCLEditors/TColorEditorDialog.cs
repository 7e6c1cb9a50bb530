using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TColorEditorDialog is a custom subclass of TColorDialog. The designer uses this class
	/// when presenting the dialog to the end-user for editing the color property.
	/// </summary>
	internal class TColorEditorDialog : TColorDialog
	{

		public TColorEditorDialog(Component AOwner) : base(AOwner)
		{
		}

		protected override bool MessageHook(ref TMessage Msg)
		{
			bool Result = default;
			Result = false;

			// The help button is handled only when a help context is set; all other messages get
			// false and go to the default handling.
			if (Msg.Msg == (int)TCommonDialog.HelpMsg && HelpContext != 0)
			{
				global::Elrevia.Vcl.Forms.Unit.Application.HelpCommand(global::Elrevia.Vcl.Windows.Unit.HELP_CONTEXT, (int)HelpContext);
				Result = true;
         
			}

			return Result;
		}
	}
}

/*
 * Subclasses the font dialog so that, when the dialog sends its help message and HelpContext is
 * set, the application's help opens at that context.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TFontEditorDialog implements custom <see cref="Elrevia.Vcl.Dialogs.TFontDialog"/> message handling.
	/// </summary>
	internal class TFontEditorDialog : TFontDialog
	{

		public TFontEditorDialog(Component AOwner) : base(AOwner)
		{
		}

		protected override bool MessageHook(ref TMessage Msg)
		{
			bool Result = default;
			Result = false;
			// Other messages, and a zero HelpContext, leave Result false, so the hook reports the
			// message as not handled.
			if (Msg.Msg == (int)TCommonDialog.HelpMsg && HelpContext != 0)
			{
				global::Elrevia.Vcl.Forms.Unit.Application.HelpCommand(global::Elrevia.Vcl.Windows.Unit.HELP_CONTEXT, (int)HelpContext);
				Result = true;
			}

			return Result;
		}
	}
}

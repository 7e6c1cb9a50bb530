using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System.Drawing;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TFontProperty provides a custom editor for the Font property.
	/// </summary>
	public partial class TFontProperty : TClassProperty
	{

		public TFontProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Edits the Font property.
		/// </summary>
		public override void Edit()
		{
			// The dialog is freed in finally even if Execute raises an exception.
			TFontEditorDialog formatting_FontDialog = new TFontEditorDialog(global::Elrevia.Vcl.Forms.Unit.Application);

			try
			{
				/* retrieve the current font value from TFont */
				formatting_FontDialog.Font = GetObjValue() as Elrevia.Vcl.Graphics.TFont;

				formatting_FontDialog.HelpContext = (THelpContext)25000;
				// The flags are added to the existing options, so the defaults are kept.
				formatting_FontDialog.Options |= TFontDialogOptions.fdForceFontExist | TFontDialogOptions.fdShowHelp;

				// The font is written back only when the dialog is confirmed.
				if (formatting_FontDialog.Execute())
					SetObjValue(formatting_FontDialog.Font);
			}
			finally
			{
				formatting_FontDialog.Free();
			}
		}

		/// <summary>
		/// Gets the attributes for this property editor.
		/// </summary>
		/// <returns>The set of attributes for this property editor.</returns>
		public override TPropertyAttributes GetAttributes()
		{
			// paReadOnly keeps the value from being typed in; edits go through the dialog or the
			// sub-properties.
			return TPropertyAttributes.paSubProperties | TPropertyAttributes.paDialog | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paReadOnly;
		}
	}
}

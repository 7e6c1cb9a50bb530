/*
 * A floating dock form that first hands accelerator key messages to the application's main form,
 * so its shortcuts still work while a floating toolbar has focus.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Messages;
using Elrevia.Delphi;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.ActnMan
{
	public class TXToolDockForm : TToolDockForm
	{
		[MessageMethod(Elrevia.Vcl.Controls.Unit.CM_DIALOGCHAR)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			if(Forms.Unit.Application.MainForm != null )
			{
				TForm TempRef_Arg0 = Forms.Unit.Application.MainForm;
				object TempRef_Arg1 = (( Message ) as object);
				TempRef_Arg0.Dispatch(ref TempRef_Arg1);

				Message = TempRef_Arg1 as TWMKey;
				
			}
			// Only when the main form left Result at 0, or no main form exists, does the dock form
			// handle the key itself.
			if(Message.Result == 0)
				base.CMDialogChar(ref Message);
		}
		
		static TXToolDockForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TXToolDockForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
        }
	}
}

/*
 * Shows a modal recovery dialog for a component named during form or frame inheritance, then turns
 * the checked option into a TRecoveryResult. The dialog is set up before it is shown and freed in
 * a finally block, and anything but an OK close with a checked option leaves rrCancel.
 */
namespace Elrevia.Vcl.Design.Units {
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design;

public sealed class FIRecov
{
	public static TRecoveryResult FormInheritenceRecovery([In] string FormName, [In] string AncestorFormName, ref string ComponentName, [In] string Names, bool RecoveringFrame)
	{
		TRecoveryResult result = new TRecoveryResult();
		TRecoverFormInheritence recover = new TRecoverFormInheritence(Forms.Application);
		try {
			recover.Setup(FormName,AncestorFormName,ComponentName,Names,RecoveringFrame);
			result = TRecoveryResult.rrCancel;
			if (recover.ShowModal() == Controls.mrOk) {
				if (recover.DeletedCheck.Checked) {
					result = TRecoveryResult.rrDelete;
				} else if (recover.RenamedCheck.Checked) {
					result = TRecoveryResult.rrRename;
					// ComponentName is a ref parameter, so the new name reaches the caller only in
					// the rename case.
					ComponentName = recover.RenameText.Text;
				} else if (recover.CreateCheck.Checked) {
					result = TRecoveryResult.rrCreate;
				}
			}
		} finally {
			recover.Free();
		}
		return result;
	}
	
}
}

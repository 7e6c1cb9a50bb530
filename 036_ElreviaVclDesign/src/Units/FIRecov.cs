using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Units
{
	public sealed class FIRecov
	{
		static FIRecov()
		{
			InitializeRecovery();
		}

		public static TRecoveryResult FormInheritenceRecovery([In] String FormName, [In] String AncestorFormName, ref String ComponentName, [In] String Names, bool RecoveringFrame)
		{
			TRecoveryResult Result;

			TRecoverFormInheritence RecoverForm = new TRecoverFormInheritence(Elrevia.Vcl.Units.Forms.Application);
			try {
				RecoverForm.Setup(FormName, AncestorFormName, ComponentName, Names, RecoveringFrame);
				Result = TRecoveryResult.rrCancel;
				if (RecoverForm.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk) {
					if (RecoverForm.DeletedCheck.Checked) {
						Result = TRecoveryResult.rrDelete;
					} else if (RecoverForm.RenamedCheck.Checked) {
						Result = TRecoveryResult.rrRename;
						ComponentName = RecoverForm.RenameText.Text;
					} else if (RecoverForm.CreateCheck.Checked) {
						Result = TRecoveryResult.rrCreate;
					}
				}
			} finally {
				RecoverForm.Free();
			}
			return Result;
		}

		public static void InitializeRecovery()
		{
		}
	}
}

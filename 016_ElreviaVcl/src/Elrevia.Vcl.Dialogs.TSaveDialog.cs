/*
 * Turns the open-file dialog into a save-file dialog. LaunchDialog calls GetSaveFileName, and
 * Execute chooses between a SaveDialogExecutor wrapper and the inherited Execute path. Everything
 * else comes from TOpenDialog.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using global::Elrevia.Delphi;
using global::Elrevia.Delphi.Units;
using global::Elrevia.Vcl.Units;
using global::System;
using global::System.Collections;
using global::System.Drawing;
using global::System.Windows.Forms;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Dialogs")]
	public class TSaveDialog : TOpenDialog
	{

		protected internal override global::Elrevia.Delphi.LongBool LaunchDialog(
			global::System.IntPtr DialogData
		)
		{
			global::Elrevia.Delphi.LongBool result = global::Elrevia.Vcl.Units.CommDlg.GetSaveFileName(DialogData);
			return result;
		}

		public override bool Execute([THandle] global::System.IntPtr ParentWnd)
		{
			OpenDialogWrapper dialogWrapper = default(OpenDialogWrapper);
			bool result;
			// The wrapper is used only when all of these hold: Windows major version 6 or later,
			// UseLatestCommonDialogs on, Template equal to an empty string, and no OnIncludeItem,
			// OnClose or OnShow handler. For example, setting only OnShow sends the call to
			// base.Execute.
			if ((global::Elrevia.Vcl.Units.SysUtils.Win32MajorVersion >= 6) && ((global::Elrevia.Vcl.Units.Dialogs.UseLatestCommonDialogs) && ((global::Elrevia.Delphi.Units.System.CompareStr(Template, "") == 0) && ((FOnIncludeItem == null) && ((FOnClose == null) && (FOnShow == null))))))
			{
				dialogWrapper = new SaveDialogExecutor(this);
				// The finally frees the wrapper even when its Execute throws.
				try
				{
					result = dialogWrapper.Execute(ParentWnd);
				}
				finally
				{
					dialogWrapper.Free();
				}
			}
			else
			{
				result = base.Execute(ParentWnd);
			}
			return result;
		}

		static TSaveDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dialogs).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class SaveDialogFactory : TOpenDialog.OpenDialogFactory
		{
			public SaveDialogFactory() : base()
			{
				FInstanceTypeHandle = typeof(TSaveDialog).TypeHandle;
				// FClassParent comes from bea on the open-dialog factory, not from bal as in the
				// other dialogs.
				FClassParent = TOpenDialog.OpenDialogFactory.bea;
			}
			
			static SaveDialogFactory()
			{
				// Keeps one factory instance in beq, then runs TSaveDialog's class constructor.
				beq = new TSaveDialog.SaveDialogFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSaveDialog).TypeHandle);		
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TSaveDialog(AOwner);
				return result;
			}
			
		} // SaveDialogFactory
		
		// Constructors

		public TSaveDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	} // TSaveDialog
} // Elrevia.Vcl

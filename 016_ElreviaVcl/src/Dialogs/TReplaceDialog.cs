/*
 * Opens the Windows replace dialog instead of the find dialog by overriding only LaunchDialog.
 * Buffer setup, the hook, subclassing and cleanup all come from the base Execute and
 * FindReplaceWndProc, so the replace text entered is copied back the same way. It also makes
 * public the replace text and OnReplace handler stored by the base class.
 */
using System;

using Elrevia.Vcl;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;

using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using UnitCommDlg = Elrevia.Vcl.CommDlg.Unit;

namespace Elrevia.Vcl.Dialogs
{
	public partial class TReplaceDialog : TFindDialog
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class ReplaceDialogMeta : FindDialogMeta {
			/// <summary>
			/// Records TReplaceDialog as the created type, with the find dialog's metadata as
			/// parent.
			/// </summary>
			public ReplaceDialogMeta()
			: base() {
				FInstanceTypeHandle = typeof(TReplaceDialog).TypeHandle;
				FClassParent = TFindDialog.FindDialogMeta.cpf;
			}

			/// <summary>
			/// Builds the single metadata instance in cpg and forces TReplaceDialog's static
			/// constructor to run.
			/// </summary>
			static ReplaceDialogMeta() {
				cpg = new TReplaceDialog.ReplaceDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReplaceDialog).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				TReplaceDialog result;

				result = new TReplaceDialog(AOwner);

				return result;
			}
		}

		/// <summary>
		/// Same result convention as the base: -1 when ReplaceText returns a window handle,
		/// otherwise 0.
		/// </summary>
		protected internal override LongBool LaunchDialog(IntPtr DialogData) {
			LongBool result;

			if (auq != null) {
				auq.Handle = UnitCommDlg.ReplaceText(DialogData);

				result = (LongBool)(-(auq.Handle != 0 ? 1 : 0));
			}
			else
				result = (LongBool)0;

			return result;
		}

		public TReplaceDialog(System.ComponentModel.Component AOwner)
			: base(AOwner) {
		}

		[Browsable(true)]
		public string ReplaceText {
			get { return ReadReplaceText(); }
			[param: In()] set { WriteReplaceText(value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnReplace() {
			return GetOnReplace();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnReplace(TNotifyEvent Value) {
			SetOnReplace(Value);
		}

		/// <summary>
		/// Uses the base class's single OnReplace slot, so adding replaces an existing handler.
		/// </summary>
		public event TNotifyEvent OnReplace {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				AddOnReplace(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				RemoveOnReplace(value);
			}
		}

	}
}

/*
 * Wraps the printer setup dialog as a component with no properties of its own. LaunchDialog makes
 * the same PrintDlg call as TPrintDialog, so which dialog appears depends on the DialogData
 * prepared before launch. A nested factory creates instances for a given owner.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using global::Elrevia.Delphi;
using global::Elrevia.Vcl.Units;
using global::System;
using global::System.Collections;
using global::System.Drawing;
using global::System.Windows.Forms;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Dialogs")]
	public class TPrinterSetupDialog : TCommonDialog
	{

		protected internal override global::Elrevia.Delphi.LongBool LaunchDialog(
			global::System.IntPtr DialogData
		)
		{
			global::Elrevia.Delphi.LongBool result = global::Elrevia.Vcl.Units.CommDlg.PrintDlg(DialogData);
			return result;
		}

		/// <summary>
		/// Runs the Dialogs unit's class constructor before this type is used.
		/// </summary>
		static TPrinterSetupDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dialogs).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PrinterSetupDialogFactory : TCommonDialog.CommonDialogFactory
		{
			public PrinterSetupDialogFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPrinterSetupDialog).TypeHandle;
				FClassParent = TCommonDialog.CommonDialogFactory.bal;
			}
			
			/// <summary>
			/// Keeps one factory instance in bes, then runs TPrinterSetupDialog's class
			/// constructor.
			/// </summary>
			static PrinterSetupDialogFactory()
			{
				bes = new TPrinterSetupDialog.PrinterSetupDialogFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPrinterSetupDialog).TypeHandle);		
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TPrinterSetupDialog(AOwner);
				return result;
			}

		} // PrinterSetupDialogFactory
		
		// Constructors

		public TPrinterSetupDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	} // TPrinterSetupDialog
} // Elrevia.Vcl

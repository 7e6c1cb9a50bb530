/*
 * Wraps the system print dialog as a component whose properties hold options, page limits, the
 * chosen range, copies, collation and print-to-file. Each setter only stores its field, except
 * Copies, which also pushes the value to the Printer object through SetNumCopies. LaunchDialog
 * hands prepared dialog data to PrintDlg, and a nested factory creates instances for a given
 * owner.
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
	public class TPrintDialog : TCommonDialog
	{
		private TPrintDialogOptions FOptions;

		private TPrintRange FPrintRange;

		/// <summary>
		/// MinPage, MaxPage, FromPage and ToPage are stored as given. Nothing here checks their
		/// order or range.
		/// </summary>
		private int FMinPage;

		private int FMaxPage;

		private int FFromPage;

		private int FToPage;

		private int FCopies;

		private bool FCollate;

		private bool FPrintToFile;

		/// <summary>
		/// Writes both the field and Printer().Copies, so the printer's copy count follows every
		/// assignment to Copies, including 0.
		/// </summary>
		internal void SetNumCopies(int Value)
		{
			this.FCopies = Value;
			global::Elrevia.Vcl.Units.Printers.Printer().Copies = Value;
		}

		protected internal override global::Elrevia.Delphi.LongBool LaunchDialog(
			global::System.IntPtr DialogData
		)
		{
			// Returns PrintDlg's result for the prepared DialogData unchanged.
			global::Elrevia.Delphi.LongBool result = global::Elrevia.Vcl.Units.CommDlg.PrintDlg(DialogData);
			return result;
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool Collate
		{
			get
			{
				bool result = this.FCollate;
				return result;
			}
			set
			{
				this.FCollate = value;
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int Copies
		{
			get
			{
				int result = this.FCopies;
				return result;
			}
			set
			{
				this.SetNumCopies(value);
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int FromPage
		{
			get
			{
				int result = this.FFromPage;
				return result;
			}
			set
			{
				this.FFromPage = value;
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int MinPage
		{
			get
			{
				int result = this.FMinPage;
				return result;
			}
			set
			{
				this.FMinPage = value;
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int MaxPage
		{
			get
			{
				int result = this.FMaxPage;
				return result;
			}
			set
			{
				this.FMaxPage = value;
			}
		}
		 
		[DefaultValue((short)0)]
		[Browsable(true)]
		public TPrintDialogOptions Options
		{
			get
			{
				TPrintDialogOptions result = this.FOptions;
				return result;
			}
			set
			{
				this.FOptions = value;
			}
		}
		 
		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool PrintToFile
		{
			get
			{
				bool result = this.FPrintToFile;
				return result;
			}
			set
			{
				this.FPrintToFile = value;
			}
		}
		 
		[DefaultValue((short)0)]
		[Browsable(true)]
		public TPrintRange PrintRange
		{
			get
			{
				TPrintRange result = this.FPrintRange;
				return result;
			}
			set
			{
				this.FPrintRange = value;
			}
		}
		 
		[DefaultValue(0)]
		[Browsable(true)]
		public int ToPage
		{
			get
			{
				int result = this.FToPage;
				return result;
			}
			set
			{
				this.FToPage = value;
			}
		}

		/// <summary>
		/// Runs the Dialogs unit's class constructor before this type is used.
		/// </summary>
		static TPrintDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dialogs).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PrintDialogFactory : TCommonDialog.CommonDialogFactory
		{
			public PrintDialogFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPrintDialog).TypeHandle;
				FClassParent = TCommonDialog.CommonDialogFactory.bal;
			}
			
			/// <summary>
			/// Keeps one factory instance in bet, then runs TPrintDialog's class constructor.
			/// </summary>
			static PrintDialogFactory()
			{
				bet = new TPrintDialog.PrintDialogFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintDialog).TypeHandle);		
			}

			/// <summary>
			/// Each call builds a new TPrintDialog for the given owner.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TPrintDialog(AOwner);
				return result;
			}
		
		} // PrintDialogFactory

		// Constructors

		public TPrintDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	} // TPrintDialog
} // Elrevia.Vcl

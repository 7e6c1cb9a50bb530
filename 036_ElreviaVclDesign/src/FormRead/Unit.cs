/*
 * Shows a modal dialog reporting an error found while reading a form and returns the user's choice
 * as a modal result. Before the empty Initialization, the static constructor runs the class
 * constructors of the units it depends on, in the listed order.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.FormRead
{
	public class Unit
	{
		public const byte mrIgnoreAll = 42;

		public static Elrevia.Vcl.Controls.TModalResult FormReadError([In()] string Message)
		{
			TReadErrorDlg Dlg = new TReadErrorDlg((System.ComponentModel.Component) Elrevia.Vcl.Forms.Unit.Application);
			try
			{
				// The label's design-time caption serves as a format template, so the message
				// fills its placeholder instead of replacing the text.
				Dlg.Label1.Caption = Elrevia.Vcl.Units.SysUtils.Format(Dlg.Label1.Caption, new object[] { Message });
				return (Elrevia.Vcl.Controls.TModalResult) Dlg.ShowModal();
			}
			finally
			{
				// Freeing here still releases the dialog when Format or ShowModal throws; on
				// success the ShowModal result is already taken.
				Dlg.Free();
			}
		}

		public static void Initialization()
		{
		}

		//initialization portion (in .NET: static constructor)
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			Initialization();
		}
	}
}

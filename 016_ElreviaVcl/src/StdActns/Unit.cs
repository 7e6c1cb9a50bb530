/*
 * Lets an MDI parent form have Windows rearrange its child windows, and makes sure the units this
 * one depends on are initialized first. ArrangeMDIChildWindows checks that the form is an MDI
 * frame with a live client window. It then maps the requested tile mode through TileParams to a
 * message parameter and sends the tiling message to that client window, discarding the reply.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.StrUtils;

namespace Elrevia.Vcl.StdActns
{
	public partial class Unit
	{
		#region Global Variables

		/// <summary>
		/// Indexed by the ordinal of TTileMode: ordinal 0 sends 1 and ordinal 1 sends 0 as wParam,
		/// and an ordinal above 1 would throw IndexOutOfRangeException.
		/// </summary>
		internal static readonly ushort[] TileParams  = {1, 0};

		private const uint WM_MDITILE = 0x0226;
		#endregion Global Variables

		#region Global functions

		#region Unit initialization

		/// <summary>
		/// Runs each listed unit's class constructor before Initialization so their globals are
		/// ready; RunClassConstructor does nothing for a type that is already initialized.
		/// </summary>
		static Unit() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShlObj.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			Initialization();
		}
		#endregion Unit initialization

		#region Utility functions

		internal static void ArrangeMDIChildWindows(TForm AForm, TTileMode ArrangeMode)
		{
			// Non-MDI forms, and MDI forms whose client handle is still 0, are left alone without
			// any message.
			if (AForm.FormStyle == TFormStyle.fsMDIForm && AForm.ClientHandle != 0)
				Elrevia.Vcl.Windows.Unit.SendMessage(AForm.ClientHandle, WM_MDITILE, (int)(TileParams[(int)ArrangeMode]), 0);
		}


		public static void Initialization() 
		{
		}
		#endregion Utility functions
		#endregion Global functions
	}
}

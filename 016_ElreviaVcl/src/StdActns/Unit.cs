using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.StrUtils;

namespace Elrevia.Vcl.StdActns
{
	public class Unit
	{
		#region Global Variables

		internal static readonly ushort[] TileParams  = {1, 0};

		private const uint WM_MDITILE = 0x0226;
		#endregion Global Variables

		#region Global functions

		#region Unit initialization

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

		/// <summary>
		/// Only acts on a form that is an MDI frame and whose client window handle exists;
		/// otherwise the call does nothing.
		/// </summary>
		internal static void ArrangeMDIChildWindows(TForm AForm, TTileMode ArrangeMode)
		{
			if (AForm.FormStyle == TFormStyle.fsMDIForm && AForm.ClientHandle != 0)
				Elrevia.Vcl.Windows.Unit.SendMessage(AForm.ClientHandle, WM_MDITILE, (int)(TileParams[(int)ArrangeMode]), 0);
		}

		/// <summary>
		/// Returns false without touching the selection when the search text or the edit's text is
		/// null or empty.
		/// </summary>
		internal static bool SearchFind(TCustomEdit edit, [In] string AText, TFindOptions AOptions, [DefaultParameterValue(false)] bool ASearchAll /*= false*/)
		{
			TStringSearchOptions searchOptions;
			int posn = 0;
			bool Result = false;
			if (AText != null && AText.Length != 0 && ((TWinControl)edit).GetTextLen() != 0)
			{
				searchOptions = 0;
				// Only the three find options below are carried over; any other option flags are
				// ignored.
				if ((AOptions & TFindOptions.frDown) != 0)
					searchOptions |= TStringSearchOptions.soDown;
				if ((AOptions & TFindOptions.frMatchCase) != 0)
					searchOptions |= TStringSearchOptions.soMatchCase;
				if ((AOptions & TFindOptions.frWholeWord) != 0)
					searchOptions |= TStringSearchOptions.soWholeWord;
				// With ASearchAll the search starts at position 1 instead of the current selection
				// start.
				if (ASearchAll)
					posn = Elrevia.Vcl.StrUtils.Unit.SearchBuf(edit.Text, 1, edit.SelLength, AText, searchOptions );
				else
					posn = Elrevia.Vcl.StrUtils.Unit.SearchBuf(edit.Text, edit.SelStart, edit.SelLength, AText, searchOptions );
				// SearchBuf reports a 1-based position, or -1 when nothing is found.
				if (posn != (-1))
				{
					// Example: a match at position 5 selects from index 4 for AText.Length
					// characters.
					edit.SelStart = posn-1; // SelStart is 0-indexed
					edit.SelLength = AText.Length;
					Result = true;
				}
			}
			return Result;
		}

		public static void Initialization() 
		{
		}
		#endregion Utility functions
		#endregion Global functions
	}
}

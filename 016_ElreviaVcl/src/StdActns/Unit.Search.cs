using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.StrUtils;

namespace Elrevia.Vcl.StdActns
{
	using TStringSearchOptions = Elrevia.Vcl.StrUtils.TStringSearchOptions;

	public partial class Unit
	{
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
	}
}

using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
	public partial class TThemeServices
	{
		/// <summary>The part and state of a combo box's drop-down button (part 1): four states from value 2.</summary>
		public TThemedElementDetails GetElementDetails(TThemedComboBox Detail)
		{
			TThemedElementDetails Result = new TThemedElementDetails();
			Result.Element = TThemedElement.teComboBox;
			if ((int)Detail >= 2)
			{
				Result.Part = 1;
				Result.State = (int)Detail - 1;
			}
			return Result;
		}
	
		/// <summary>Writes S in R in the element's themed text style (a group box's caption).</summary>
		public void DrawText([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, string S, TRect R, uint Flags, uint Flags2)
		{
			DrawThemeText(Theme(Details.Element), DC, Details.Part, Details.State, S, S.Length, Flags, Flags2, ref R);
		}

		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		internal static extern int DrawThemeText(IntPtr hTheme, uint hdc, int iPartId, int iStateId, string pszText, int iCharCount, uint dwTextFlags, uint dwTextFlags2, ref TRect pRect);
	}
}

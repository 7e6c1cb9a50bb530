/*
 * Holds the resource keys of the colour names and builds a 47-entry table from them once. The
 * table pairs each colour value with its loaded name for a colour box's pretty names. Each key is
 * the unit's namespace, a colon, and the constant's own name. ContrastTextColor chooses a text
 * colour for a given colour: black when any channel is light, otherwise white or the colour
 * itself, depending on the owner-draw state.
 */
namespace Elrevia.Vcl.ExtCtrls;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;

public partial class Unit
{
	/// <summary>
	/// Every key carries TResourceKeyString and follows one pattern. A new colour name needs a
	/// constant here and an entry in MakeColorNameMap.
	/// </summary>
	[TResourceKeyString]
	public const string clNameBlack = "Elrevia.Vcl.ExtCtrls:clNameBlack";

	[TResourceKeyString]
	public const string clNameMaroon = "Elrevia.Vcl.ExtCtrls:clNameMaroon";

	[TResourceKeyString]
	public const string clNameGreen = "Elrevia.Vcl.ExtCtrls:clNameGreen";

	[TResourceKeyString]
	public const string clNameOlive = "Elrevia.Vcl.ExtCtrls:clNameOlive";

	[TResourceKeyString]
	public const string clNameNavy = "Elrevia.Vcl.ExtCtrls:clNameNavy";

	[TResourceKeyString]
	public const string clNamePurple = "Elrevia.Vcl.ExtCtrls:clNamePurple";

	[TResourceKeyString]
	public const string clNameTeal = "Elrevia.Vcl.ExtCtrls:clNameTeal";

	[TResourceKeyString]
	public const string clNameGray = "Elrevia.Vcl.ExtCtrls:clNameGray";

	[TResourceKeyString]
	public const string clNameSilver = "Elrevia.Vcl.ExtCtrls:clNameSilver";

	[TResourceKeyString]
	public const string clNameRed = "Elrevia.Vcl.ExtCtrls:clNameRed";

	[TResourceKeyString]
	public const string clNameLime = "Elrevia.Vcl.ExtCtrls:clNameLime";

	[TResourceKeyString]
	public const string clNameYellow = "Elrevia.Vcl.ExtCtrls:clNameYellow";

	[TResourceKeyString]
	public const string clNameBlue = "Elrevia.Vcl.ExtCtrls:clNameBlue";

	[TResourceKeyString]
	public const string clNameFuchsia = "Elrevia.Vcl.ExtCtrls:clNameFuchsia";

	[TResourceKeyString]
	public const string clNameAqua = "Elrevia.Vcl.ExtCtrls:clNameAqua";

	[TResourceKeyString]
	public const string clNameWhite = "Elrevia.Vcl.ExtCtrls:clNameWhite";

	[TResourceKeyString]
	public const string clNameMoneyGreen = "Elrevia.Vcl.ExtCtrls:clNameMoneyGreen";

	[TResourceKeyString]
	public const string clNameSkyBlue = "Elrevia.Vcl.ExtCtrls:clNameSkyBlue";

	[TResourceKeyString]
	public const string clNameCream = "Elrevia.Vcl.ExtCtrls:clNameCream";

	[TResourceKeyString]
	public const string clNameMedGray = "Elrevia.Vcl.ExtCtrls:clNameMedGray";

	[TResourceKeyString]
	public const string clNameActiveBorder = "Elrevia.Vcl.ExtCtrls:clNameActiveBorder";

	[TResourceKeyString]
	public const string clNameActiveCaption = "Elrevia.Vcl.ExtCtrls:clNameActiveCaption";

	[TResourceKeyString]
	public const string clNameAppWorkSpace = "Elrevia.Vcl.ExtCtrls:clNameAppWorkSpace";

	[TResourceKeyString]
	public const string clNameBackground = "Elrevia.Vcl.ExtCtrls:clNameBackground";

	[TResourceKeyString]
	public const string clNameBtnFace = "Elrevia.Vcl.ExtCtrls:clNameBtnFace";

	[TResourceKeyString]
	public const string clNameBtnHighlight = "Elrevia.Vcl.ExtCtrls:clNameBtnHighlight";

	[TResourceKeyString]
	public const string clNameBtnShadow = "Elrevia.Vcl.ExtCtrls:clNameBtnShadow";

	[TResourceKeyString]
	public const string clNameBtnText = "Elrevia.Vcl.ExtCtrls:clNameBtnText";

	[TResourceKeyString]
	public const string clNameCaptionText = "Elrevia.Vcl.ExtCtrls:clNameCaptionText";

	[TResourceKeyString]
	public const string clNameDefault = "Elrevia.Vcl.ExtCtrls:clNameDefault";

	[TResourceKeyString]
	public const string clNameGrayText = "Elrevia.Vcl.ExtCtrls:clNameGrayText";

	[TResourceKeyString]
	public const string clNameHighlight = "Elrevia.Vcl.ExtCtrls:clNameHighlight";

	[TResourceKeyString]
	public const string clNameHighlightText = "Elrevia.Vcl.ExtCtrls:clNameHighlightText";

	[TResourceKeyString]
	public const string clNameInactiveBorder = "Elrevia.Vcl.ExtCtrls:clNameInactiveBorder";

	[TResourceKeyString]
	public const string clNameInactiveCaption = "Elrevia.Vcl.ExtCtrls:clNameInactiveCaption";

	[TResourceKeyString]
	public const string clNameInactiveCaptionText = "Elrevia.Vcl.ExtCtrls:clNameInactiveCaptionText";

	[TResourceKeyString]
	public const string clNameInfoBk = "Elrevia.Vcl.ExtCtrls:clNameInfoBk";

	[TResourceKeyString]
	public const string clNameInfoText = "Elrevia.Vcl.ExtCtrls:clNameInfoText";

	[TResourceKeyString]
	public const string clNameMenu = "Elrevia.Vcl.ExtCtrls:clNameMenu";

	[TResourceKeyString]
	public const string clNameMenuText = "Elrevia.Vcl.ExtCtrls:clNameMenuText";

	/// <summary>
	/// clNameNone and clNameDefault are names like the rest; the table pairs them with its two
	/// large positive values.
	/// </summary>
	[TResourceKeyString]
	public const string clNameNone = "Elrevia.Vcl.ExtCtrls:clNameNone";

	[TResourceKeyString]
	public const string clNameScrollBar = "Elrevia.Vcl.ExtCtrls:clNameScrollBar";

	/// <summary>
	/// Keys such as this one have a digit after clName and are still valid identifiers, because the
	/// digit is not the first character.
	/// </summary>
	[TResourceKeyString]
	public const string clName3DDkShadow = "Elrevia.Vcl.ExtCtrls:clName3DDkShadow";

	[TResourceKeyString]
	public const string clName3DLight = "Elrevia.Vcl.ExtCtrls:clName3DLight";

	[TResourceKeyString]
	public const string clNameWindow = "Elrevia.Vcl.ExtCtrls:clNameWindow";

	[TResourceKeyString]
	public const string clNameWindowFrame = "Elrevia.Vcl.ExtCtrls:clNameWindowFrame";

	[TResourceKeyString]
	public const string clNameWindowText = "Elrevia.Vcl.ExtCtrls:clNameWindowText";

	/// <summary>The colour names (their resource keys) by colour, for a colour box's pretty names.</summary>
	internal static readonly TIdentMapEntry[] ColorNameMap = MakeColorNameMap();

	/// <summary>
	/// The ColorNameMap initializer calls this, so it runs once per type initialization. A resource
	/// lookup that throws here fails the type's static initialization.
	/// </summary>
	private static TIdentMapEntry[] MakeColorNameMap()
	{
		// Each name is resolved from its resource key when the map is built, so the table holds
		// whatever text the resources return at class load.
		TIdentMapEntry MakeEntry(int value, string key)
		{
			TIdentMapEntry entry = new TIdentMapEntry();
			entry.Value = value;
			// The name is looked up with typeof(Unit) and the key string. Only the returned text
			// is stored, never the key.
			entry.Name = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), key);
			return entry;
		}

		// The size of 47 must match the entries below; adding a color needs both the array length
		// and a new index.
		TIdentMapEntry[] map = new TIdentMapEntry[47];
		// Indexes 0 to 19 hold plain RGB values with red in the low byte. Red is 255, Lime 65280
		// and Blue 16711680, and White 16777215 has all three bytes at 255.
		map[0] = MakeEntry(0, clNameBlack);
		map[1] = MakeEntry(128, clNameMaroon);
		map[2] = MakeEntry(32768, clNameGreen);
		map[3] = MakeEntry(32896, clNameOlive);
		map[4] = MakeEntry(8388608, clNameNavy);
		map[5] = MakeEntry(8388736, clNamePurple);
		map[6] = MakeEntry(8421376, clNameTeal);
		map[7] = MakeEntry(8421504, clNameGray);
		map[8] = MakeEntry(12632256, clNameSilver);
		map[9] = MakeEntry(255, clNameRed);
		map[10] = MakeEntry(65280, clNameLime);
		map[11] = MakeEntry(65535, clNameYellow);
		map[12] = MakeEntry(16711680, clNameBlue);
		map[13] = MakeEntry(16711935, clNameFuchsia);
		map[14] = MakeEntry(16776960, clNameAqua);
		map[15] = MakeEntry(16777215, clNameWhite);
		map[16] = MakeEntry(12639424, clNameMoneyGreen);
		map[17] = MakeEntry(15780518, clNameSkyBlue);
		map[18] = MakeEntry(15793151, clNameCream);
		map[19] = MakeEntry(10789024, clNameMedGray);
		// Indexes 20 to 46 are the named non-RGB colours. All of them except Default and None are
		// negative, ranging from -16777216 for ScrollBar to -16777192 for InfoBk, so their low
		// byte is at most 24 and the next two bytes are 0.
		map[20] = MakeEntry(-16777206, clNameActiveBorder);
		map[21] = MakeEntry(-16777214, clNameActiveCaption);
		map[22] = MakeEntry(-16777204, clNameAppWorkSpace);
		map[23] = MakeEntry(-16777215, clNameBackground);
		map[24] = MakeEntry(-16777201, clNameBtnFace);
		map[25] = MakeEntry(-16777196, clNameBtnHighlight);
		map[26] = MakeEntry(-16777200, clNameBtnShadow);
		map[27] = MakeEntry(-16777198, clNameBtnText);
		map[28] = MakeEntry(-16777207, clNameCaptionText);
		// Default and None are the only non-negative entries past index 19. Their values differ by
		// one, with None at 536870911.
		map[29] = MakeEntry(536870912, clNameDefault);
		map[30] = MakeEntry(-16777199, clNameGrayText);
		map[31] = MakeEntry(-16777203, clNameHighlight);
		map[32] = MakeEntry(-16777202, clNameHighlightText);
		map[33] = MakeEntry(-16777205, clNameInactiveBorder);
		map[34] = MakeEntry(-16777213, clNameInactiveCaption);
		map[35] = MakeEntry(-16777197, clNameInactiveCaptionText);
		map[36] = MakeEntry(-16777192, clNameInfoBk);
		map[37] = MakeEntry(-16777193, clNameInfoText);
		map[38] = MakeEntry(-16777212, clNameMenu);
		map[39] = MakeEntry(-16777209, clNameMenuText);
		map[40] = MakeEntry(536870911, clNameNone);
		map[41] = MakeEntry(-16777216, clNameScrollBar);
		map[42] = MakeEntry(-16777195, clName3DDkShadow);
		map[43] = MakeEntry(-16777194, clName3DLight);
		map[44] = MakeEntry(-16777211, clNameWindow);
		map[45] = MakeEntry(-16777210, clNameWindowFrame);
		map[46] = MakeEntry(-16777208, clNameWindowText);
		// The RGB colours come first and the named ones after, so code scanning the table meets
		// Black before any system colour.
		return map;
	}

	/// <summary>
	/// Compares the low three bytes of color with 192, one at a time. White 16777215 has 255 in its
	/// low byte and gets 0 (black). Silver 12632256 has 192 in all three, which is not above the
	/// limit, so it falls through. Every negative table entry, and Default, has bytes no higher
	/// than 24 and also falls through. None 536870911 has 255 in its low byte and gets black.
	/// </summary>
	internal static TColor ContrastTextColor(TColor color, Elrevia.Vcl.Windows.TOwnerDrawState state)
	{
		TColor result;
		// Any one RGB channel above 192 (bytes 0, 8 and 16 bits up) counts as light and gets black
		// text; e.g. 0x00C0FFC0 has green 255, so the result is 0.
		if (((byte)(int)color > 192 || (byte)((int)color >> 8) > 192) || (byte)((int)color >> 16) > 192)
			result = (TColor)0;
		else
			if (((int)state & 1) != 0)
				result = (TColor)16777215;
			else
				result = color;
		// When the lowest bit of state is set, the result is 16777215, the table's White value.
		// Otherwise the colour is returned unchanged, so a colour that isn't light serves as its
		// own text colour.
		return result;
	}
}

namespace Elrevia.Vcl.Graphics {
	/// <summary>
	/// A colour: 0x00BBGGRR for an RGB value; negative for a system colour whose low byte is the
	/// GetSysColor index. The named members are the ones callers take; their values are those of
	/// the Unit constants of the same name.
	/// </summary>
	public enum TColor : int {
		clActiveBorder = -16777206,
		clBlack = 0,
		clBtnFace = -16777201,
		clBtnHighlight = -16777196,
		clBtnShadow = -16777200,
		clBtnText = -16777198,
		clDefault = 536870912,
		clFuchsia = 16711935,
		clGray = 8421504,
		clGrayText = -16777199,
		clHighlight = -16777203,
		clHighlightText = -16777202,
		clInfoBk = -16777192,
		clInfoText = -16777193,
		clLime = 65280,
		clMedGray = 10789024,
		clNone = 536870911,
		clOlive = 32896,
		clSilver = 12632256,
		clWhite = 16777215,
		clWindow = -16777211,
		clWindowFrame = -16777210,
		clWindowText = -16777208,
	}
}

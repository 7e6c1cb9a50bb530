namespace Elrevia.Vcl.Controls {
	/// <summary>
	/// A cursor index into Screen.Cursors: the stock cursors are negative, crDefault is 0. The named
	/// members are the ones callers take; their values are those of the Unit constants.
	/// </summary>
	public enum TCursor : short {
		crDefault = 0,
		crNone = -1,
		crHourGlass = -11,
		crDrag = -12,
		crNoDrop = -13,
		crHSplit = -14,
		crVSplit = -15,
	}
}

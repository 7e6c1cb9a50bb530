/// <summary>
/// Gives the SciTextPositions where an element's type is written.
/// </summary>
internal interface ITypePositioned {
	Elrevia.SCI.SciTextPositions TypePosition {
		get;
	}
}

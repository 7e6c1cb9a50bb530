/// <summary>
/// Supplies a ReferenceTextProvider callback that yields reference text when called.
/// </summary>
internal interface IReferenceTextSource {
	ReferenceTextProvider GetReferenceTextCallback {
		get;
	}
}

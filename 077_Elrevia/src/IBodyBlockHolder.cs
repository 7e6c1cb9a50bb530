/// <summary>
/// Exposes an element's body as a read-only CodeBlock.
/// </summary>
internal interface IBodyBlockHolder {
	CodeBlock BodyBlock {
		get;
	}
}

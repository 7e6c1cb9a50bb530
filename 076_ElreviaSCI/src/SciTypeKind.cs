namespace Elrevia.SCI
{
	/// <summary>
	/// What a SciType stands for: a named element (Normal), a type built on a base type (Array,
	/// Pointer), an instantiated template (Parametrized), or one of the special types.
	/// </summary>
	public enum SciTypeKind
	{
		Unknown,
		Normal,
		Array,
		Pointer,
		Void,
		Null,
		Compound,
		Parametrized,
		RangeReference,
		Primitive
	}
}

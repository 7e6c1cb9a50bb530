namespace Elrevia.SCI
{
	/// <summary>
	/// A named alias of another type (a typedef); OriginalType is the type it stands for.
	/// </summary>
	public interface SciTypeDef : SciElement, SciObject
	{
		SciType OriginalType { get; }
	}
}

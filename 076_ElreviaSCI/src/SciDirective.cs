namespace Elrevia.SCI
{
	/// <summary>
	/// The numeric values are fixed, so code that stores or compares them depends on these numbers.
	/// </summary>
	public enum SciDirectiveKind : int
	{
		Other = 0,
		Using = 1,
		Alias = 2,
		Uses = 3,
		ExternAlias = 4,
		Include = 5,
		// the names the automation model (077) uses: a VB import is its alias directive
		USING = Using, IMPORT = Alias
	}
	
	/// <summary>
	/// Kind tells which derived directive interface the object can be cast to.
	/// </summary>
	public interface SciDirective : SciObject
	{
		SciDirectiveKind Kind { get; }
	}
}

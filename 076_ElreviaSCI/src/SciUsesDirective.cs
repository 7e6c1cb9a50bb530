namespace Elrevia.SCI
{
	/// <summary>
	/// A unit import ("uses U;" or "uses U in 'file'"): Text is the unit's name, ReferencedFile the
	/// file it names. IsFromInterface tells whether it stands in the interface part of its file.
	/// </summary>
	public interface SciUsesDirective : SciDirective, SciObject
	{
		string Text { get; set; }
		SciFile ReferencedFile { get; }
		bool IsFromInterface { get; set; }
	}
}

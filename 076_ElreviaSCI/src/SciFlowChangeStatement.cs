/*
 * A statement that points to a target statement and exposes its label text.
 */
namespace Elrevia.SCI
{
	public interface SciFlowChangeStatement : SciStatement, SciObject
	{
		SciStatement TargetStatement { get; }
		string GetLabelText();
	}
}

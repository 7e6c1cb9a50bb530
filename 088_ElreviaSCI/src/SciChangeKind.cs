/*
 * Five kinds of change that SciProjectChange.Kind reports for a project.
 */
namespace Elrevia.SCI
{
	public enum SciChangeKind {
		Deleted,
		Created,
		Changed,
		TotalUpdateNeeded,
		Renamed
	};
}

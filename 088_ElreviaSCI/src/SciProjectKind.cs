/*
 * Tells a source project from a library, as SciProject.Kind reports.
 */
namespace Elrevia.SCI
{
	public enum SciProjectKind {
		Project,
		Library
	};
}
